/*
 * Plays and stops a double-coin animation through an Animator, falling back to the one on this
 * object when none is assigned.
 */
using UnityEngine;

public class DoubleCoinAnimation : MonoBehaviour {

	public Animator DoubleCoinAnimator;

	// Use this for initialization
	void Start () {

		if(DoubleCoinAnimator == null)
		{
			DoubleCoinAnimator = gameObject.GetComponent<Animator>();
		}
	}

	public void ShowDoubleCoinstAnimation()
	{
		// Returning early lets callers use it safely before or without an Animator.
		if(DoubleCoinAnimator == null)
			return;
		DoubleCoinAnimator.SetTrigger("Running");
	}

	public void HideDoubleCoinstAnimation()
	{
		if(DoubleCoinAnimator == null)
			return;
		DoubleCoinAnimator.SetBool("Running", false);

	}

}
