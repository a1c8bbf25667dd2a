using UnityEngine;

public enum eGAMEPLAY_CONTROLLER
{
	MOVE_BACK,
	MOVE_FORWARD
}

public enum eGAME_STATE
{
	TaskState,
	PlayState,
	GameOverState,
	GameWinState,
	RateMePopUpState
}

/// <summary>
/// Holds the level's state, its controller and the UI texts; a level opens on the goal page.
/// </summary>
public class GameplayManager : MonoBehaviour 
{
	public static GameplayManager Instance;
	
	public eGAMEPLAY_CONTROLLER mGameContoller		= eGAMEPLAY_CONTROLLER.MOVE_BACK;
	[HideInInspector]public eGAME_STATE mGameState	= eGAME_STATE.TaskState;
	
	/// <summary>
	/// Slots 0-3 are the goal page's texts, 4-7 the in-game panel's.
	/// </summary>
	public GUIText[] UIGUIText						= new GUIText[8];
	public GUIText TutorialText						= null;
	
	[SerializeField] GameObject mg_InGameUI			= null;
	[SerializeField] string[] mTutorialMessages		= null;
	
	Vector3 mv_TutorialTextPos;
	
	void Awake()
	{
		Instance = this;
		mv_TutorialTextPos = TutorialText.transform.localPosition;
	}
	
	void Start()
	{
		TaskHandler.Instance.resetTask();
	}
	
	public bool IsTutorialComplete()
	{
		return PlayerPrefs.GetInt ("IsTutorialComplete") == 1;
	}
	
	/// <summary>
	/// Shows the tutorial step's text, back at its place.
	/// </summary>
	public void SetToAnimation(int step)
	{
		TutorialText.text = mTutorialMessages[step];
		TutorialText.transform.localPosition = mv_TutorialTextPos;
	}
	
	public void InGameUIEnable()
	{
		mGameState = eGAME_STATE.PlayState;
		mg_InGameUI.SetActive(true);
	}
}
