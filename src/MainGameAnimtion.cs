/*
 * Drives one Animator's "Running" parameter: Show fires it as a trigger, Hide sets it false as a
 * bool, and both do nothing without an Animator.
 */
using UnityEngine;

public class MainGameAnimtion : MonoBehaviour
{
    public Animator MaingameAnimator;

    // Use this for initialization
    void Start()
    {
        if (MaingameAnimator == null)
        {
            MaingameAnimator = GetComponent<Animator>();
        }
    }

    public void ShowMaingameAnimation()
    {
        if (MaingameAnimator == null)
            return;
           
        MaingameAnimator.SetTrigger("Running");
    }

    public void HideMaingameAnimation()
    {
        if (MaingameAnimator == null)
            return;

        MaingameAnimator.SetBool("Running", false);
    }
}
