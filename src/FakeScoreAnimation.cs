using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "+5" that flies to a coins or diamonds counter in the tutorial (QuestionHelpModeController):
/// it shows the amount won (or spent), moves to the counter (scoreText) while fading out
/// (scoreTextFader), then removes itself.
/// </summary>
public class FakeScoreAnimation : MonoBehaviour
{
    public Text scoreTextFader;
    public RectTransform scoreText;

    private const float duration = 1f;

    private Vector3 startPosition;
    private float elapsed;
    private bool playing;

    public void addScore(int score)
    {
        Play("+" + score);
    }

    /// <summary>A purchase: the score is the negative amount spent, shown as it is ("-10").</summary>
    public void BuyScore(int score)
    {
        Play(score.ToString());
    }

    public void addDiamondScore(int score)
    {
        Play("+" + score);
    }

    public void BuyDiamondScore(int score)
    {
        Play(score.ToString());
    }

    private void Play(string text)
    {
        scoreTextFader.text = text;
        startPosition = transform.position;
        elapsed = 0f;
        playing = true;
    }

    private void Update()
    {
        if (!playing)
        {
            return;
        }
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / duration);
        transform.position = Vector3.Lerp(startPosition, scoreText.position, t);
        Color color = scoreTextFader.color;
        color.a = 1f - t;
        scoreTextFader.color = color;
        if (t >= 1f)
        {
            playing = false;
            Destroy(gameObject);
        }
    }
}
