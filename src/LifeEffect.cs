/*
 * Shows five hearts as child Images, resets them all in InitLife and shrinks one heart away when
 * SetLife lowers the count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LifeEffect : MonoBehaviour
{
    private Image[] heartSprites;
    private int life = 5;

    // Use this for initialization
    void Start()
    {
        heartSprites = GetComponentsInChildren<Image>();
        InitLife();
    }

    public void InitLife()
    {
        life = 5;
        for (int i = 0; i < 5; i++)
        {
            Image image = heartSprites[i];
            Transform imageTransform = image.transform;
            // SetLife ids its sequence by this same transform, so this kills a running shrink
            // before the scale is reset.
            DOTween.Kill(imageTransform);
            imageTransform.localScale = Vector3.one;
            image.enabled = true;
        }
    }

    public void SetLife(int val)
    {
        // Only a drop animates. For example, going from 5 to 4 pops heart 4 to 1.2 in 0.1s, back
        // to 1 in 0.2s, then to zero.
        int diff = life - val;
        if (diff > 0)
        {
            Image image = heartSprites[val];
            Transform imageTransform = image.transform;
            imageTransform.localScale = Vector3.one;

            Sequence sequence = DOTween.Sequence().SetId(imageTransform);
            sequence.Append(imageTransform.DOScale(Vector3.one * 1.2f, 0.1f).SetEase(Ease.InOutQuad));
            sequence.Append(imageTransform.DOScale(Vector3.one * 1.0f, 0.2f).SetEase(Ease.InOutQuad));
            sequence.Append(imageTransform.DOScale(Vector3.zero, 0.2f).SetEase(Ease.InOutQuad));
            sequence.Play();
        }
        life = val;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
