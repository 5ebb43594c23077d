/*
 * Runs a double-or-nothing card round on top of an earlier slot win. InitGame stores the stake and
 * calls DealRound, which lays out one random dealer card and four random player cards. CardPressed
 * checks the picked card against the dealer card, then the OpenCards coroutine reveals the other
 * cards and acts on the result. A win doubles the stake and deals again, while a loss zeroes Bonus
 * and closes the game. The shared IsBlocked flag ignores further picks from the moment a card is
 * pressed until the next deal.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class MiniGame2xMultipleScript : MonoBehaviour {

    //-----------------------
    private ObscuredInt LastWin;
    /// <summary>
    /// Written only on close: LastWin when collected, 0 after a loss.
    /// </summary>
    public  ObscuredInt Bonus;
    /// <summary>
    /// Starts at 1. A win in round 5 takes it to 6, which ends the game.
    /// </summary>
    private int         RoundNum; 

    public List<GameObject> CardsPrefab;
    public GameObject CardDialer;
    public List<GameObject> ListCards;
    public GameObject CardInstance;

    public GameObject SpawnDilerCardPoint;
    public GameObject SpawnCardsPoint;
    public GameObject SpawnHistoryCardsPoint;
    
    public Text       RoundNumText;

    public UnityEngine.UI.Button CollectButton;
    GameObject SlotManager;
    SlotManagerScript SlotManagerScript;

    //---Sounds---
    public AudioClip MoveCardSound;
    public AudioClip PartyWinSound;
    public AudioClip PartyLoseSound;
    public AudioClip CardOpenSound;

    //---system---
    bool IsBlocked;
    /// <summary>
    /// Number of won cards moved so far. Each one places the next card 90 units further left.
    /// </summary>
    int CountHistoryCards;
    //-----------------------


    public void InitGame(int ALastWin)
    {
        // The tag lookup happens only here, so InitGame must run before any card press or collect.
        SlotManager        = GameObject.FindGameObjectWithTag("SlotManager");
        SlotManagerScript  = SlotManager.GetComponent<SlotManagerScript>();

        ListCards = new List<GameObject>();

        CountHistoryCards = 0;
        RoundNum          = 1;
        Bonus             = 0;
        LastWin           = ALastWin;
        CardDialer        = null;
        ListCards.Clear();

        // Null means no earlier winning card needs to be kept on the first deal.
        DealRound(null);
    }

    void DealRound(GameObject WinCard)
    {
        IsBlocked = false;
        CollectButton.interactable = true;

        // The dealer card is replaced every round, so each round is compared against a new draw.
        if (CardDialer != null)
            Object.DestroyObject(CardDialer);

        SlotManagerScript.PlayAudioClipShot(MoveCardSound);
        CardDialer = Instantiate(GetRandCardPrefab(), new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
        CardDialer.transform.SetParent(this.transform);
        CardDialer.transform.localPosition = SpawnDilerCardPoint.transform.localPosition;
        CardDialer.transform.localScale    = new Vector3(1, 1, 1);

        // The won card is passed in and kept because it now sits in the history row. All other
        // cards of the last round are destroyed.
        foreach (GameObject card in ListCards)
        {
            if (card != WinCard)
                Object.DestroyObject(card);
        }

        ListCards.Clear();

        // Four cards sit at x offsets 0, 130, 260 and 390 from SpawnCardsPoint.
        for (int i = 0; i < 4; i++)
        {
            CardInstance = Instantiate(GetRandCardPrefab(), new Vector3(0, 0, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            CardInstance.transform.SetParent(this.transform);
            CardInstance.transform.localPosition = new Vector2(SpawnCardsPoint.transform.localPosition.x + 130*i, SpawnCardsPoint.transform.localPosition.y);
            CardInstance.transform.localScale    = new Vector3(1, 1, 1);
            CardScript CurrCard = CardInstance.GetComponent<CardScript>();  
            CurrCard.ShowShirt();
            ListCards.Add(CardInstance);
            CardInstance = null;
        }     
        
        SetRoundNumText();
    }

	GameObject GetRandCardPrefab()
    {
        // With the int overload the upper bound is exclusive, so the index is 0 to Count-1. Dealer
        // and player cards are drawn independently, so the same prefab can appear more than once.
        int RandIndex = Random.Range(0, CardsPrefab.Count);
        return CardsPrefab[RandIndex];
    }

    public void CardPressed(GameObject Card)
    {
        if (Card == null)
            return;

        if (IsBlocked)
            return;

        // Cards already in the history row have this flag set by MoveCardToHistory.
        if (Card.GetComponent<CardScript>().IsBlocked)
            return;

        IsBlocked = true;
        // Collect stays disabled while the cards are revealed, so a lost round pays nothing.
        CollectButton.interactable = false;

        SlotManagerScript.PlayAudioClipShot(MoveCardSound);
        CardScript CurrCard =  Card.GetComponent<CardScript>();
        CardScript CurrDialerCard = CardDialer.GetComponent<CardScript>();

        if (CurrCard != null && CurrDialerCard != null)
        {
            bool PlayerWins;
            // Weight decides first, and SubWeight only breaks ties. A full tie goes to the player,
            // e.g. 5/2 against a dealer 5/2 wins.
            if (CurrCard.Weight > CurrDialerCard.Weight)
                PlayerWins = true;
            else if (CurrCard.Weight == CurrDialerCard.Weight && CurrCard.SubWeight >= CurrDialerCard.SubWeight)
                PlayerWins = true;
            else
                PlayerWins = false;

            CurrCard.HideShirt();
            // The result is fixed before the reveal. The coroutine only animates and then acts on
            // it.
            StartCoroutine(OpenCards(PlayerWins, Card));
        }
    }

    IEnumerator OpenCards(bool PlayerWins, GameObject CardOpen)
    {
        // A pick takes about 2.25 s to settle: 0.5 s, then 0.25 s for each of the three other
        // cards, then 1 s.
        yield return new WaitForSeconds(0.5f);
        foreach (GameObject card in ListCards)
        {
            if (card != CardOpen)
            {
                SlotManagerScript.PlayAudioClipShot(CardOpenSound);
                CardScript CurrCard = card.GetComponent<CardScript>();
                if (CurrCard != null)
                    CurrCard.HideShirt();
                yield return new WaitForSeconds(0.25f);
            }
        }

        if (PlayerWins)
            MoveCardToHistory(CardOpen);

        yield return new WaitForSeconds(1f);

        if (PlayerWins)
        {
            RunNextRound(CardOpen);
        }
        else
        {
            Bonus = 0;
            CloseGame();
        }
    }

    void RunNextRound(GameObject WinCard)
    {
        SlotManagerScript.PlayAudioClipShot(PartyWinSound);
        Bonus = LastWin * 2;
        LastWin = Bonus;
        if (SlotManagerScript != null)
            SlotManagerScript.LastWinText.text = LastWin.ToString();

        RoundNum++;

        // A win in round 5 collects automatically instead of dealing a sixth round.
        if (RoundNum >= 6)
        {
            CollectButtonPressed();
        }
        else
        {
            DealRound(WinCard);
        }
    }

    void CloseGame()
    {
        SlotManagerScript.PlayAudioClipShot(PartyLoseSound);

        if (SlotManagerScript != null)
            SlotManagerScript.HideCurrentMiniGame();
    }

    public void CollectButtonPressed()
    {
        if (SlotManagerScript != null)
            SlotManagerScript.PlaySoundsButtonClick();

        // Bonus is set to LastWin here; a lost round sets it to 0 before CloseGame, so nothing
        // is paid.
        Bonus = LastWin;

        CloseGame();
    }

    void SetRoundNumText()
    {
        if (RoundNumText != null)
            RoundNumText.text = 
                "ROUND " + RoundNum.ToString() + "/5";
    }

    void MoveCardToHistory(GameObject WinCard)
    {
        float Duration = 0.3f;
        // The first won card lands on SpawnHistoryCardsPoint, and the second lands 90 units left
        // of it.
        WinCard.transform.DOLocalMove(new Vector3(SpawnHistoryCardsPoint.transform.localPosition.x - CountHistoryCards * 90, 
                                                         SpawnHistoryCardsPoint.transform.localPosition.y, 0), 
                                                         Duration);
        WinCard.transform.DOScale(new Vector3(0.75f, 0.75f, 0.75f), Duration);
        CountHistoryCards++;
        WinCard.GetComponent<CardScript>().IsBlocked = true;
    }
}
