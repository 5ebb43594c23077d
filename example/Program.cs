// The start: builds the game scene, runs the frame loop and plays the player's part from standard
// input, one command a line, printing the screen as text after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Runs 0.1 s of game time before the first print so the scripts' Start calls and first
    /// coroutine steps have happened. After every non-blank line, even an unknown command, it runs
    /// another 0.1 s (5 frames of 0.02 s) and prints again, so a click's immediate effects show in
    /// that print. Blank lines are skipped without moving the clock.
    /// </summary>
    public static void Main()
    {
        GameScene scene = new GameScene();
        Console.WriteLine("Commands: a button's name clicks it; click card1..card4 or click ship1..ship6; wait SECONDS; quit.");
        Engine.Run(0.1f);
        Print(scene);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float seconds;
            if (words.Length == 0)
                continue;
            if (words[0] == "quit")
                break;
            // The number is parsed with the invariant culture, so "wait 2.5" means 125 frames on
            // any machine; a "wait" with an unreadable number falls through to "Unknown command."
            if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                Engine.Run(seconds);
            else if (words[0] == "click" && words.Length == 2)
                ClickObject(scene, words[1]);
            else if (words.Length == 1)
                ClickButton(words[0]);
            else
                Console.WriteLine("Unknown command.");
            Engine.Run(0.1f);
            Print(scene);
        }
    }

    /// <summary>
    /// Clicks the first shown button whose name matches, ignoring case, so "spin" clicks Spin; a
    /// matching button that Engine.Click refuses is reported as disabled.
    /// </summary>
    static void ClickButton(string name)
    {
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
            if (string.Equals(button.name, name, StringComparison.OrdinalIgnoreCase))
            {
                if (!Engine.Click(button))
                    Console.WriteLine(button.name + " is disabled.");
                return;
            }
        Console.WriteLine("No button " + name + " is shown.");
    }

    /// <summary>
    /// "card" and "ship" are both four letters, so the number always starts at index 4: "card2"
    /// clicks ListCards[1] of the shown double-up game and "ship6" the sixth ship. A number outside
    /// 1 to the target count, including any number when the game is not shown, prints "No … to
    /// click."
    /// </summary>
    static void ClickObject(GameScene scene, string name)
    {
        List<GameObject> targets = new List<GameObject>();
        MiniGame2xMultipleScript game = Overlay<MiniGame2xMultipleScript>(scene.Manager.ShowedMiniGame);
        BonusGameScript bonus = Overlay<BonusGameScript>(scene.Manager.BonusGameInstance);
        if (name.StartsWith("card") && game != null)
            targets.AddRange(game.ListCards);
        if (name.StartsWith("ship") && bonus != null)
            foreach (ShipScript ship in bonus.Ships)
                targets.Add(ship.gameObject);
        int number;
        if (name.Length > 4 && int.TryParse(name.Substring(4), out number) && number >= 1 && number <= targets.Count)
            Engine.Click(targets[number - 1]);
        else
            Console.WriteLine("No " + name + " to click.");
    }

    static void Print(GameScene scene)
    {
        SlotManagerScript m = scene.Manager;
        Console.WriteLine();
        Console.WriteLine("CREDITS " + m.CreditsText.text + "   LINES " + m.CountLinesText.text + "   BET " + m.BetPerLineText.text
            + "   TOTAL BET " + m.TotalBetText.text + "   WIN " + m.LastWinText.text + "   [" + m.SpinButtonText.text + "]");
        // The free-game panel counts as shown only while its x is below 640.
        if (m.PanelFreeGame.rectTransform.localPosition.x < 640)
            Console.WriteLine("FREE GAMES " + m.QtyFreeGameText.text);
        // Entries 2 to 4 of each reel's symbols are printed as the three rows, top to bottom; a
        // reel holding fewer symbols shows "~~~".
        for (int row = 2; row < 5; row++)
        {
            string text = "   ";
            foreach (SlotReel reel in scene.Slot.reels)
                text += (reel.symbols.Count > row ? reel.symbols[row].name : "~~~").PadRight(9);
            Console.WriteLine(text);
        }
        List<string> labels = new List<string>();
        foreach (WimFrameSmallScript frame in UnityEngine.Object.FindObjectsOfType<WimFrameSmallScript>())
            labels.Add(frame.ScoreText.text);
        if (labels.Count > 0)
            Console.WriteLine("Win shown: " + string.Join(", ", labels));
        List<string> buttons = new List<string>();
        foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button>())
            buttons.Add(button.interactable ? button.name : "(" + button.name + ")");
        Console.WriteLine("Buttons (disabled in brackets): " + string.Join(" ", buttons));

        PayTableController table = Overlay<PayTableController>(m.ShowedMiniGame);
        if (table != null)
            Console.WriteLine("PAY TABLE page " + (table.CurrentPageIndex + 1) + "/" + table.Pages.Length + ": "
                + table.Pages[table.CurrentPageIndex].GetComponent<Text>().text);
        MiniGame2xMultipleScript game = Overlay<MiniGame2xMultipleScript>(m.ShowedMiniGame);
        if (game != null)
        {
            string cards = "";
            for (int i = 0; i < game.ListCards.Count; i++)
                cards += "   card" + (i + 1) + " " + CardFace(game.ListCards[i]);
            Console.WriteLine("DOUBLE UP " + game.RoundNumText.text + "   dealer " + CardFace(game.CardDialer) + cards);
        }
        if (m.StartBonusGameDialogInstance != null)
            Console.WriteLine("BONUS GAME! It starts in a moment.");
        BonusGameScript bonus = Overlay<BonusGameScript>(m.BonusGameInstance);
        if (bonus != null)
        {
            string ships = "";
            for (int i = 0; i < bonus.Ships.Count; i++)
                ships += "   ship" + (i + 1) + (bonus.Ships[i].IsDestroig ? " hit " + bonus.Prizes[bonus.Ships[i].WinIndex] : " ?");
            Console.WriteLine("BONUS GAME: shoot " + bonus.QtyShots + " ships, total " + bonus.TotalWinScores + ships);
        }
        MenuFreeGameScript banner = Overlay<MenuFreeGameScript>(m.ShowedFreeGameMenu);
        if (banner != null)
            Console.WriteLine(banner.InfoText.text);
    }

    /// <summary>
    /// Shows "??" while the card's back is active, otherwise the card's name, such as "10H".
    /// </summary>
    static string CardFace(GameObject card)
    {
        return card.GetComponent<CardScript>().Shirt.activeSelf ? "??" : card.name;
    }

    /// <summary>
    /// Returns default(T), which is null for these script types, when the overlay is absent, so
    /// callers need only one null check.
    /// </summary>
    static T Overlay<T>(GameObject overlay)
    {
        return overlay == null ? default(T) : overlay.GetComponent<T>();
    }
}
