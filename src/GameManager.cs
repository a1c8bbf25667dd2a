/*
 * Keeps one GameManager alive across scene loads: Awake destroys any later copy, and Instance
 * searches the scene when nothing is registered yet.
 */
using UnityEngine;

 public class GameManager : MonoBehaviour {
	public bool isLoadingPageEnable = false;
	private static GameManager _instance = null;

	public int tCount=0;
	public static GameManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			}
			return _instance;
		}
		
		set {
			_instance = value;
		}
	}

	public bool IsMenuPage = false;

	void Awake() {
		// A copy arriving with a newly loaded scene removes its whole GameObject, so the first
		// instance keeps its field values.
		if (_instance != null && _instance != this) {
			Destroy(this.gameObject);
		} else {
			DontDestroyOnLoad(this.gameObject);
			_instance = this;
		}
	}

}
