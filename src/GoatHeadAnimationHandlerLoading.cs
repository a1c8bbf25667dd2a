/*
 * Runs the same show and hide sequence as the menu goat head, but it starts itself in Start and
 * has no static instance or sound.
 */
using UnityEngine;

public class GoatHeadAnimationHandlerLoading : MonoBehaviour
{
	private Animator m_Animator;

	void Awake()
	{
	}

	void Start()
	{
		m_Animator = GetComponent<Animator>();
		EnableAnimator();
	}


	void Update() {
	
	}

	public void DisableAniamtor()
	{
		m_Animator.SetInteger("IdelNo", 10);
		// The renderer and Animator are switched off half a second after IdelNo is set to 10.
		Invoke("disbleRenderer", 0.5f);
	}
	
	private void disbleRenderer()
	{
		m_Animator.SetInteger("IdelNo", 0);
		gameObject.renderer.enabled = false;
		m_Animator.enabled = false;
	}
	
	public void EnableAnimator()
	{
		CancelInvoke("disbleRenderer");
		gameObject.renderer.enabled = true;
		m_Animator.enabled = true;
		// IdelNo is set to 100 only 0.3 seconds after the Animator is switched back on.
		Invoke("enableAniamtions", 0.3f);
	}
	
	private void enableAniamtions()
	{
		Debug.Log("123");
		m_Animator.SetInteger("IdelNo", 100);
	}
	
	public void GoatHeadAniamtionChange()
	{
		int val = Random.Range(0, 6);
		m_Animator.SetInteger("IdelNo", val);
	}
}
