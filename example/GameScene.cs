// The game scene, built as the engine's scene and prefabs would hold it, from the fields that the
// scripts read. The art is blank: a sprite or an animation is an object with a renderer and a name.
// The start and the tests build their scene with it.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameScene
{
    /// <summary>
    /// The position in this array is the set index used everywhere below: symbolPrefabs and
    /// payTable entries, each symbol's setIndex, and the Wild and Scatter constants, which are the
    /// positions of "Wild" and "Scatter" here.
    /// </summary>
    public static readonly string[] SymbolNames = { "Nine", "Ten", "Jack", "Queen", "King", "Ace", "Anchor", "Wheel", "Parrot", "Chest", "Wild", "Scatter" };
    public const int Wild = 10;
    public const int Scatter = 11;

    /// <summary>
    /// By set index: what 1 to 5 of the set pay.
    /// </summary>
    static readonly int[][] Pays =
    {
        new[] { 0, 0, 5, 10, 25 }, new[] { 0, 0, 5, 10, 25 }, new[] { 0, 0, 5, 15, 50 }, new[] { 0, 0, 5, 15, 50 },
        new[] { 0, 0, 10, 25, 100 }, new[] { 0, 0, 10, 25, 100 }, new[] { 0, 0, 15, 50, 150 }, new[] { 0, 0, 15, 50, 150 },
        new[] { 0, 2, 25, 100, 250 }, new[] { 0, 2, 25, 100, 500 }, new[] { 0, 10, 100, 500, 2000 }, new[] { 0, 0, 2, 10, 50 },
    };

    /// <summary>
    /// The 20 paylines: the visible row (0 top to 2 bottom) on each reel.
    /// </summary>
    static readonly int[][] Paylines =
    {
        new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 },
        new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 0, 0, 0, 1 }, new[] { 1, 2, 2, 2, 1 }, new[] { 1, 0, 1, 2, 1 },
        new[] { 1, 2, 1, 0, 1 }, new[] { 0, 1, 0, 1, 0 }, new[] { 2, 1, 2, 1, 2 }, new[] { 0, 1, 1, 1, 0 }, new[] { 2, 1, 1, 1, 2 },
        new[] { 1, 1, 0, 1, 1 }, new[] { 1, 1, 2, 1, 1 }, new[] { 0, 0, 2, 0, 0 }, new[] { 2, 2, 0, 2, 2 }, new[] { 0, 2, 0, 2, 0 },
    };

    /// <summary>
    /// One reel strip of 24 set indices, with Wild (10) and Scatter (11) once each; every reel gets
    /// this same strip, rotated by a different amount in the reel loop of the constructor.
    /// </summary>
    static readonly int[] Strip = { 0, 1, 2, 3, 4, 5, 6, 10, 7, 8, 0, 1, 11, 2, 3, 9, 4, 5, 0, 1, 6, 2, 7, 3 };

    /// <summary>
    /// Manager and Slot sit on the same object, tagged "SlotManager"; BonusGameScript finds the
    /// manager through that tag to report a finished round, and Engine.FindWithTag only returns it
    /// while the object is active.
    /// </summary>
    public readonly SlotManagerScript Manager;
    public readonly Slot Slot;
    /// <summary>
    /// Parent of every template; it is made inactive, so nothing under it is active in the
    /// hierarchy, which keeps Engine.Enable, Find and FindWithTag from waking or returning the
    /// templates themselves, while a copy made by Engine.Clone is enabled on its own.
    /// </summary>
    readonly GameObject Prefabs;

    /// <summary>
    /// Loads the scene in place of the one before; its scripts start on the first frame.
    /// </summary>
    public GameScene()
    {
        // Reset has to come first: it destroys whatever scene was built before and puts the clock
        // back to 0, so a test that builds a second GameScene starts from nothing.
        Engine.Reset();
        Prefabs = new GameObject("Prefabs");
        Prefabs.SetActive(false);
        // Left by the main menu scene.
        new GameObject("ManagerSingleton").AddComponent<ManagerSingleton>();
        new GameObject("AdsSystem_Manager").AddComponent<AdsSystem_Manager>();

        GameObject root = new GameObject("Game");
        GameObject slotObject = Child(root, "Slot");
        slotObject.tag = "SlotManager";
        Slot = slotObject.AddComponent<Slot>();
        // Six audio sources, told apart only by their priority, each with a blank clip named after
        // that priority.
        foreach (int priority in new[] { 128, 130, 131, 132, 133, 134 })
        {
            AudioSource source = slotObject.AddComponent<AudioSource>();
            source.priority = priority;
            source.clip = Clip("sound " + priority);
        }
        // Manager is set here, before PayTable runs at the end of the constructor, because
        // PayTable wires its Close button to Manager.HideCurrentMiniGame.
        SlotManagerScript m = Manager = slotObject.AddComponent<SlotManagerScript>();
        // Every public AudioClip field of the manager gets a blank clip named after the field, so
        // a clip field added to the manager is filled without a change here.
        foreach (FieldInfo field in typeof(SlotManagerScript).GetFields())
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(m, Clip(field.Name));

        // Each button's onClick is bound to the matching manager handler, and Program finds the
        // buttons by these names, so renaming one changes the command that clicks it.
        GameObject canvas = m.Canvas = new GameObject("Canvas");
        m.CreditsText = MakeText(canvas, "Credits");
        m.CountLinesText = MakeText(canvas, "Lines");
        m.BetPerLineText = MakeText(canvas, "BetPerLine");
        m.TotalBetText = MakeText(canvas, "TotalBet");
        m.LastWinText = MakeText(canvas, "LastWin");
        m.LastWinText.text = "0";
        m.CurrentStatusText = MakeText(canvas, "Status");
        m.GetCreditsButton = MakeButton(canvas, "GetCredits", null);
        m.SpinButton = MakeButton(canvas, "Spin", m.PressSpinButton);
        m.SpinButtonText = MakeText(m.SpinButton.gameObject, "Label");
        m.StopButton = MakeButton(canvas, "Stop", m.PressStopButton);
        // Stop starts inactive, so Engine.Click refuses it until a script shows it.
        m.StopButton.gameObject.SetActive(false);
        m.AutoSpinButton = MakeButton(canvas, "AutoSpin", m.PressAutoSpinButton);
        m.StopAutoSpinButton = MakeButton(canvas, "StopAutoSpin", m.PressStopAutoButton);
        m.LinePlusButton = MakeButton(canvas, "LinePlus", m.PressLinePlusButton);
        m.LineMinusButton = MakeButton(canvas, "LineMinus", m.PressLineMinusButton);
        m.BetPerLinePlusButton = MakeButton(canvas, "BetPerLinePlus", m.PressBetPerLinePlusButton);
        m.BetPerLineMinusButton = MakeButton(canvas, "BetPerLineMinus", m.PressBetPerLineMinusButton);
        m.MaxBetButton = MakeButton(canvas, "MaxBet", m.PressMaxBetButton);
        m.PayTableButton = MakeButton(canvas, "PayTable", m.PressPayTableButton);
        m.Multiply2XButton = MakeButton(canvas, "Multiply2X", m.Press2xButton);
        m.SoundOnButton = MakeButton(canvas, "SoundOn", m.PressSoundOnButton);
        m.SoundOffButton = MakeButton(canvas, "SoundOff", m.PressSoundOffButton);
        MakeButton(canvas, "Menu", m.PressMenuButton);
        GameObject panel = new GameObject("PanelFreeGame", typeof(RectTransform));
        panel.transform.SetParent(canvas.transform);
        // The panel starts at x 800; Program prints the free-game count only while x is below 640,
        // so the count stays hidden until a script moves the panel.
        panel.transform.localPosition = new Vector3(800, 300, 0);
        m.PanelFreeGame = panel.AddComponent<Image>();
        m.QtyFreeGameText = MakeText(panel, "Count");
        m.BackgroundFreeGameImage = new[] { Sprite(root, "Background"), Sprite(root, "ReelsBackground") };

        // Both lists are filled in the same loop, so entry n of symbolPrefabs and entry n of
        // payTable belong to the same set n.
        for (int set = 0; set < SymbolNames.Length; set++)
        {
            Slot.symbolPrefabs.Add(Symbol(set));
            Slot.payTable.Add(Pays[set]);
        }
        Slot.lines.AddRange(Paylines);
        // Reel r holds all 24 entries of Strip, rotated left by 5 × r and wrapping: reel 0 starts
        // with Nine (Strip[0] = 0), reel 1 with Ace (Strip[5] = 5), reel 2 with Nine (Strip[10] =
        // 0), reel 3 with Chest (Strip[15] = 9), reel 4 with Anchor (Strip[20] = 6).
        for (int reel = 0; reel < 5; reel++)
        {
            SlotReel slotReel = new SlotReel();
            for (int i = 0; i < Strip.Length; i++)
                slotReel.strip.Add(Strip[(i + 5 * reel) % Strip.Length]);
            Slot.reels.Add(slotReel);
        }

        // One back frame per visible row, named from 1.
        m.BackFramePoints = new GameObject[3];
        for (int row = 0; row < 3; row++)
            m.BackFramePoints[row] = Sprite(Prefabs, "BackFrame " + (row + 1));
        m.WinBoxPrefab = new GameObject[21];
        m.WinFrameSmallPrefab = new GameObject[21];
        for (int line = 0; line < 21; line++)
        {
            string name = line < 20 ? "Line " + (line + 1) : "Scatter";
            m.WinBoxPrefab[line] = Sprite(Prefabs, "WinBox " + name);
            GameObject frame = m.WinFrameSmallPrefab[line] = Sprite(Prefabs, "WinFrameSmall " + name);
            // Each small frame carries the Text that WimFrameSmallScript writes the payout into
            // and Program prints after each step.
            frame.AddComponent<WimFrameSmallScript>().ScoreText = MakeText(frame, "Text");
        }
        m.StartBonusGameDialog = Sprite(Prefabs, "StartBonusGameDialog");
        m.MenuFreeGamePrefab = Sprite(Prefabs, "MenuFreeGame");
        m.MenuFreeGamePrefab.AddComponent<MenuFreeGameScript>().InfoText = MakeText(m.MenuFreeGamePrefab, "Text");
        // The three overlays are built as templates under Prefabs and stay inactive until the
        // manager copies them.
        m.PayTablePrefab = PayTable();
        m.MultipleGamePrefab = DoubleUpGame();
        m.BonusGamePrefab = BonusGame();
    }

    /// <summary>
    /// Builds the template for one set: the Wild and Scatter flags come from comparing set with the
    /// constants, and the sprite, the short and long animations and the win sounds for 2 to 5
    /// symbols are blank objects and clips named after the set, such as "Ace x3" for set 5.
    /// AnimLength 1 gives every symbol a one-second win animation.
    /// </summary>
    GameObject Symbol(int set)
    {
        string name = SymbolNames[set];
        GameObject symbol = Sprite(Prefabs, name);
        SlotSymbol script = symbol.AddComponent<SlotSymbol>();
        script.setIndex = set;
        script.IsWildSymbol = set == Wild;
        script.IsScatterSymbol = set == Scatter;
        script.MinSymbolForLongAnim = 5;
        script.SpriteSymbolPrefab = Sprite(Prefabs, name + " sprite");
        script.AnimSymbolPrefab = Sprite(Prefabs, name + " animation");
        script.AnimLongSymbolPrefab = Sprite(Prefabs, name + " long animation");
        script.SoundWin2 = Clip(name + " x2");
        script.SoundWin3 = Clip(name + " x3");
        script.SoundWin4 = Clip(name + " x4");
        script.SoundWin5 = Clip(name + " x5");
        symbol.AddComponent<AnimLengthScript>().AnimLength = 1;
        return symbol;
    }

    /// <summary>
    /// Builds the pay table as three pages of four sets each, page p listing sets 4p to 4p + 3. The
    /// text reads Pays entries 2, 3 and 4 as the pay for 3, 4 and 5 of a set, so Ace (set 5) on the
    /// second page reads "Ace: 3 pay 10, 4 pay 25, 5 pay 100."
    /// </summary>
    GameObject PayTable()
    {
        GameObject table = Child(Prefabs, "PayTable");
        PayTableController controller = table.AddComponent<PayTableController>();
        controller.Pages = new GameObject[3];
        for (int page = 0; page < 3; page++)
        {
            controller.Pages[page] = Child(table, "Page " + (page + 1));
            Text text = controller.Pages[page].AddComponent<Text>();
            for (int set = page * 4; set < page * 4 + 4; set++)
                text.text += SymbolNames[set] + ": 3 pay " + Pays[set][2] + ", 4 pay " + Pays[set][3] + ", 5 pay " + Pays[set][4] + ". ";
            // The note goes only on the last page, the one that lists Wild and Scatter.
            if (page == 2)
                text.text += "Wild stands in for any symbol but Scatter; Scatter pays times the total bet, and 3 or more give 10 free games.";
        }
        MakeButton(table, "Next", controller.ShowNextPage);
        MakeButton(table, "Prev", controller.ShowPrewPage);
        MakeButton(table, "Close", Manager.HideCurrentMiniGame);
        return table;
    }

    GameObject DoubleUpGame()
    {
        GameObject game = Child(Prefabs, "DoubleUp");
        MiniGame2xMultipleScript script = game.AddComponent<MiniGame2xMultipleScript>();
        script.SpawnDilerCardPoint = Child(game, "DealerCardPoint");
        script.SpawnDilerCardPoint.transform.localPosition = new Vector3(-300, 100, 0);
        script.SpawnCardsPoint = Child(game, "CardsPoint");
        script.SpawnCardsPoint.transform.localPosition = new Vector3(-100, 100, 0);
        script.SpawnHistoryCardsPoint = Child(game, "HistoryCardsPoint");
        script.SpawnHistoryCardsPoint.transform.localPosition = new Vector3(300, -150, 0);
        script.RoundNumText = MakeText(game, "Round");
        script.CollectButton = MakeButton(game, "Collect", script.CollectButtonPressed);
        script.MoveCardSound = Clip("MoveCardSound");
        script.PartyWinSound = Clip("PartyWinSound");
        script.PartyLoseSound = Clip("PartyLoseSound");
        script.CardOpenSound = Clip("CardOpenSound");
        script.CardsPrefab = new List<GameObject>();
        // The 52 cards are added rank by rank, so card number rank × 4 + suit has Weight equal to
        // rank ("2" lowest at 0, "A" highest at 12) and SubWeight equal to suit, the suit's letter
        // taken from "CDHS"; rank 8 with suit 2 is named "10H".
        string[] ranks = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };
        for (int rank = 0; rank < ranks.Length; rank++)
            for (int suit = 0; suit < 4; suit++)
            {
                GameObject card = Sprite(Prefabs, ranks[rank] + "CDHS"[suit]);
                CardScript cardScript = card.AddComponent<CardScript>();
                cardScript.Weight = rank;
                cardScript.SubWeight = suit;
                cardScript.Shirt = Sprite(card, "Shirt");
                // The back starts hidden, so a card shows its face; Program prints "??" only while
                // Shirt is active.
                cardScript.Shirt.SetActive(false);
                script.CardsPrefab.Add(card);
            }
        return game;
    }

    /// <summary>
    /// Six ships share one BonusGameScript through BonusScript. With five prizes and three shots,
    /// RunBonusGame gives each ship a random prize index from 0 to 4, so a finished round adds up
    /// three of 10, 20, 50, 100 and 200, between 30 and 600.
    /// </summary>
    GameObject BonusGame()
    {
        GameObject game = Child(Prefabs, "BonusGame");
        BonusGameScript script = game.AddComponent<BonusGameScript>();
        script.Prizes = new[] { 10, 20, 50, 100, 200 };
        script.QtyShots = 3;
        script.Ships = new List<ShipScript>();
        for (int i = 0; i < 6; i++)
        {
            ShipScript ship = Sprite(game, "Ship " + (i + 1)).AddComponent<ShipScript>();
            ship.BonusScript = script;
            script.Ships.Add(ship);
        }
        return game;
    }

    /// <summary>
    /// Every object in the scene is made through this method, so the scene forms one tree under
    /// each root and Engine.Reset can destroy it root by root.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>
    /// The empty SpriteRenderer is all that stands for the art; the name is what Program prints for
    /// the object.
    /// </summary>
    static GameObject Sprite(GameObject parent, string name)
    {
        GameObject sprite = Child(parent, name);
        sprite.AddComponent<SpriteRenderer>();
        return sprite;
    }

    static Text MakeText(GameObject parent, string name)
    {
        return Child(parent, name).AddComponent<Text>();
    }

    /// <summary>
    /// A null onClick leaves the button with no listener, so Engine.Click still accepts a click on
    /// it but nothing runs.
    /// </summary>
    static Button MakeButton(GameObject parent, string name, UnityAction onClick)
    {
        Button button = Child(parent, name).AddComponent<Button>();
        if (onClick != null)
            button.onClick.AddListener(onClick);
        return button;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip(name, 1);
    }
}
