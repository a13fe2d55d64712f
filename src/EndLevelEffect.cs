/*
 * Runs an end-of-level sequence once triggerObject is gone or triggered is set. It spawns WindFX
 * once and then moves this object along z each frame. In the normal mode the object slides toward
 * negative z. Past a threshold, it records the finished level in PersistantLevelData, except for
 * menu and splash scenes, sends a GameAnalytics completion event and loads the next scene. In the
 * finaleInversed mode the object moves toward positive z and carries the player as a child. It
 * shows a black sprite, then marks the game completed and loads nextLevelName.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndLevelEffect : MonoBehaviour
{
	public GameObject triggerObject;
	public bool triggered;
	public string nextLevelName;
	
	public GameObject WindFX;
	public float duration = 10.0f;
	public float distance = -500f;
    public GameObject player;
    public GameObject portaleffect;
    public GameObject Black;
    public bool finaleInversed;
	GameObject lvldat;
	public bool devlvl;
	/// <summary>
	/// Ensures that WindFX is spawned and the start time is taken only on the first triggered
	/// frame.
	/// </summary>
	bool active = false;
	float startTime;
	void Awake(){

	}
    // Use this for initialization
    void Start()
    {
		if (finaleInversed) {
			portaleffect.SetActive (false);
		}
    }

	// Update is called once per frame
	void Update () {
        // A destroyed Unity object compares equal to null, so destroying triggerObject starts the
        // sequence and keeps it running.
        if (triggerObject == null)
        {
            triggered = true;
        }
		if (triggered) {
			if (!active) {
				Instantiate (WindFX, transform.position, transform.rotation);
				startTime = Time.time;
				active = true;
			}
			if (!finaleInversed) {
				// timer stuff
				float t = (Time.time - startTime) / duration; // fraction over time
				Vector3 temp = gameObject.GetComponent<Transform> ().position;
				if (t < 1) {
					// The offset is added to the current position on every frame, so the motion
					// builds up. With duration 10, at t = 0.5 each frame pushes z back a further
					// 2.5 units.
					gameObject.GetComponent<Transform> ().position = new Vector3 (temp.x, temp.y, temp.z - t * 5);
				}
				// Once t reaches 1 the object stops moving, but t keeps growing in this test, so
				// the threshold is still crossed later.
				if (temp.z - t * 5 < distance) {
					if (SceneManager.GetActiveScene().name != "audio_splash" && SceneManager.GetActiveScene().name != "levelSelect" &&
					    SceneManager.GetActiveScene().name != "mainmenu" && SceneManager.GetActiveScene().name != "intermission_title"
					    && SceneManager.GetActiveScene().name != "logo_splash" && SceneManager.GetActiveScene().name != "tlogo_splash") {
						lvldat = GameObject.Find ("LVLDAT");
						if (lvldat != null) {
							lvldat.GetComponent<PersistantLevelData> ().previouslevel = SceneManager.GetActiveScene ().name;
						}
					}
					GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Complete, SceneManager.GetActiveScene ().name);
					// After the game has been completed, finishing a regular level returns to
					// levelSelect instead of nextLevelName. Menu and splash scenes still go to
					// nextLevelName.
					if (GameObject.Find ("LVLDAT") != null && GameObject.Find ("LVLDAT").GetComponent<PersistantLevelData> ().GetGameCompleted ()) {
						if (SceneManager.GetActiveScene ().name != "audio_splash" && SceneManager.GetActiveScene().name != "levelSelect" &&
						    SceneManager.GetActiveScene().name != "mainmenu" && SceneManager.GetActiveScene().name != "intermission_title"
						    && SceneManager.GetActiveScene().name != "logo_splash" && SceneManager.GetActiveScene().name != "tlogo_splash") {
							SceneManager.LoadScene ("levelSelect");
						} else {
							SceneManager.LoadScene (nextLevelName);
						}
					} else {
						SceneManager.LoadScene (nextLevelName);
					}
				}
			} else {
				float tt = (Time.time - startTime) / duration; // fraction over time
				Vector3 temptemp = gameObject.GetComponent<Transform> ().position;
				if (tt < 1) {
					gameObject.GetComponent<Transform> ().position = new Vector3 (temptemp.x, temptemp.y, temptemp.z + tt * 5);
				}
				if (temptemp.z - tt * 5 < -17.71f) {
					triggered = false;
				}
                if (player != null)
                {
                    player.transform.SetParent(gameObject.transform);
                    player.transform.localPosition = new Vector3(GameObject.Find("Player").transform.localPosition.x, 
                                                                GameObject.Find("Player").transform.localPosition.y,
                                                                17f);
                    portaleffect.SetActive(true);
                }
                // With duration 10, the black sprite appears 15 s after the trigger and the scene
                // loads after 17 s.
                if (tt > 1.5)
                {
                    Black.GetComponent<SpriteRenderer>().enabled = true;
                }
                if (tt > 1.7)
                {
					GameAnalyticsSDK.GameAnalytics.NewProgressionEvent (GameAnalyticsSDK.GAProgressionStatus.Complete, SceneManager.GetActiveScene ().name);
					lvldat = GameObject.Find ("LVLDAT");
					if (lvldat != null) {
						lvldat.GetComponent<PersistantLevelData> ().SetGameCompleted ();
					}
					SceneManager.LoadScene (nextLevelName);
				}
			}
		}
	}
}
