using UnityEngine;

/// <summary>
/// On the player; RotDir is the spin the player flies.
/// </summary>
public class PlayerMovement : MonoBehaviour {
	public Rotation RotDir;
}
