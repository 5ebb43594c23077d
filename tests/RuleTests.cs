/*
 * Checks the edge cases under the player tasks: a lost or finished double-up, picks the double-up
 * must refuse, a spin the credits cannot cover, extra scatters during free games, and free games
 * that end with no ad service. The tests build their state with the inherited helpers and assert
 * on credits, LastWin and screen texts.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void DoubleUp_ALostRoundAfterAWonOnePaysNothing()
    {
        // After 10 is doubled to 20, a lost pick is accepted and Collect is refused. Within three
        // seconds the game closes by itself with nothing paid, so credits stay at 1999 and LastWin
        // is cleared.
        WinAndDoubleUp();
        Pick(true);
        Assert.Equal(20, LastWin);
        Assert.True(Engine.Click(Card(false)));
        Assert.False(Engine.Click(DoubleUp.CollectButton));
        Run(3);
        Assert.Null(Manager.ShowedMiniGame);
        Assert.Equal(1999, Credits);
        Assert.Equal(0, LastWin);
    }

    [Fact]
    public void DoubleUp_FiveWonRoundsCollectByThemselves()
    {
        WinAndDoubleUp("AS");
        // Five won rounds double 10 five times, to 20, 40, 80, 160 and 320. The fifth pick ends
        // the game and pays the 320 without Collect.
        for (int round = 1; round <= 4; round++)
            Pick(true);
        Assert.Equal("ROUND 5/5", DoubleUp.RoundNumText.text);
        Pick(true);
        Assert.Null(Manager.ShowedMiniGame);
        Assert.Equal(1999 + 320, Credits);
    }

    [Fact]
    public void DoubleUp_OnlyOneDealtCardIsPickedARoundAndTheDealersCardIsNot()
    {
        WinAndDoubleUp("AS");
        // A click on the dealer's card is accepted by the engine but changes nothing: the round is
        // still 1 and all cards stay face down.
        Assert.True(Engine.Click(DoubleUp.CardDialer));
        Run(3);
        Assert.Equal("ROUND 1/5", DoubleUp.RoundNumText.text);
        Assert.True(DoubleUp.ListCards.TrueForAll(card => card.GetComponent<CardScript>().Shirt.activeSelf));

        // Two picks in one round count once, so LastWin doubles only to 20 and not to 40.
        Assert.True(Engine.Click(DoubleUp.ListCards[0]));
        Assert.True(Engine.Click(DoubleUp.ListCards[1]));
        Run(3);
        Assert.Equal(20, LastWin);
        Assert.Equal("ROUND 2/5", DoubleUp.RoundNumText.text);
    }

    [Fact]
    public void Spin_ThatCantBePaidChargesNothingAndTurnsNoReel()
    {
        Saved(10, 20, 100, 40);
        Start();
        // The spin is refused even though the bet per line is cut to 1. Nothing is charged, no
        // reel turns, and the message is logged.
        Click(Manager.SpinButton);
        Assert.Equal(1, Scene.Slot.refs.credits.betPerLine);
        Assert.Equal(10, Credits);
        Assert.Equal(SlotState.ready, Scene.Slot.state);
        Assert.Contains("А бабла то нету!", Log.ToString());
    }

    [Fact]
    public void FreeGames_MoreScattersDuringThemAddTenSpins()
    {
        SpinThreeScatters();
        Run(6.5f);
        Assert.Equal("10", Manager.QtyFreeGameText.text);

        // Spinning again on the scatter layout during free games uses one and adds ten, 10 − 1 +
        // 10 = 19, and charges no bet.
        Click(Manager.SpinButton);
        Run(5);
        Assert.Equal("19", Manager.QtyFreeGameText.text);
        Assert.Equal(2001, Credits);
    }

    [Fact]
    public void FreeGames_EndWithoutTheAdServiceStillGivesTheSpinBack()
    {
        SpinThreeScatters();
        Run(6.5f);
        // With the ad manager gone, the summary still appears and the spin button is enabled
        // again.
        AdsSystem_Manager.Instance = null;
        for (int i = 0; i < 10; i++)
            Spin(Nine, Ten, Jack, Queen, King);
        Assert.Equal("FEATURE WIN 0 IN 10 FREE GAMES", Manager.ShowedFreeGameMenu.GetComponent<MenuFreeGameScript>().InfoText.text);
        Assert.True(Manager.SpinButton.interactable);
    }
}
