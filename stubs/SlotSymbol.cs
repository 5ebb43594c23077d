// Stand-in for the slot engine's symbol (outside code that can't be had here): the script on each
// symbol prefab, with its set index and the fields that SlotManagerScript reads.
using UnityEngine;

public class SlotSymbol : MonoBehaviour
{
    public int setIndex;
    public bool IsWildSymbol;
    public bool IsScatterSymbol;
    /// <summary>
    /// From this many symbols in a win on, the long animation is shown.
    /// </summary>
    public int MinSymbolForLongAnim;
    public GameObject SpriteSymbolPrefab;
    public GameObject AnimSymbolPrefab;
    public GameObject AnimLongSymbolPrefab;
    public AudioClip SoundWin1;
    public AudioClip SoundWin2;
    public AudioClip SoundWin3;
    public AudioClip SoundWin4;
    public AudioClip SoundWin5;
    /// <summary>
    /// The back frame that SlotManagerScript made for the symbol's win.
    /// </summary>
    public GameObject BackFrame;
}
