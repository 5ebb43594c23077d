using UnityEngine;

public class ShipScript : MonoBehaviour {

    public BonusGameScript BonusScript;
    public GameObject CannonPoint;
    public GameObject FirePoint;
    public GameObject MissingPoint;
    public GameObject ScoresPoint;

    /// <summary>
    /// Start resets this to false each time the ship is created.
    /// </summary>
    public bool    IsDestroig;
    public int     WinIndex;

    void Start()
    {
        IsDestroig = false;
    }

    /// <summary>
    /// A click shoots the ship; a ship is shot once.
    /// </summary>
    void OnMouseUp()
    {
        if (IsDestroig)
            return;
        IsDestroig = true;
        BonusScript.ShipDestroyed(this);
    }
}
