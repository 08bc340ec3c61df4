/*
 * Tracks the run's coin total and writes it to the HUD label found at Start. SetCoin either writes
 * the value at once or tweens the shown number from the previous total to the new one over half a
 * second.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The run's coin counter, counted up exactly as ScoreEffect counts the score.
/// </summary>
public class CoinEffect : MonoBehaviour
{
    private Text coinLabel;

    public int coin;
    public float tweenCoin;
    private string coinTweenId = "coin";

    void Start()
    {
        coinLabel = GameObject.Find("1MainScene/Coin/Label").GetComponent<Text>();
        SetCoin(0, false);
    }

    private void UpdateTweenCoin()
    {
        coinLabel.text = tweenCoin.ToString("#,##0");
    }

    public void SetCoin(int val, bool isTween)
    {
        if (coinLabel == null)
            return;

        // The tween starts from the old total, so going from 40 to 45 counts 40 up to 45.
        tweenCoin = coin;
        coin = val;

        if (isTween)
        {
            // Completing any running coin tween first stops two counts from fighting over the
            // label.
            DOTween.Complete(coinTweenId);
            DOTween.To(x => tweenCoin = x, tweenCoin, val, 0.5f).SetEase(Ease.Linear).OnUpdate(UpdateTweenCoin).SetId(coinTweenId);
        }
        else
        {
            coinLabel.text = val.ToString("#,##0");
        }
    }
}
