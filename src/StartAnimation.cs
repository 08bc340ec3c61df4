/*
 * Shows and hides the start animation. Show sets the Start trigger and shows the sprite on the
 * object named PlayerStart. Hide clears Start and hides that sprite. When no Animator is assigned,
 * the one on this object is used, and both calls do nothing if none exists.
 */
using UnityEngine;

public class StartAnimation : MonoBehaviour
{
    public Animator StartAnimator;
    // Use this for initialization
    void Start()
    {
        if (StartAnimator == null)
        {
            StartAnimator = GetComponent<Animator>();
        }
        
    }
    public void ShowStartAnimation()
    {
        if (StartAnimator == null)
        {
            return;
        }
        StartAnimator.SetTrigger("Start");
        GameObject.Find("PlayerStart").GetComponent<SpriteRenderer>().enabled = true;
    }
    public void HideStartAnimation()
    {
        if (StartAnimator == null)
        {
            return;
        }
        StartAnimator.SetBool("Start", false);
        GameObject.Find("PlayerStart").GetComponent<SpriteRenderer>().enabled = false;
    }
}
