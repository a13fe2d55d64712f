/*
 * On start, records the active scene as the last played level in PlayerPrefs and on LVLDAT's
 * PersistantLevelData, unless it is one of the listed menu or splash scenes. In mainmenu it
 * instead sets previouslevel to "mainmenu", which titleChanger reads. It then sends a
 * GameAnalytics progression Start event named after the scene. While triggered, Update slides this
 * object along negative z until it passes cameraHeight.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartLevelEffect : MonoBehaviour {

	public bool triggered=true;
	public bool finaleInversed;
	public float duration = 10;
	public float cameraHeight=-17.71f;
    
    public GameObject portaleffect;

	private bool active =false;
	private float startTime;

	// Use this for initialization
	void Start () {
		if (SceneManager.GetActiveScene ().name != "audio_splash") {
			if (SceneManager.GetActiveScene ().name != "mainmenu") {
				if (SceneManager.GetActiveScene().name != "levelSelect")
				{
					if (SceneManager.GetActiveScene().name != "intermission_title")
					{
						if (SceneManager.GetActiveScene().name != "logo_splash")
						{
							if (SceneManager.GetActiveScene().name != "tlogo_splash")
							{
								// Save writes the preference to storage immediately, so it
								// survives if the game quits before a later save.
								PlayerPrefs.SetString("lastPlayedLevel", SceneManager.GetActiveScene().name);
								PlayerPrefs.Save();
								GameObject lvl = GameObject.Find("LVLDAT");
								if (lvl != null)
								{
									lvl.GetComponent<PersistantLevelData>().lastPlayedLevel = SceneManager.GetActiveScene().name;
								}
							}
						}
					}
                }
			}
		}
		if(SceneManager.GetActiveScene().name == "mainmenu"){
			GameObject lvl = GameObject.Find("LVLDAT");
			// No null check here, so mainmenu needs a LVLDAT object.
			lvl.GetComponent<PersistantLevelData>().previouslevel = "mainmenu";
		}
        if (finaleInversed)
        {
			portaleffect.SetActive(false);
        }
		GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start,SceneManager.GetActiveScene().name);
	}

	// Update is called once per frame
	void Update () {
		if (triggered) {
			if (!active) {
				// The first triggered frame fixes the start time that end is measured from.
				startTime = Time.time;
				active = true;
			}	
			float currTime = Time.time - startTime;
			float end = currTime / duration;
			Vector3 possy = gameObject.GetComponent<Transform> ().position;
			if (end < 1) {
				// The offset is taken from the current position each frame, so movement adds up
				// and speeds up; with duration 10, two seconds in, end is 0.2 and z drops 1 unit
				// that frame.
				gameObject.GetComponent<Transform> ().position = new Vector3 (possy.x, possy.y, possy.z-end*5);
			}
			// Stops once the projected z passes below cameraHeight; after end reaches 1 the
			// position stops changing.
			if (possy.z - end * 5 < cameraHeight) {
				triggered = false;
			}
		}
	}
}
