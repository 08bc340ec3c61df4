using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The red flash on a hit: the image starts hidden, shows on DrawEffect and hides again 0.3 s
/// later.
/// </summary>
public class DamageEffect : MonoBehaviour
{
    private Image damageImage;

    void Start()
    {
        damageImage = GetComponent<Image>();
        damageImage.enabled = false;
    }

    public void DrawEffect()
    {
        damageImage.enabled = true;
        Invoke("HideEffect", 0.3f);
    }

    void HideEffect()
    {
        damageImage.enabled = false;
    }
}
