using UnityEngine;

/// <summary>
/// Shrinks a clicked button a little and gives it back its scale a moment later.
/// </summary>
public class ButtonScalingAnimation : MonoBehaviour 
{
	private Vector3 mv_Scale;
	
	void Awake()
	{
		mv_Scale = transform.localScale;
	}
	
	public void OnButtonClick()
	{
		transform.localScale = mv_Scale * 0.9f;
		Invoke("resetScale", 0.1f);
	}
	
	void resetScale()
	{
		transform.localScale = mv_Scale;
	}
}
