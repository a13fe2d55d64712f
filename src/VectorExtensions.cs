/*
 * Converts between 2D and 3D vectors, dropping z or setting it to 0, and turns 2D vectors about
 * the origin.
 */
using UnityEngine;

public static class VectorExtensions {
	public static Vector2 ToVec2 (this Vector3 v) {
		return new Vector2 (v.x, v.y);
	}

	public static Vector3 ToVec3 (this Vector2 v) {
		return new Vector3 (v.x, v.y, 0f);
	}

	// Turns anticlockwise by degrees.
	public static Vector2 Rotate (this Vector2 v, float degrees) {
		float sin = Mathf.Sin (degrees * Mathf.Deg2Rad);
		float cos = Mathf.Cos (degrees * Mathf.Deg2Rad);
		// (1, 0) turned by 90 gives (0, 1), up to rounding.
		return new Vector2 (v.x * cos - v.y * sin, v.x * sin + v.y * cos);
	}
}
