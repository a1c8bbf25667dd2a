/*
 * Shows and hides a goat head by turning its renderer and Animator on or off and setting the
 * Animator's IdelNo integer, with Invoke timers spacing the steps. Other scripts reach it through
 * the static Instance. A random pose change plays a steel hit only while the menu is on its main
 * page.
 */
using UnityEngine;

public class GoatHeadAnimationHandler : MonoBehaviour {
    private Animator m_Animator;
    public static GoatHeadAnimationHandler Instance;

	void Awake() {
		Instance = this;
		
	}

    void Start()
    {
        m_Animator = GetComponent<Animator>();
        // The head stays unanimated until EnableAnimator is called.
        this.m_Animator.enabled = false;
    }

	
	void Update () {
	
	}

    public void DisableAniamtor()
    {
        m_Animator.SetInteger("IdelNo", 10);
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
        // Cancelling a hide that is still pending keeps a quick disable-then-enable from hiding
        // the head 0.5 seconds later.
        CancelInvoke("disbleRenderer");
        gameObject.renderer.enabled = true;
        m_Animator.enabled = true;
        Invoke("enableAniamtions", 0.3f);
    }

    private void enableAniamtions()
    {
        m_Animator.SetInteger("IdelNo", 100);
    }

    public void GoatHeadAniamtionChange()
    {
        // The integer Random.Range excludes its upper bound, so val is 0 to 5.
        int val = Random.Range(0, 6);
        m_Animator.SetInteger("IdelNo", val);

        if (GoatMenuHandler.Instance.mCurrentPage == GoatMenuHandler.CURRENTPAGE.MAIN) {
            SoundHandler.Instance.PlayHitSteel();
        }
    }
}
