/*
 * Shows the score in a label found by scene path, either at once or counted up from the old value
 * by a half-second linear tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ScoreEffect : MonoBehaviour
{
    private Text scoreLabel, CoinsLabel;

    public int score;
    public float tweenScore;
    private string scoreTweenId = "combo";

    // Use this for initialization
    void Start()
    {
        scoreLabel = GameObject.Find("1MainScene/Score/Label").GetComponent<Text>();
        SetScore(0, false);
    }

    private void UpdateTweenScore()
    {
        // "#,##0" groups thousands and drops decimals, e.g. 12345.6 shows as 12,346 under a
        // comma-grouping culture.
        scoreLabel.text = tweenScore.ToString("#,##0");
    }

    public void SetScore(int val, bool isTween)
    {
        // Until Start has found the label, calls are ignored and score is not stored.
        if (scoreLabel == null)
            return;

        tweenScore = score;
        score = val;

        if (isTween)
        {
            DOTween.Complete(scoreTweenId);
            DOTween.To(x => tweenScore = x, tweenScore, val, 0.5f).SetEase(Ease.Linear).OnUpdate(UpdateTweenScore).SetId(scoreTweenId);
        }
        else
        {
            scoreLabel.text = val.ToString("#,##0");
        }
    }
}
