// Stand-in for the slot engine (outside code that can't be had here), written from what
// SlotManagerScript calls: the reels land the symbols of their strips at random stops, the paylines
// and the scatters are paid from the pay table, and the wins are shown in a cycle. The symbol
// prefabs, strips, paylines and pay table are scene data.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum SlotState { ready, spinning }

public class SlotReel
{
    /// <summary>
    /// Symbol set indices, read from a random stop downwards.
    /// </summary>
    public List<int> strip = new List<int>();
    /// <summary>
    /// The symbols on the reel from top to bottom: rows 2 to 4 are the visible ones.
    /// </summary>
    public List<GameObject> symbols = new List<GameObject>();
}

public class SlotWinData
{
    public List<GameObject> symbols;
    public int paid;
    /// <summary>
    /// 0-based; -1 for a scatter win.
    /// </summary>
    public int lineNumber;
    public int setIndex;
}

public class SlotScatterHitData
{
    public int setIndex;
    public int hits;
}

public class SlotRefs
{
    public SlotCredits credits;
    public SlotLines lines = new SlotLines();
    public SlotWins wins = new SlotWins();
}

public class SlotCredits
{
    static readonly int[] BetSteps = { 1, 2, 3, 4, 5, 10, 15, 20, 25, 30, 50, 100 };
    public int betPerLine = 1;
    public int betPerLineIndex;
    public int linesPlayed = 1;
    readonly Slot slot;

    public SlotCredits(Slot slot)
    {
        this.slot = slot;
    }

    public int totalBet()
    {
        return betPerLine * linesPlayed;
    }

    public void incLinesPlayed()
    {
        if (linesPlayed < slot.lines.Count)
            linesPlayed++;
    }

    public void decLinesPlayed()
    {
        if (linesPlayed > 1)
            linesPlayed--;
    }

    public void incBetPerLine()
    {
        SetStep(Step() + 1);
    }

    public void decBetPerLine()
    {
        SetStep(Step() - 1);
    }

    /// <summary>
    /// The step is found from betPerLine itself, so a bet set without its index steps on from its
    /// own value.
    /// </summary>
    int Step()
    {
        int i = BetSteps.Length - 1;
        while (i > 0 && BetSteps[i] > betPerLine)
            i--;
        return i;
    }

    void SetStep(int i)
    {
        betPerLineIndex = System.Math.Max(0, System.Math.Min(i, BetSteps.Length - 1));
        betPerLine = BetSteps[betPerLineIndex];
    }
}

public class SlotLines
{
    /// <summary>
    /// The payline shown, 0-based; -1 for none.
    /// </summary>
    public int shownLine = -1;

    public void hideLines()
    {
        shownLine = -1;
    }

    public void displayOneLine(int lineNumber)
    {
        shownLine = lineNumber;
    }
}

public class SlotWins
{
    /// <summary>
    /// How long a win stays on screen before the next one, in seconds.
    /// </summary>
    public float showWinTime = 1.5f;
    public bool paused;

    public void pauseWins()
    {
        paused = true;
    }

    public void resumeWins()
    {
        paused = false;
    }
}

public class Slot : MonoBehaviour
{
    public static event System.Action<int> OnReelLand;
    public static event System.Action<SlotScatterHitData> OnScatterSymbolHit;
    public static event System.Action<SlotWinData> OnLineWinComputed;
    public static event System.Action<int, int> OnSpinDone;
    public static event System.Action OnSpinDoneNoWins;
    public static event System.Action<SlotWinData, bool> OnLineWinDisplayed;
    public static event System.Action<int> OnWinDisplayedCycle;
    public static event System.Action<GameObject> OnCreateSymbol;

    public List<SlotReel> reels = new List<SlotReel>();
    /// <summary>
    /// The paylines: each names the visible row (0 top to 2 bottom) on each reel.
    /// </summary>
    public List<int[]> lines = new List<int[]>();
    /// <summary>
    /// By set index.
    /// </summary>
    public List<GameObject> symbolPrefabs = new List<GameObject>();
    /// <summary>
    /// By set index: what 1 to 5 of the set pay, times the bet per line on a line, times the total
    /// bet for scatters.
    /// </summary>
    public List<int[]> payTable = new List<int[]>();
    /// <summary>
    /// The first reel lands this long after the spin starts, each next one reelDelay later.
    /// </summary>
    public float spinTime = 1f;
    public float reelDelay = 0.25f;
    public SlotState state;
    public SlotRefs refs;
    int spins;
    bool stopNow;

    void Awake()
    {
        refs = new SlotRefs();
        refs.credits = new SlotCredits(this);
    }

    /// <summary>
    /// The reels show symbols from the start.
    /// </summary>
    void Start()
    {
        for (int reel = 0; reel < reels.Count; reel++)
            LandReel(reel);
    }

    /// <summary>
    /// spin(true) starts a spin; spin(false) lands the turning reels at once.
    /// </summary>
    public void spin(bool start)
    {
        if (!start)
        {
            stopNow = true;
            return;
        }
        spins++;
        stopNow = false;
        state = SlotState.spinning;
        foreach (SlotReel reel in reels)
        {
            foreach (GameObject symbol in reel.symbols)
                Destroy(symbol);
            reel.symbols.Clear();
        }
        StartCoroutine(Run(spins));
    }

    IEnumerator Run(int spin)
    {
        for (int reel = 0; reel < reels.Count; reel++)
        {
            float wait = reel == 0 ? spinTime : reelDelay;
            for (float waited = 0; waited < wait && !stopNow; waited += Engine.FrameTime)
                yield return null;
            if (spin != spins)
                yield break;
            LandReel(reel);
            if (OnReelLand != null)
                OnReelLand(reel + 1);
            foreach (KeyValuePair<int, List<GameObject>> scatter in Scatters(reel + 1))
                if (OnScatterSymbolHit != null)
                    OnScatterSymbolHit(new SlotScatterHitData { setIndex = scatter.Key, hits = scatter.Value.Count });
        }
        state = SlotState.ready;

        List<SlotWinData> wins = ComputeWins();
        int total = 0;
        foreach (SlotWinData win in wins)
        {
            total += win.paid;
            if (OnLineWinComputed != null)
                OnLineWinComputed(win);
        }
        if (OnSpinDone != null)
            OnSpinDone(total, wins.Count);
        if (wins.Count == 0)
        {
            if (OnSpinDoneNoWins != null)
                OnSpinDoneNoWins();
            yield break;
        }

        // The wins are shown one after another, over and over, until paused or the next spin.
        for (bool firstLoop = true; ; firstLoop = false)
        {
            foreach (SlotWinData win in wins)
            {
                while (refs.wins.paused && spin == spins)
                    yield return null;
                if (spin != spins)
                    yield break;
                if (OnLineWinDisplayed != null)
                    OnLineWinDisplayed(win, firstLoop);
                yield return new WaitForSeconds(refs.wins.showWinTime);
            }
            if (spin != spins)
                yield break;
            if (OnWinDisplayedCycle != null)
                OnWinDisplayedCycle(wins.Count);
        }
    }

    void LandReel(int reelIndex)
    {
        SlotReel reel = reels[reelIndex];
        int stop = Random.Range(0, reel.strip.Count);
        for (int row = 0; row < 6; row++)
        {
            GameObject symbol = Instantiate(symbolPrefabs[reel.strip[(stop + row) % reel.strip.Count]], new Vector3(reelIndex, 2 - row, 0), Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;
            symbol.transform.SetParent(transform);
            reel.symbols.Add(symbol);
            if (OnCreateSymbol != null)
                OnCreateSymbol(symbol);
        }
    }

    /// <summary>
    /// Each line is read from the left: the first symbol that is not wild names the set, and a
    /// wild stands in for it; a scatter ends the run. Then the scatters anywhere in the window.
    /// </summary>
    List<SlotWinData> ComputeWins()
    {
        List<SlotWinData> wins = new List<SlotWinData>();
        for (int line = 0; line < refs.credits.linesPlayed; line++)
        {
            List<GameObject> run = new List<GameObject>();
            int set = -1;
            for (int reel = 0; reel < reels.Count; reel++)
            {
                GameObject symbol = reels[reel].symbols[2 + lines[line][reel]];
                SlotSymbol s = symbol.GetComponent<SlotSymbol>();
                if (s.IsScatterSymbol || (!s.IsWildSymbol && set != -1 && s.setIndex != set))
                    break;
                if (!s.IsWildSymbol)
                    set = s.setIndex;
                run.Add(symbol);
            }
            if (set == -1 && run.Count > 0)
                set = run[0].GetComponent<SlotSymbol>().setIndex;
            Pay(wins, run, set, refs.credits.betPerLine, line);
        }
        foreach (KeyValuePair<int, List<GameObject>> scatter in Scatters(reels.Count))
            Pay(wins, scatter.Value, scatter.Key, refs.credits.totalBet(), -1);
        return wins;
    }

    void Pay(List<SlotWinData> wins, List<GameObject> symbols, int set, int bet, int lineNumber)
    {
        if (symbols.Count == 0)
            return;
        int paid = payTable[set][System.Math.Min(symbols.Count, 5) - 1] * bet;
        if (paid > 0)
            wins.Add(new SlotWinData { symbols = symbols, paid = paid, lineNumber = lineNumber, setIndex = set });
    }

    /// <summary>
    /// The scatter symbols in the visible rows of the first reels, by set index.
    /// </summary>
    Dictionary<int, List<GameObject>> Scatters(int reelCount)
    {
        Dictionary<int, List<GameObject>> found = new Dictionary<int, List<GameObject>>();
        for (int reel = 0; reel < reelCount; reel++)
            for (int row = 2; row < 5; row++)
            {
                GameObject symbol = reels[reel].symbols[row];
                SlotSymbol s = symbol.GetComponent<SlotSymbol>();
                if (!s.IsScatterSymbol)
                    continue;
                if (!found.ContainsKey(s.setIndex))
                    found[s.setIndex] = new List<GameObject>();
                found[s.setIndex].Add(symbol);
            }
        return found;
    }
}
