using UnityEngine;

/// <summary>
/// A card of the double-up game: Weight is its rank and SubWeight decides between equal ranks.
/// </summary>
public class CardScript : MonoBehaviour {

    public int  Weight;
    public int  SubWeight;
    public bool IsBlocked;
    /// <summary>
    /// The card's back, shown over its face while the card lies face down.
    /// </summary>
    public GameObject Shirt;

    public void ShowShirt()
    {
        Shirt.SetActive(true);
    }

    public void HideShirt()
    {
        Shirt.SetActive(false);
    }

    /// <summary>
    /// Hands the card to the double-up game that dealt it to the player; the dealer's card and the
    /// cards of the history row are not in its ListCards.
    /// </summary>
    void OnMouseUp()
    {
        MiniGame2xMultipleScript MiniGame = transform.parent.GetComponent<MiniGame2xMultipleScript>();
        if (MiniGame != null && MiniGame.ListCards.Contains(gameObject))
            MiniGame.CardPressed(gameObject);
    }
}
