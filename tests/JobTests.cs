/*
 * Drives the slot scene through whole player tasks and checks the screen texts, saved values and
 * credits after each one. Tests start the scene through the inherited helpers, fix the reel
 * outcome with Lay or Spin, press buttons with Click and advance time with Run before they assert.
 * The money checks are worked sums from the starting credits and the total bet.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the game.
/// </summary>
public class JobTests : GameTest
{
    [Fact]
    public void Start_FirstRunGetsDefaultsAndALaterRunLoadsTheSavedGame()
    {
        Start();
        // The first run uses defaults of 2000 credits, 20 lines and 1 per line, so the total bet
        // is 20 × 1 = 20.
        Assert.Equal(new[] { "2000", "20", "1", "20" }, new[] { Manager.CreditsText.text, Manager.CountLinesText.text, Manager.BetPerLineText.text, Manager.TotalBetText.text });
        Assert.True(Shown(Manager.SoundOffButton));
        Assert.False(Shown(Manager.SoundOnButton));
        // The first Start already writes the default credits to ObscuredPrefs, so they are stored
        // and not only shown.
        Assert.Equal(2000, ObscuredPrefs.GetInt("Credits"));

        ObscuredPrefs.SetInt("Credits", 1234);
        ObscuredPrefs.SetInt("Lines", 7);
        ObscuredPrefs.Save();
        // A second Start reads back the values saved just before it. The bet per line was not
        // saved, so it stays 1 and the total is 7 × 1 = 7.
        Start();
        Assert.Equal(new[] { "1234", "7", "1", "7" }, new[] { Manager.CreditsText.text, Manager.CountLinesText.text, Manager.BetPerLineText.text, Manager.TotalBetText.text });
    }

    [Fact]
    public void Spin_ChargesTheBetPaysTheLinesIntoLastWinAndTheNextSpinCreditsIt()
    {
        Start();
        Lay(Ace, Ace, Ace, Nine, Ten);
        Click(Manager.SpinButton);
        // The bet is taken as the spin starts, before any reel stops: 2000 − 20 = 1980.
        Assert.Equal(1980, Credits);
        Assert.Equal(SlotState.spinning, Scene.Slot.state);

        Run(2.5f);
        Assert.Equal(SlotState.ready, Scene.Slot.state);
        Assert.Equal("Ace", Scene.Slot.reels[0].symbols[3].name);
        // The line win is held in LastWin and not added to Credits. The spin button turns into
        // TAKE and the double-up button appears.
        Assert.Equal(200, LastWin);
        Assert.Equal("TAKE", Manager.SpinButtonText.text);
        Assert.True(Shown(Manager.Multiply2XButton));
        // Win lines are shown one at a time, starting at index 0.
        Assert.Equal(0, Scene.Slot.refs.lines.shownLine);
        string[] frames = Object.FindObjectsOfType<WimFrameSmallScript>().Select(f => f.ScoreText.text).ToArray();
        Assert.Equal(new[] { "10", "Line 1" }, frames);

        // One more second moves the shown line on to index 1.
        Run(1);
        Assert.Equal(1, Scene.Slot.refs.lines.shownLine);
        Click(Manager.SpinButton);
        // The held win is paid at the next spin along with that spin's bet: 1980 + 200 − 20 =
        // 2160.
        Assert.Equal(1980 + 200 - 20, Credits);
    }

    [Fact]
    public void Stop_DuringAutoPlay_LandsTheReelsAtOnceAndGivesAutoSpinBack()
    {
        Start();
        Lay(Nine, Ten, Jack, Queen, King);
        Click(Manager.AutoSpinButton);
        // Stop right after AutoSpin lands the reels without waiting, leaves six symbols on each
        // reel and brings the AutoSpin button back.
        Click(Manager.StopButton);
        Assert.Equal(SlotState.ready, Scene.Slot.state);
        Assert.All(Scene.Slot.reels, reel => Assert.Equal(6, reel.symbols.Count));
        Assert.True(Shown(Manager.AutoSpinButton));
        Assert.False(Shown(Manager.StopAutoSpinButton));

        // Ten more seconds change nothing, because only the first auto spin's bet of 20 was
        // charged and auto-play is off.
        Run(10);
        Assert.Equal(1980, Credits);
    }

    [Fact]
    public void AutoPlay_SpinsByItselfUntilStopAutoSpin()
    {
        Start();
        Lay(Nine, Ten, Jack, Queen, King);
        Click(Manager.AutoSpinButton);
        // In ten seconds auto-play must have started at least four spins of 20, so credits are at
        // most 2000 − 80 = 1920.
        Run(10);
        Assert.True(Credits <= 2000 - 4 * 20);
        Assert.True(Shown(Manager.StopAutoSpinButton));

        Click(Manager.StopAutoSpinButton);
        // Three seconds let a spin already under way finish before the credits are read as the
        // baseline.
        Run(3);
        int credits = Credits;
        Run(10);
        Assert.Equal(credits, Credits);
        Assert.True(Shown(Manager.AutoSpinButton));
        Assert.False(Shown(Manager.StopAutoSpinButton));
    }

    [Fact]
    public void LinesAndBet_StepWrapWhenUnpaidAndAreLoweredAtASpinThatCantBePaid()
    {
        // The credits here are 500, so a bet of 25 × 20 = 500 can be paid and the maximum bet
        // cannot.
        Saved(500, 20, 1, 40);
        Start();
        // At 20 lines, plus leaves the count at 20. Minus and then plus step by one between 19 and
        // 20.
        Click(Manager.LinePlusButton);
        Assert.Equal("20", Manager.CountLinesText.text);
        Click(Manager.LineMinusButton);
        Assert.Equal("19", Manager.CountLinesText.text);
        Click(Manager.LinePlusButton);
        // Eight steps take the bet per line from 1 to 25, where the total of 25 × 20 = 500 equals
        // the credits.
        for (int i = 0; i < 8; i++)
            Click(Manager.BetPerLinePlusButton);
        Assert.Equal("25", Manager.BetPerLineText.text);
        Assert.Equal("500", Manager.TotalBetText.text);
        // One step past 25 wraps the bet to 1, and minus at 1 stays at 1.
        Click(Manager.BetPerLinePlusButton);
        Assert.Equal("1", Manager.BetPerLineText.text);
        Click(Manager.BetPerLineMinusButton);
        Assert.Equal("1", Manager.BetPerLineText.text);

        // Max bet ignores the credits: 100 per line on 20 lines gives 2000, which is four times
        // what is held. Minus from 100 then steps to 50.
        Click(Manager.MaxBetButton);
        Assert.Equal(new[] { "100", "20", "2000" }, new[] { Manager.BetPerLineText.text, Manager.CountLinesText.text, Manager.TotalBetText.text });
        Click(Manager.BetPerLineMinusButton);
        Assert.Equal("50", Manager.BetPerLineText.text);

        Click(Manager.MaxBetButton);
        Lay(Nine, Ten, Jack, Queen, King);
        // Spinning with the 2000 bet first lowers the bet per line to 25, the highest that 500
        // credits can pay, and then charges all 500.
        Click(Manager.SpinButton);
        Assert.Equal("25", Manager.BetPerLineText.text);
        Assert.Equal(0, Credits);
    }

    [Fact]
    public void PayTable_OpensPagesBothWaysWrappingAndClosesGivingTheButtonsBack()
    {
        Start();
        Click(Manager.PayTableButton);
        PayTableController table = Manager.ShowedMiniGame.GetComponent<PayTableController>();
        Assert.Equal(new[] { true, false, false }, table.Pages.Select(p => p.activeSelf));
        // While the pay table is open the spin button is disabled and line changes are ignored, so
        // the count stays at 20.
        Assert.False(Manager.SpinButton.interactable);
        Click(Manager.LineMinusButton);
        Assert.Equal("20", Manager.CountLinesText.text);

        // Prev on the first page wraps to the last of the three pages. Two presses of Next then go
        // from index 2 to 0 and on to 1.
        Click("Prev");
        Assert.Equal(new[] { false, false, true }, table.Pages.Select(p => p.activeSelf));
        Click("Next");
        Click("Next");
        Assert.Equal(1, table.CurrentPageIndex);

        // Closing clears ShowedMiniGame and enables the main buttons again.
        Click("Close");
        Assert.Null(Manager.ShowedMiniGame);
        Assert.True(Manager.SpinButton.interactable);
        Assert.True(Shown(Manager.PayTableButton));
    }

    [Fact]
    public void DoubleUp_AWonRoundDoublesAndCollectPaysIt()
    {
        // The double-up starts holding the 10 that was won, in round 1 of 5, with every dealt card
        // face down.
        WinAndDoubleUp("AS");
        Assert.Equal(10, LastWin);
        Assert.Equal("ROUND 1/5", DoubleUp.RoundNumText.text);
        Assert.All(DoubleUp.ListCards, card => Assert.True(card.GetComponent<CardScript>().Shirt.activeSelf));

        // A won pick doubles the stake from 10 to 20 and moves on to round 2. Collect then ends
        // the game and moves the 20 from LastWin into Credits.
        Pick(true);
        Assert.Equal(20, LastWin);
        Assert.Equal("ROUND 2/5", DoubleUp.RoundNumText.text);
        Click("Collect");
        Assert.Null(Manager.ShowedMiniGame);
        Assert.Equal(1999 + 20, Credits);
        Assert.Equal(0, LastWin);
    }

    [Fact]
    public void FreeGames_ThreeScattersGiveTenFreeSpinsThenTheSummaryAndTheCredit()
    {
        // The three-scatter spin pays 2 at once, so the credits read 1999 + 2 when the 10 free
        // games are announced. The menu closes three seconds later.
        SpinThreeScatters();
        Run(3.5f);
        Assert.Equal("YOU WON 10 FREE GAMES", Manager.ShowedFreeGameMenu.GetComponent<MenuFreeGameScript>().InfoText.text);
        Assert.Equal(1999 + 2, Credits);
        Run(3);
        Assert.Null(Manager.ShowedFreeGameMenu);
        Assert.Equal("10", Manager.QtyFreeGameText.text);
        // The free game counter panel sits at x = 427 while free games run.
        Assert.Equal(427, Manager.PanelFreeGame.rectTransform.localPosition.x);

        // Free spins charge no bet. Their ten wins add up to 100, which is credited with the
        // summary: 2001 + 100 = 2101.
        for (int i = 0; i < 10; i++)
            Spin(Ace, Ace, Ace, Nine, Ten);
        Assert.Equal("FEATURE WIN 100 IN 10 FREE GAMES", Manager.ShowedFreeGameMenu.GetComponent<MenuFreeGameScript>().InfoText.text);
        Assert.Equal(2001 + 100, Credits);
        // The end of the free games also asks for an interstitial ad, as the log records.
        Assert.Contains("interstitial, WinFreeGame", Log.ToString());
        // The next paid spin charges a total bet of 1, which gives 2101 − 1.
        Spin(Nine, Ten, Jack, Queen, King);
        Assert.Equal(2101 - 1, Credits);
    }

    [Fact]
    public void BonusRound_StartsAtThe80thSpinAndItsShotShipsBecomeLastWin()
    {
        // The test name counts the spin made here as the 80th. Once it lands, the start dialog
        // opens, and three seconds later the bonus game is running.
        Saved(2000, 20, 1, 79);
        Start();
        Lay(Nine, Ten, Jack, Queen, King);
        Click(Manager.SpinButton);
        Run(2.5f);
        Assert.NotNull(Manager.StartBonusGameDialogInstance);
        Run(3);
        BonusGameScript bonus = Manager.BonusGameInstance.GetComponent<BonusGameScript>();
        // The spin button is ignored while the bonus runs, so the slot stays ready.
        Engine.Click(Manager.SpinButton);
        Assert.Equal(SlotState.ready, Scene.Slot.state);

        int prizes = 0;
        // Each ship takes two clicks, and both must be accepted. Its prize is looked up in Prizes
        // through WinIndex and summed, to be compared with TotalWinScores.
        foreach (ShipScript ship in bonus.Ships.Take(3))
        {
            Assert.True(Engine.Click(ship.gameObject));
            Assert.True(Engine.Click(ship.gameObject));
            prizes += bonus.Prizes[ship.WinIndex];
        }
        Assert.Equal(prizes, bonus.TotalWinScores);
        // After the third ship the bonus closes within 0.1 seconds. Its total is held in LastWin
        // and not yet credited, so credits are still 2000 − 20.
        Run(0.1f);
        Assert.Null(Manager.BonusGameInstance);
        Assert.Equal(prizes, LastWin);
        Assert.Equal(1980, Credits);
        Assert.Contains("interstitial, WinBonusGame", Log.ToString());
    }

    [Fact]
    public void Sound_OffMutesTheMusicAndOnPlaysItTheButtonsSwap()
    {
        Start();
        // The music is picked out from the manager's audio sources by its priority of 133.
        AudioSource music = Manager.GetComponents<AudioSource>().Single(a => a.priority == 133);
        Assert.True(music.isPlaying);
        // Sound off stops the music and swaps in the sound-on button, and sound on does the
        // reverse.
        Click(Manager.SoundOffButton);
        Assert.False(music.isPlaying);
        Assert.True(Shown(Manager.SoundOnButton));
        Assert.False(Shown(Manager.SoundOffButton));

        Click(Manager.SoundOnButton);
        Assert.True(music.isPlaying);
        Assert.True(Shown(Manager.SoundOffButton));
        Assert.False(Shown(Manager.SoundOnButton));
    }

    [Fact]
    public void Menu_AsksForTheMainMenuSceneAndMarksTheReturn()
    {
        Start();
        Click("Menu");
        // Menu loads the main menu scene and sets the return flag on the singleton manager.
        Assert.Equal("MainMenuScene", Application.loadedLevelName);
        Assert.True(ManagerSingleton.Instance.IsBackFromGame);
    }

    [Fact]
    public void Saving_CreditsLinesBetAndTheCountTowardsTheBonusSurviveARestart()
    {
        Start();
        // One line fewer and one step of bet give 19 × 2 = 38 per spin, so one losing spin leaves
        // 2000 − 38 = 1962.
        Click(Manager.LineMinusButton);
        Click(Manager.BetPerLinePlusButton);
        Spin(Nine, Ten, Jack, Queen, King);
        // One spin moves the bonus count to 41. The restart must read back this count along with
        // the credits, lines and bet.
        Assert.Equal(41, Manager.QtySpinBonusGame);

        Start();
        Assert.Equal(new[] { "1962", "19", "2" }, new[] { Manager.CreditsText.text, Manager.CountLinesText.text, Manager.BetPerLineText.text });
        Assert.Equal(41, Manager.QtySpinBonusGame);
    }

    [Fact]
    public void Ads_TheCrossGameBannerComesOnceAtASpinThatWins()
    {
        Start();
        Lay(Ace, Ace, Ace, Nine, Ten);
        Click(Manager.SpinButton);
        Run(6);
        // Six seconds after a winning spin, exactly one log line names the cross-game banner.
        Assert.Single(Log.ToString().Split('\n'), line => line.Contains("cross-game banner"));
    }
}
