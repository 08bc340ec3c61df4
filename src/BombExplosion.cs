/*
 * Plays or stops a bomb animation through the animator parameter "Start", and turns on or off the
 * sprite renderer of the scene object named PlayerStart at the same time.
 */
using UnityEngine;

public class BombExplosion : MonoBehaviour
{
    public Animator BombAnimator;                     // 폭탄 애니메이터

    void Start()
    {
        // When no Animator is assigned, one on this object is used; ShowBomb and HideBomb return
        // early while it stays null.
        if (BombAnimator == null)
        {
            BombAnimator = GetComponent<Animator>();
        }

    }

    public void ShowBomb()
    {
        if (BombAnimator == null)
        {
            return;
        }
        BombAnimator.SetTrigger("Start");
        GameObject.Find("PlayerStart").GetComponent<SpriteRenderer>().enabled = true;
    }

    public void HideBomb()
    {
        if (BombAnimator == null)
        {
            return;
        }
        BombAnimator.SetBool("Start", false);
        GameObject.Find("PlayerStart").GetComponent<SpriteRenderer>().enabled = false;
    }
}
