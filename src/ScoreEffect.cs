using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the score an opponent's launch earned.
/// </summary>
public class ScoreEffect : MonoBehaviour
{
    public Text ScoreText;

    public void ShowScoreEffect(float score)
    {
        ScoreText.gameObject.SetActive(true);
        ScoreText.text = score.ToString();
    }
}
