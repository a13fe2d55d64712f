using UnityEngine;

/// <summary>
/// active is set once trigger_obj has been destroyed.
/// </summary>
public class DisableUntilTrigger : MonoBehaviour {
	public GameObject trigger_obj;
	public bool active;

	// Update is called once per frame
	void Update () {
		if (trigger_obj == null) {
			active = true;
		}
	}
}
