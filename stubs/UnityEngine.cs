// Stand-in for the Unity engine (UnityEngine), which can't be had here: the objects, components
// and frame loop that the scripts in src/ call, and Host, the stand-in's own surface for the
// host's part (reset, step a frame, hold keys). It draws, plays and simulates nothing.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events { }
namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in the engine, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		// Takes effect at the end of the frame.
		public static void Destroy(GameObject obj)
		{
			// In this stub only a GameObject can be destroyed; Unity's Destroy takes any Object, a
			// component too.
			Host.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(GameObject target)
		{
			target.keptOnLoad = true;
		}

		// An active copy: new instances of the original's components with its public fields,
		// awake at once.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, where copying an inactive original gives an inactive copy and children
			// and serialized private fields are copied too, this copy is always active, has no
			// children and gets only public fields.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component n = (Component)System.Activator.CreateInstance(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(n, f.GetValue(c));
				copy.Attach(n);
			}
			copy.AwakeAll();
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject o in Host.objects)
				if (o.name == name && o.activeInHierarchy)
					return o;
			return null;
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		internal void AwakeAll()
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour b && !b.awoken)
				{
					b.awoken = true;
					b.Call("Awake");
				}
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Attach(c);
			if (activeInHierarchy)
				AwakeAll();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T GetComponentInParent<T>() where T : Component
		{
			T found = GetComponent<T>();
			if (found == null && transform.parent != null)
				return transform.parent.gameObject.GetComponentInParent<T>();
			return found;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			// This stub searches inactive children too; Unity's default call returns only
			// components on active objects.
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.children.Count; i++)
				found = transform.children[i].gameObject.GetComponentInChildren<T>();
			return found;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (activeInHierarchy)
				AwakeAll();
		}

		// Calls the method of that name on each behaviour of the object, as the engine's physics
		// does with OnTriggerEnter2D and the like.
		public void SendMessage(string methodName, object value)
		{
			// A method name that no behaviour has is skipped in silence here; Unity's SendMessage,
			// whose default option requires a receiver, logs an error then.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b)
					b.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public sealed class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		// The parent's rotation and scale are not applied.
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.AngleAxis(yAngle, new Vector3(0f, 1f, 0f))
				* Quaternion.AngleAxis(xAngle, new Vector3(1f, 0f, 0f)) * Quaternion.AngleAxis(zAngle, Vector3.forward);
		}

		public void SetParent(Transform newParent)
		{
			Vector3 world = position;
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (parent != null)
				parent.children.Add(this);
			position = world;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		// Runs to the first yield at once.
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Advance(new Host.Routine { owner = this, body = routine });
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.repeats.Add(new Host.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}

		internal void Call(string method, params object[] args)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, System.Array.ConvertAll(args, a => a.GetType()), null);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class WaitForSecondsRealtime
	{
		public float waitTime;

		public WaitForSecondsRealtime(float time)
		{
			waitTime = time;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The stand-in's own surface for the host's part, not the engine's API.
	/// </summary>
	public static class Host
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeAt;
			public int frame;
		}

		internal class Repeat
		{
			public MonoBehaviour owner;
			public string method;
			public float next;
			public float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Repeat> repeats = new List<Repeat>();
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static string sceneName;
		internal static string sceneToLoad;
		static int frame;

		// Set by Application.Quit.
		public static bool QuitRequested { get; internal set; }

		// Forgets every object, routine, key and pref, and sets the clock to zero in that scene.
		public static void Reset(string scene)
		{
			objects.Clear();
			destroyQueue.Clear();
			routines.Clear();
			repeats.Clear();
			keys.Clear();
			PlayerPrefs.DeleteAll();
			sceneName = scene;
			sceneToLoad = null;
			frame = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			QuitRequested = false;
		}

		public static void HoldKey(string key)
		{
			keys.Add(key);
		}

		// One frame: the clock, Start, Update, coroutines, invokes, then destroys and a scene load.
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is MonoBehaviour b && b.awoken && o.activeInHierarchy)
						live.Add(b);
			foreach (MonoBehaviour b in live)
			{
				if (!b.started && b.enabled)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in live)
				if (b.started && b.enabled)
					b.Call("Update");
			foreach (Routine r in routines.ToArray())
			{
				// Here a routine ends only when its owner is destroyed; in Unity it also stops
				// when the owner's object is deactivated.
				if (r.owner == null)
					routines.Remove(r);
				else if (r.frame < frame && Time.time >= r.wakeAt)
					Advance(r);
			}
			repeats.RemoveAll(r => r.owner == null);
			foreach (Repeat r in repeats.ToArray())
			{
				for (; r.next <= Time.time; r.next += r.rate)
					r.owner.Call(r.method);
			}
			foreach (GameObject o in destroyQueue.ToArray())
				Remove(o);
			destroyQueue.Clear();
			if (sceneToLoad != null)
			{
				foreach (GameObject o in objects.ToArray())
				{
					Transform root = o.transform;
					while (root.parent != null)
						root = root.parent;
					if (!root.gameObject.keptOnLoad)
						Remove(o);
				}
				sceneName = sceneToLoad;
				sceneToLoad = null;
			}
		}

		internal static void Advance(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			// Only WaitForSecondsRealtime waits here, counted in Time.time rather than in real
			// time. Any other yielded value resumes at the next frame.
			WaitForSecondsRealtime wait = r.body.Current as WaitForSecondsRealtime;
			r.wakeAt = wait == null ? 0f : Time.time + wait.waitTime;
			r.frame = frame;
			if (!routines.Contains(r))
				routines.Add(r);
		}

		static void Remove(GameObject o)
		{
			o.destroyed = true;
			foreach (Component c in o.components)
				c.destroyed = true;
			objects.Remove(o);
			if (o.transform.parent != null)
				o.transform.parent.children.Remove(o.transform);
			foreach (Transform child in o.transform.children.ToArray())
				Remove(child.gameObject);
		}
	}
}
