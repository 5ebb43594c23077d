using UnityEngine;

/// <summary>
/// A winning symbol of the spin with the sprite and the animation to show over it.
/// </summary>
public class CachWinSymbols {

    public GameObject Parent;
    public GameObject SpriteSymbolPrefab;
    public GameObject AnimationPrefab;
}
