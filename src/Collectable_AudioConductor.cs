using UnityEngine;

/// <summary>
/// Has no behaviour, so attaching it changes nothing.
/// </summary>
public class Collectable_AudioConductor : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
