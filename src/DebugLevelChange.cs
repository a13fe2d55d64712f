/*
 * Each frame, Escape quits the application. When an object named LVLDAT exists and its
 * PersistantLevelData reports dev mode, keys 1 to 0, F1 and F2 load fixed scenes, and F12 clears
 * all PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DebugLevelChange : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		// GetKey stays true for every frame a key is held, so a held key asks for the load again
		// on each frame until the scene changes.
		if (GameObject.Find ("LVLDAT") != null) {
			// LVLDAT is looked up twice, and the null check above keeps this GetComponent call
			// from running on a missing object.
			if (GameObject.Find ("LVLDAT").GetComponent<PersistantLevelData> ().GetDevMode ()) {
				if (Input.GetKey ("1")) {
					SceneManager.LoadScene ("learning");
				}
				if (Input.GetKey ("2")) {
					SceneManager.LoadScene ("hiddengoals");
				}
				if (Input.GetKey ("3")) {
					SceneManager.LoadScene ("manipulation");
				}
				if (Input.GetKey ("4")) {
					SceneManager.LoadScene ("turbulant");
				}
				if (Input.GetKey ("5")) {
					SceneManager.LoadScene ("helplessness");
				}
				if (Input.GetKey ("6")) {
					SceneManager.LoadScene ("despair");
				}
				if (Input.GetKey ("7")) {
					SceneManager.LoadScene ("depression");
				}
				if (Input.GetKey ("8")) {
					SceneManager.LoadScene ("acceptance");
				}
				if (Input.GetKey ("9")) {
					SceneManager.LoadScene ("freedom");
				}
				if (Input.GetKey ("0")) {
					SceneManager.LoadScene ("credits");
				}
				if (Input.GetKey (KeyCode.F1)) {
					SceneManager.LoadScene ("testAngled");
				}
				if (Input.GetKey (KeyCode.F2)) {
					SceneManager.LoadScene ("levelSelect");
				}
				if (Input.GetKey (KeyCode.F12)) {
					PlayerPrefs.DeleteAll ();
				}
			}
		}
	}
}
