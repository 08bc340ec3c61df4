/*
 * Starts the power animation through the "Running" trigger and stops it through the "Running"
 * bool, skipping both when no Animator is found.
 */
using UnityEngine;

public class PowerOnAnimation : MonoBehaviour
{
    public Animator PowerAnimator;

    // Use this for initialization
    void Start()
    {
        if (PowerAnimator == null)
        {
            PowerAnimator = GetComponent<Animator>();
        }
    }

    public void ShowPowerAnimation()
    {
        if (PowerAnimator == null)
            return;

        PowerAnimator.SetTrigger("Running");

    }

    public void HidePowerAnimation()
    {
        if (PowerAnimator == null)
            return;

        PowerAnimator.SetBool("Running", false);
    }
}
