using UnityEngine;

/// <summary>
/// Knows which page the menu shows.
/// </summary>
public class GoatMenuHandler : MonoBehaviour {
	public static GoatMenuHandler Instance;
	
	public enum CURRENTPAGE
	{
		MAIN,
		LEVEL_SELECTION
	}
	
	public CURRENTPAGE mCurrentPage = CURRENTPAGE.MAIN;
	
	void Awake() {
		Instance = this;
	}
}
