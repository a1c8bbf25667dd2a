/*
 * Tracks the four counted goals of the current task set. SetToTask copies one column of the mFrist
 * to mFourth arrays into the targets task1 to task4 and writes "0 / target" labels. Each
 * LateUpdate then compares those targets with the progress counters mtFrist to mtFourth. When
 * counter i equals its target, the slot shows completion textures i and i+4 and clears UI texts i
 * and i+4. resetTask zeroes the counters and picks the set, either from the saved "taskIndex" or
 * at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class TaskHandler : MonoBehaviour 
{
	private static TaskHandler _instance;
	
	[HideInInspector]public int	totalTask			= 0;
	[HideInInspector]public int currentTaskIndex	= 0;
	
	public float[] mTime 							= null;
	public int[] mFrist								= null;
	public int[] mSecond							= null;
	public int[] mThird								= null;
	public int[] mFourth							= null;
	
	[HideInInspector]public int task1 				= 0;
	[HideInInspector]public int task2 				= 0;
	[HideInInspector]public int task3 				= 0;
	[HideInInspector]public int task4 				= 0;
	
	[HideInInspector]public int mtFrist 			= 0;
	[HideInInspector]public int mtSecond 			= 0;
	[HideInInspector]public int mtThird 			= 0;
	[HideInInspector]public int mtFourth 			= 0;
	
	[HideInInspector]public List<string> TASK		= new List<string>();
	
	public GUITexture[] targetHideTexture = new GUITexture[8];
		
	/// <summary>
	/// Found lazily with FindObjectOfType on first access and cached. Returns null when no
	/// TaskHandler is in the scene.
	/// </summary>
	public static TaskHandler Instance
    {
        get
        {
            if (_instance == null) 
			{
                _instance = GameObject.FindObjectOfType(typeof(TaskHandler)) as TaskHandler;
            }
            return _instance;
        }
    }
	
	void Start()
	{
		if (!PlayerPrefs.HasKey ("taskIndex"))
			PlayerPrefs.SetInt ("taskIndex", 0);
		
		if (!PlayerPrefs.HasKey ("IsRandomTask"))
			PlayerPrefs.SetInt ("IsRandomTask", 0);
		
		print ("task Index :" + PlayerPrefs.GetInt ("taskIndex") +
		       "--------------randomIndex :" + PlayerPrefs.GetInt ("IsRandomTask"));
	}
		
	void LateUpdate()
	{
		// Checked every frame, so the effect is re-applied for as long as the equality holds.
		// Before SetToTask runs, targets and counters are all 0 and every slot reads as done.
		// Likewise, a target of 0 in the chosen set marks that slot done at once.
		if(task1 == mtFrist)
		{
			targetHideTexture[0].guiTexture.enabled = true;
			targetHideTexture[4].guiTexture.enabled = true; // over top hign light
			
			//-------------------------task detail in game remove--------------------------
			GameplayManager.Instance.UIGUIText[0].text = string.Empty;
			GameplayManager.Instance.UIGUIText[4].text = string.Empty;
		}
		
		if(task2 == mtSecond)
		{
			targetHideTexture[1].guiTexture.enabled = true;
			targetHideTexture[5].guiTexture.enabled = true; // over top hign light
			
			//-------------------------task detail in game remove--------------------------
			GameplayManager.Instance.UIGUIText[1].text = string.Empty;
			GameplayManager.Instance.UIGUIText[5].text = string.Empty;
		}
		
		if(task3 == mtThird)
		{
			targetHideTexture[2].guiTexture.enabled = true;
			targetHideTexture[6].guiTexture.enabled = true; // over top hign light
			
			//-------------------------task detail in game remove--------------------------
			GameplayManager.Instance.UIGUIText[2].text = string.Empty;
			GameplayManager.Instance.UIGUIText[6].text = string.Empty;
		}
		
		if(task4 == mtFourth)
		{
			targetHideTexture[3].guiTexture.enabled = true;
			targetHideTexture[7].guiTexture.enabled = true; // over top hign light
			
			//-------------------------task detail in game remove--------------------------
			GameplayManager.Instance.UIGUIText[3].text = string.Empty;
			GameplayManager.Instance.UIGUIText[7].text = string.Empty;
		}
	}
	
	public void resetTask()
	{
		// Appends four "0" entries on every call, so TASK grows by four with each reset rather
		// than being cleared.
		for(int i = 0; i < 4; i++)
		{
			TASK.Add ("0");
		}
		
		mtFrist 	= 0;
		mtSecond 	= 0;
		mtThird 	= 0;
		mtFourth 	= 0;
		
		// The counters are zeroed before this because LateUpdate compares them with the new
		// targets on the next frame.
		currentTaskIndex = GetCurrentTaskIndex();
		SetToTask(currentTaskIndex);
	}
	
	int GetCurrentTaskIndex()
	{
		// Random.Range with int arguments excludes the upper bound, giving an index from 4 to 8.
		// Each target array therefore needs at least nine entries when random tasks are on.
		if (PlayerPrefs.GetInt ("IsRandomTask") == 0)
			return PlayerPrefs.GetInt ("taskIndex");
		else
			return Random.Range(4, 9);
	}
	
	public void SetToTask(int _cIndex)
	{
		// Example: if column 2 holds 3, 2, 0 and 1, totalTask is 6 and the labels read "0 / 3", "0
		// / 2", "0 / 0" and "0 / 1". The third slot is marked done on the next LateUpdate.
		totalTask 		= mFrist[_cIndex] + mSecond[_cIndex] + mThird[_cIndex] + mFourth[_cIndex];
	
		task1 			= mFrist[_cIndex];
		task2 			= mSecond[_cIndex];
		task3 			= mThird[_cIndex];
		task4 			= mFourth[_cIndex];
		
		//-------------------------task detail in game--------------------------
		GameplayManager.Instance.UIGUIText[0].text = "0 / " + mFrist[_cIndex];
		GameplayManager.Instance.UIGUIText[1].text = "0 / " + mSecond[_cIndex];
		GameplayManager.Instance.UIGUIText[2].text = "0 / " + mThird[_cIndex];
		GameplayManager.Instance.UIGUIText[3].text = "0 / " + mFourth[_cIndex];
	}
}
