using UnityEngine;

public class MultiplayerController : MonoBehaviour
{
    public static MultiplayerController instance;

    /// <summary>
    /// True while a multiplayer session runs; whoever starts the session sets it.
    /// </summary>
    public bool IsMultiplayer { get; set; }

    private void Awake()
    {
        instance = this;
    }
}
