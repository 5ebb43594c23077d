using UnityEngine;

/// <summary>
/// The object that lives on across scenes; the main menu reads IsBackFromGame.
/// </summary>
public class ManagerSingleton : MonoBehaviour {

    public static ManagerSingleton Instance;
    public bool IsBackFromGame;

    void Awake()
    {
        Instance = this;
    }
}
