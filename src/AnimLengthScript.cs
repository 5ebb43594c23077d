using UnityEngine;

public class AnimLengthScript : MonoBehaviour {

    /// <summary>
    /// How long the symbol's win animation runs, in seconds.
    /// </summary>
    public float AnimLength;
}
