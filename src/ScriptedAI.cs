using UnityEngine;

/// <summary>
/// The computer's flyer: a simulated key steers its AIMovement instead of the player's.
/// </summary>
public class ScriptedAI : MonoBehaviour {
	public enum Keypress_State {
		Default,
		Clockwise,
		Anti_Clockwise
	}

	public Keypress_State simulatedkeystate = Keypress_State.Default;
	AIMovement movement;

	// Use this for initialization
	void Start () {
		movement = GetComponent<AIMovement> ();
	}

	// Update is called once per frame
	void Update () {
		// Default leaves the spin as it is.
		if (simulatedkeystate == Keypress_State.Clockwise) {
			movement.RotDir = Rotation.Clockwise;
		} else if (simulatedkeystate == Keypress_State.Anti_Clockwise) {
			movement.RotDir = Rotation.Anti_Clockwise;
		}
	}
}
