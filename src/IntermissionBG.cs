using UnityEngine;

/// <summary>
/// Destroys its own object duration seconds after Run, which ends the intermission.
/// </summary>
public class IntermissionBG : MonoBehaviour {
	public float duration = 5f;
	bool running;
	float startTime;

	public void Run () {
		startTime = Time.time;
		running = true;
	}

	// Update is called once per frame
	void Update () {
		if (running && Time.time - startTime >= duration) {
			Destroy (gameObject);
		}
	}
}
