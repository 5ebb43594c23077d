using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The bonus round: each ship hides one of the Prizes, and the player shoots QtyShots ships; the
/// prizes of the ships shot add up to TotalWinScores, which the slot then pays.
/// </summary>
public class BonusGameScript : MonoBehaviour {

    public List<ShipScript> Ships;
    public int[] Prizes;
    public int   QtyShots;
    public int   TotalWinScores;
    int CountShots;

    public void RunBonusGame()
    {
        TotalWinScores = 0;
        CountShots     = 0;
        foreach (ShipScript Ship in Ships)
            Ship.WinIndex = Random.Range(0, Prizes.Length);
    }

    public void ShipDestroyed(ShipScript Ship)
    {
        if (CountShots >= QtyShots)
            return;

        CountShots++;
        TotalWinScores += Prizes[Ship.WinIndex];

        if (CountShots >= QtyShots)
            GameObject.FindGameObjectWithTag("SlotManager").GetComponent<SlotManagerScript>().BonusGameCompleted();
    }
}
