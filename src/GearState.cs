using UnityEngine;

/// <summary>
/// Reads the rotation from a SwarmGear on the same object.
/// </summary>
public class GearState : MonoBehaviour {

	public Rotation correct_dir;
	public bool completed;
	Rotation curr_dir;
	public bool isCompleted(){
		return completed;
	}


	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		curr_dir = gameObject.GetComponent<SwarmGear> ().GetCurrentRotation ();
		// completed latches: once the rotation matches, it stays true even if the spin changes
		// again.
		if (curr_dir == correct_dir) {
			completed = true;
		}
	}
}
