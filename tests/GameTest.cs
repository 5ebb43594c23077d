using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a game in the start's own scene, with its saved game in a file of its own and
/// a seeded Random; the console is kept in Log.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected const int Nine = 0, Ten = 1, Jack = 2, Queen = 3, King = 4, Ace = 5, Anchor = 6;
    protected GameScene Scene;
    protected readonly StringWriter Log = new StringWriter();
    readonly string prefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        ObscuredPrefs.FilePath = prefsFile;
        UnityEngine.Random.InitState(1);
        Console.SetOut(Log);
    }

    public void Dispose()
    {
        Engine.Reset();
        Console.SetOut(console);
        File.Delete(prefsFile);
    }

    protected SlotManagerScript Manager { get { return Scene.Manager; } }

    /// <summary>
    /// Starts the game, as a restart does: the saved game is read anew from its file.
    /// </summary>
    protected void Start()
    {
        ObscuredPrefs.FilePath = prefsFile;
        Scene = new GameScene();
        Engine.Run(0.1f);
    }

    /// <summary>
    /// A saved game from an earlier run.
    /// </summary>
    protected void Saved(int credits, int lines, int bet, int qtySpinBonusGame)
    {
        ObscuredPrefs.SetBool("notfirstrun", true);
        ObscuredPrefs.SetInt("Credits", credits);
        ObscuredPrefs.SetInt("Lines", lines);
        ObscuredPrefs.SetInt("BetPerLine", bet);
        ObscuredPrefs.SetInt("QtySpinBonusGame", qtySpinBonusGame);
        ObscuredPrefs.Save();
    }

    /// <summary>
    /// Lays each reel's strip with a single symbol set.
    /// </summary>
    protected void Lay(params int[] sets)
    {
        for (int reel = 0; reel < sets.Length; reel++)
            LayStrip(reel, sets[reel]);
    }

    protected void LayStrip(int reel, params int[] strip)
    {
        Scene.Slot.reels[reel].strip.Clear();
        Scene.Slot.reels[reel].strip.AddRange(strip);
    }

    /// <summary>
    /// Leaves only the named cards in the double-up game's deck.
    /// </summary>
    protected void LayDeck(params string[] cards)
    {
        Manager.MultipleGamePrefab.GetComponent<MiniGame2xMultipleScript>().CardsPrefab.RemoveAll(card => Array.IndexOf(cards, card.name) < 0);
    }

    protected void Run(float seconds)
    {
        Engine.Run(seconds);
    }

    protected void Click(Button button)
    {
        Assert.True(Engine.Click(button), button.name + " is not shown and enabled");
        Engine.Run(0.1f);
    }

    protected void Click(string button)
    {
        foreach (Button shown in UnityEngine.Object.FindObjectsOfType<Button>())
            if (shown.name == button)
            {
                Click(shown);
                return;
            }
        Assert.Fail(button + " is not shown");
    }

    protected static bool Shown(Button button)
    {
        return button.gameObject.activeInHierarchy;
    }

    protected int Credits { get { return int.Parse(Manager.CreditsText.text); } }

    protected int LastWin { get { return int.Parse(Manager.LastWinText.text); } }

    protected MiniGame2xMultipleScript DoubleUp { get { return Manager.ShowedMiniGame.GetComponent<MiniGame2xMultipleScript>(); } }

    /// <summary>
    /// Spins with the laid strips and lets the turn end.
    /// </summary>
    protected void Spin(params int[] sets)
    {
        Lay(sets);
        Click(Manager.SpinButton);
        Run(5);
    }

    /// <summary>
    /// Wins 10 on one line and opens the double-up game. With one card in the deck, every card
    /// dealt ties with the dealer's and so wins.
    /// </summary>
    protected void WinAndDoubleUp(params string[] deck)
    {
        Saved(2000, 1, 1, 40);
        Start();
        if (deck.Length > 0)
            LayDeck(deck);
        Spin(Ace, Ace, Ace, Nine, Ten);
        Click(Manager.Multiply2XButton);
    }

    /// <summary>
    /// Spins three scatters onto the first three reels, which win ten free games.
    /// </summary>
    protected void SpinThreeScatters()
    {
        Saved(2000, 1, 1, 40);
        Start();
        Lay(Nine, Ten, Jack, Queen, King);
        for (int reel = 0; reel < 3; reel++)
            LayStrip(reel, GameScene.Scatter, Nine + 2 * reel, Ten + 2 * reel);
        Click(Manager.SpinButton);
    }

    /// <summary>
    /// A face-down card of the double-up game that beats the dealer's card, or that loses to it.
    /// </summary>
    protected GameObject Card(bool beatsDealer)
    {
        CardScript dealer = DoubleUp.CardDialer.GetComponent<CardScript>();
        foreach (GameObject card in DoubleUp.ListCards)
        {
            CardScript c = card.GetComponent<CardScript>();
            if ((c.Weight > dealer.Weight || (c.Weight == dealer.Weight && c.SubWeight >= dealer.SubWeight)) == beatsDealer)
                return card;
        }
        Assert.Fail("no such card was dealt");
        return null;
    }

    protected void Pick(bool beatsDealer)
    {
        Assert.True(Engine.Click(Card(beatsDealer)));
        Run(3);
    }
}
