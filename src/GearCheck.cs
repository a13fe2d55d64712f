/*
 * Hides the reward objects at start. Each frame it then counts the gears whose GearState reports
 * completed. When every gear counts, it waits windelay seconds, calls Dissipitate on each gear,
 * disables its PulseContinuous and shows the rewards. endeffect makes this happen once and skips
 * all later frames.
 */
using UnityEngine;

public class GearCheck : MonoBehaviour {
	public GameObject[] gearObjectArray;
	public bool puzzleCompleted;
	int collected;
	bool endeffect;
	public GameObject[] reward;
	public float windelay = 1f;
	float startTime;
	bool timerstarted;
	// Use this for initialization
	void Start () {
		foreach (GameObject m in reward) {
			m.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () {
		if (endeffect) {
			return;
		}
		int check = 0;
		// An empty array never sets puzzleCompleted here, so the public field must be set
		// elsewhere.
		if (gearObjectArray.Length > 0) {
			foreach (GameObject m in gearObjectArray) {
				if (m.GetComponent<GearState> ().isCompleted ()) {
					check += 1;
				}
			}
			if (check == gearObjectArray.Length) {
				puzzleCompleted = true;
			}
		}

		if (puzzleCompleted && !endeffect) {
			if (!timerstarted) {
				startTime = Time.time;
				timerstarted = true;
			}
			float t = (Time.time - startTime) / windelay;
			if (t >= 1) {
				foreach (GameObject m in gearObjectArray) {
					m.GetComponent<SwarmGear>().Dissipitate();
					m.GetComponent<PulseContinuous> ().enabled = false;
				}
				foreach (GameObject m in reward) {
					m.SetActive (true);
				}
				endeffect = true;
			}
		}
	}
}
