/*
 * Slides the task panel between a shown and a hidden position when its arrow button is clicked.
 * While the panel is shown, it writes live "progress / target" text for the four goals into UI
 * texts 4 to 7 each frame. Each toggle runs a tween, and isRunning blocks clicks until the tween's
 * completion callback swaps the arrow texture. During the tutorial, clicks count only at tutorial
 * step 4, and hiding the panel moves the tutorial to step 5.
 */
using UnityEngine;

public class TaskInGamePage : MonoBehaviour 
{
	private static TaskInGamePage _instance;
	
	public GameObject g_Btn_Arrow;
	
	[SerializeField] Texture2D[] g_Arrow;
	
	private int taskCount;
	private bool isRunning = false;
	
	public static TaskInGamePage Instance
    {
        get
        {
            if (_instance == null) 
			{
                _instance = GameObject.FindObjectOfType(typeof(TaskInGamePage)) as TaskInGamePage;
            }
            return _instance;
        }
    }
	
	void Update()
	{
		// The panel deactivates itself on game over, win or the rate-me popup, which also stops
		// this Update from running.
		if(GameplayManager.Instance.mGameState == eGAME_STATE.GameOverState ||
			GameplayManager.Instance.mGameState == eGAME_STATE.GameWinState ||
			GameplayManager.Instance.mGameState == eGAME_STATE.RateMePopUpState)
		{
			this.transform.gameObject.SetActive(false);
		}
		
		if(Input.GetMouseButtonDown (0))
		{
			InputHandler(Input.mousePosition);
		}
		
		// taskCount is 1 only while the panel is shown. TaskHandler's LateUpdate runs after this
		// and blanks the texts of finished goals, so those stay empty even though they are
		// rewritten here each frame.
		if(taskCount == 1)
		{
			GameplayManager.Instance.UIGUIText[4].text = TaskHandler.Instance.mtFrist + " / " + TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex];
			GameplayManager.Instance.UIGUIText[5].text = TaskHandler.Instance.mtSecond + " / " + TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex];
			GameplayManager.Instance.UIGUIText[6].text = TaskHandler.Instance.mtThird + " / " + TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex];
			GameplayManager.Instance.UIGUIText[7].text = TaskHandler.Instance.mtFourth + " / " + TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex];
		}
	}
	
	void InputHandler(Vector2 position)
	{
		if(!isRunning)
		{
			if(g_Btn_Arrow.guiTexture.GetScreenRect().Contains(position))
			{
				if(GameplayManager.Instance.IsTutorialComplete() || GameManager.Instance.tCount == 4)
				{
					OnButtonClick(g_Btn_Arrow);
					if(taskCount == 0)
					{
						ShowTask();
					}
					else
					{
						HideTask();
					}
				}
			}
		}
	}
	
	void ShowTask()
	{
		isRunning = true;
		taskCount = 1;
		
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.27f,0.8f,0f),
			"time", 0.5f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "OnAnimationComplete", "oncompletetarget", gameObject));
		
		if(!GameplayManager.Instance.IsTutorialComplete())
		{
			GameplayManager.Instance.TutorialText.transform.localPosition = new Vector3(500.0f, 500.0f, 20);
		}
	}
	
	void HideTask()
	{
		isRunning = true;
		taskCount = 0;
		
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.27f,0.99f,0f),
			"time", 0.5f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "OnAnimationComplete", "oncompletetarget", gameObject));
		
		if(!GameplayManager.Instance.IsTutorialComplete())
		{
			GameManager.Instance.tCount = 5;
			GameplayManager.Instance.SetToAnimation(GameManager.Instance.tCount);
		}
	}
	
	void OnAnimationComplete()
	{
		// Indexed by taskCount, so g_Arrow needs entry 0 for the hidden state and entry 1 for the
		// shown state.
		g_Btn_Arrow.guiTexture.texture = g_Arrow[taskCount];
		isRunning = false;
	}
	
	void OnButtonClick(GameObject btnClick)
	{
		if(!btnClick.GetComponent<ButtonScalingAnimation>())
			btnClick.AddComponent<ButtonScalingAnimation>();
		
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}
}
