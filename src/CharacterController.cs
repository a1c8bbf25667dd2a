using UnityEngine;

/// <summary>
/// The goat.
/// </summary>
public class CharacterController : MonoBehaviour {
	public static CharacterController Instance;
	
	void Awake() {
		Instance = this;
	}
}
