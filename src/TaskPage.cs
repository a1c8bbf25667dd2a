/*
 * Task briefing page, closed by its OK button or by Escape while in TaskState. Closing it enables
 * the in-game UI and deactivates the page. During the tutorial it highlights OK, accepts clicks
 * only at tutorial step 0 and moves the tutorial to step 1.
 */
using UnityEngine;

public class TaskPage : MonoBehaviour 
{
	[SerializeField] GameObject g_Btn_ok;
	[SerializeField] GameObject g_pressOk;
	
	void OnEnable()
	{
		if(!GameplayManager.Instance.IsTutorialComplete())
		{
			g_Btn_ok.GetComponent<Animation>().enabled = true;
			g_pressOk.SetActive(true);
		}
	}
	
	void Update()
	{
		if(GameplayManager.Instance.mGameState == eGAME_STATE.TaskState)
		{
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				pressOk();
			}
		}
		
		if(Input.GetMouseButtonDown (0))
		{
			InputHandler(Input.mousePosition);
		}
	}
	
	void InputHandler(Vector2 position)
	{
		if(g_Btn_ok.guiTexture.GetScreenRect().Contains(position))
		{
			// Escape skips this gate, since pressOk is called directly from Update.
			if(GameplayManager.Instance.IsTutorialComplete() || GameManager.Instance.tCount == 0)
			{
				OnButtonClick(g_Btn_ok);
				pressOk();
			}
		}
	}
	
	void pressOk()
	{
		if(!GameplayManager.Instance.IsTutorialComplete())
		{
			GameManager.Instance.tCount = 1;
		}
		GameplayManager.Instance.InGameUIEnable();
		transform.gameObject.SetActive (false);
	}
	
	void OnButtonClick(GameObject btnClick)
	{
		if(!btnClick.GetComponent<ButtonScalingAnimation>())
			btnClick.AddComponent<ButtonScalingAnimation>();
		
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}
}
