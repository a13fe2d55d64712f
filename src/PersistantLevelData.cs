using UnityEngine;

/// <summary>
/// Lives on LVLDAT and survives scene loads. The last played level and the completed flag are
/// also kept in PlayerPrefs, so they hold across runs.
/// </summary>
public class PersistantLevelData : MonoBehaviour {
	public string previouslevel;
	public string lastPlayedLevel;
	public bool devMode;
	bool gameCompleted;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad (gameObject);
		lastPlayedLevel = PlayerPrefs.GetString ("lastPlayedLevel");
		gameCompleted = PlayerPrefs.GetInt ("gameCompleted") == 1;
	}

	public bool GetDevMode () {
		return devMode;
	}

	public bool GetGameCompleted () {
		return gameCompleted;
	}

	public void SetGameCompleted () {
		gameCompleted = true;
		PlayerPrefs.SetInt ("gameCompleted", 1);
		PlayerPrefs.Save ();
	}
}
