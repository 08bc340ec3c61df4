/*
 * Fires the "Running" trigger on show and sets "Running" false on hide; an Animator assigned in
 * the Inspector wins over one on this object.
 */
using UnityEngine;

public class NewBestScoreAnimation : MonoBehaviour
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

    public void ShowNewBestAnimation()
    {
        if (StartAnimator == null)
            return;

        StartAnimator.SetTrigger("Running");

    }

    public void HideNewBestAnimation()
    {
        if (StartAnimator == null)
            return;

        StartAnimator.SetBool("Running", false);
    }
}
