using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the combo count on its Label with a short pop, as LifeEffect pops a heart.
/// </summary>
public class ComboEffect : MonoBehaviour
{
    private Text comboLabel;

    void Start()
    {
        comboLabel = transform.Find("Label").GetComponent<Text>();
        comboLabel.text = string.Empty;
    }

    public void SetCombo(int val)
    {
        comboLabel.text = val + " COMBO";
        transform.localScale = Vector3.one;

        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOScale(Vector3.one * 1.2f, 0.1f).SetEase(Ease.InOutQuad));
        sequence.Append(transform.DOScale(Vector3.one * 1.0f, 0.2f).SetEase(Ease.InOutQuad));
        sequence.Play();
    }
}
