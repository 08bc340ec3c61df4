/*
 * Plays the new-best-distance Animator by firing its "Running" trigger, and clears "Running" as a
 * bool on hide; both calls return early without an Animator.
 */
using UnityEngine;

public class NewBestDistanceAnimation : MonoBehaviour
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

    public void ShowNewDistanceAnimation()
    {
        if (StartAnimator == null)
            return;

        StartAnimator.SetTrigger("Running");

    }

    public void HideNewDistanceAnimation()
    {
        if (StartAnimator == null)
            return;

        StartAnimator.SetBool("Running", false);
    }
}
