using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The small win frame: its text is the payout, "Line 5" or "Scatter".
/// </summary>
public class WimFrameSmallScript : MonoBehaviour {

    public Text ScoreText;

    public void SetScoreText(string Value)
    {
        ScoreText.text = Value;
    }

    public void SetFontSize(int Size)
    {
        ScoreText.fontSize = Size;
    }
}
