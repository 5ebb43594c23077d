using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The free-game banner: how many free games were won, and at the end what they paid.
/// </summary>
public class MenuFreeGameScript : MonoBehaviour {

    public Text InfoText;

    public void SetTextStartGame(int Count)
    {
        InfoText.text = "YOU WON " + Count.ToString() + " FREE GAMES";
    }

    public void SetTextEndGame(int FeatureWin, int QtyPlayed)
    {
        InfoText.text = "FEATURE WIN " + FeatureWin.ToString() + " IN " + QtyPlayed.ToString() + " FREE GAMES";
    }
}
