// Stand-in for the Unity engine's components, assets, input and settings (UnityEngine): they keep
// the state that src/ sets and reads; nothing is drawn or heard.
using System.Collections.Generic;

namespace UnityEngine
{
	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class SpaceAttribute : System.Attribute
	{
		public SpaceAttribute(float height) { }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Collider2D : Behaviour { }

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		Vector3[] positions = new Vector3[0];
		public bool useWorldSpace = true;
		public Color startColor = new Color(1f, 1f, 1f, 1f);
		public Color endColor = new Color(1f, 1f, 1f, 1f);

		public void SetVertexCount(int count)
		{
			System.Array.Resize(ref positions, count);
		}

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return positions[index];
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		// The stand-in's own: the clip PlayOneShot played last, for the host to read.
		public AudioClip lastOneShot { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastOneShot = clip;
		}
	}

	// Editor drawing: does nothing.
	public static class Gizmos
	{
		public static Color color;

		public static void DrawSphere(Vector3 center, float radius) { }
	}

	public enum KeyCode { Escape, F1, F2, F12 }

	// Keys are held through Host.HoldKey; Host.Reset lets them go.
	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return Host.keys.Contains(key.ToString());
		}

		public static bool GetKey(string name)
		{
			return Host.keys.Contains(name);
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Host.QuitRequested = true;
		}
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetString(string key, string value) { values[key] = value; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { return values.TryGetValue(key, out object v) ? (string)v : ""; }
		public static int GetInt(string key) { return values.TryGetValue(key, out object v) ? (int)v : 0; }
		public static void Save() { }
		public static void DeleteAll() { values.Clear(); }
	}
}
