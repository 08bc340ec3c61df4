/*
 * Starts the spin animation by firing the "Running" trigger and stops it by setting "Running"
 * false, doing nothing if no Animator was found.
 */
using UnityEngine;

public class SpinAnimation : MonoBehaviour
{
    public Animator SpinAnimator;

    // Use this for initialization
    void Start()
    {
        if (SpinAnimator == null)
        {
            SpinAnimator = GetComponent<Animator>();
        }
    }

    public void ShowSpinAnimation()
    {
        if (SpinAnimator == null)
            return;

        SpinAnimator.SetTrigger("Running");

    }

    public void HideSpinAnimation()
    {
        if (SpinAnimator == null)
            return;

        SpinAnimator.SetBool("Running", false);
    }
}
