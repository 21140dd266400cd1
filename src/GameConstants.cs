using UnityEngine;

/// <summary>
/// Holds level state shared by every scene; the static fields keep their values across scene loads.
/// </summary>
public class GameConstants : MonoBehaviour {

	public static int LevelCounter = 1;
	public static string PLAYER_PREF_LEVELS_UNLOCKED = " ";

	public static bool isLevelCompleted;
	public static bool isLevelFailed;
	public static bool isLevelPaused;

	// Use this for initialization
	void Start () {

		// Statics survive scene loads, so each scene holding this clears the flags and unfreezes
		// time on start.
		isLevelCompleted = false;
		isLevelFailed = false;
		isLevelPaused = false;
		Time.timeScale = 1;
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
