using UnityEngine;

/// <summary>
/// The game's status, kept across scene loads.
/// </summary>
public class NoDestroy : MonoBehaviour {
    public bool LoadedGame;
    // Where the player stands when a saved game is loaded.
    public GameObject JohnPos;
    public static bool endDoor;

	void Awake () {
        DontDestroyOnLoad(gameObject);
	}
}
