/*
 * Starts and stops a reward burst animation through a "Running" Animator parameter, using this
 * object's Animator if none is assigned.
 */
using UnityEngine;

public class RewardBurstAnimation : MonoBehaviour {

	public Animator BurstAnimator;
	// Use this for initialization
	void Start () {

		if(BurstAnimator == null)
		{
			BurstAnimator = gameObject.GetComponent<Animator>();
		}
	}

	public void ShowStartAnimation()
	{
		if(BurstAnimator == null)
			return;
		BurstAnimator.SetTrigger("Running");
	}

	public void HideStartAnimation()
	{
		if(BurstAnimator == null)
			return;
		BurstAnimator.SetBool("Running", false);

	}
}
