// Does the engine's part on the stand-in: builds the scenes in code from the game's classes,
// steps frames, plays the physics' and the player's part, and prints what the game did.
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// On an active object AddComponent runs Awake at once, so fields set after that call are seen only
/// from Start, at the next Host.Step, on. Objects made with Prefab stay inactive, and their
/// components stay asleep until Instantiate copies them.
/// </summary>
public static class Example
{
	/// <summary>
	/// One frame at 60 frames per second; every loop here moves the clock by this much for each
	/// Host.Step.
	/// </summary>
	public const float Frame = 1f / 60f;

	public static void Run(float seconds)
	{
		// Steps about seconds * 60 frames: Run(0.5f) steps about 30. Adding Frame to a float can
		// gain or lose one step at the end.
		for (float t = 0f; t < seconds; t += Frame)
			Host.Step(Frame);
	}

	// Steps until done, at most seconds long.
	public static void RunUntil(System.Func<bool> done, float seconds)
	{
		// done is checked before each step, so a condition that already holds steps no frame. The
		// time limit ends the loop quietly if done never holds.
		for (float t = 0f; t < seconds && !done(); t += Frame)
			Host.Step(Frame);
	}

	// A prefab: an inactive object.
	public static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		// While inactive, later components get no Awake and Host.Step runs none of them.
		// Instantiate gives each copy fresh, awake components with the same public field values.
		prefab.SetActive(false);
		return prefab;
	}

	public static PersistantLevelData LevelData()
	{
		// The object is active, so Awake runs here. It marks the object to be kept through scene
		// loads and reads its saved values from PlayerPrefs, which Host.Reset has emptied.
		return new GameObject("LVLDAT").AddComponent<PersistantLevelData>();
	}

	// A Checker_AudioConductor with a conductor prefab holding three blank clips.
	public static Checker_AudioConductor Checker(int track)
	{
		GameObject conductor = Prefab("AudioConductor");
		conductor.AddComponent<AudioSource>();
		conductor.AddComponent<AudioConductor>().AudioClip = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		Checker_AudioConductor checker = new GameObject("Checker").AddComponent<Checker_AudioConductor>();
		// The checker woke inside AddComponent, before these two fields were set.
		checker.AudioConductorPrefab = conductor;
		checker.TrackToPlay = track;
		return checker;
	}

	public static AudioConductor Mozart()
	{
		// Find skips inactive objects. When no active object named Mozart exists, Find returns
		// null and GetComponent throws NullReferenceException.
		return GameObject.Find("Mozart").GetComponent<AudioConductor>();
	}

	public static EndLevelEffect Camera(GameObject triggerObject, string nextLevelName)
	{
		EndLevelEffect end = new GameObject("Main Camera").AddComponent<EndLevelEffect>();
		end.triggerObject = triggerObject;
		end.nextLevelName = nextLevelName;
		end.WindFX = Prefab("WindFX");
		return end;
	}

	// The prefab of a swarm's planes.
	public static GameObject Plane()
	{
		GameObject plane = Prefab("plane");
		// Copies made from this prefab by Instantiate get new AIMovement and SpriteRenderer
		// components with the same public field values.
		plane.AddComponent<AIMovement>();
		plane.AddComponent<SpriteRenderer>();
		return plane;
	}

	// A gear whose swarm spins one way and that is completed by the other.
	public static GameObject Gear(Vector3 position, Rotation spin)
	{
		GameObject gear = new GameObject("gear");
		gear.transform.position = position;
		SwarmGear swarm = gear.AddComponent<SwarmGear>();
		swarm.clones = Plane();
		swarm.curr_rotation = spin;
		// The finishing spin is the other one: a Clockwise swarm gives correct_dir Anti_Clockwise,
		// and the reverse.
		gear.AddComponent<GearState>().correct_dir = spin == Rotation.Clockwise ? Rotation.Anti_Clockwise : Rotation.Clockwise;
		gear.AddComponent<LineRenderer>();
		PulseContinuous ring = gear.AddComponent<PulseContinuous>();
		ring.segments = 32;
		ring.radius = 3f;
		GameObject feedback = new GameObject("feedback");
		// SetParent keeps the world position, so feedback stays at the origin. For the gear at x
		// -5, its localPosition becomes (5, 0, 0).
		feedback.transform.SetParent(gear.transform);
		feedback.AddComponent<SwarmFeedback>();
		return gear;
	}

	public static Collider2D Player()
	{
		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<PlayerMovement>();
		player.AddComponent<AudioSource>();
		// The returned collider is the argument Encircle passes to the trigger messages; its
		// object carries the Player tag.
		return player.AddComponent<Collider2D>();
	}

	// The player enters a swarm's trigger and stays there for seconds.
	public static void Encircle(GameObject swarm, Collider2D player, float seconds)
	{
		// Only behaviours on the swarm object itself receive these messages, and a behaviour with
		// no matching method is skipped. Enter comes before any step, then Stay follows each
		// frame's step.
		swarm.SendMessage("OnTriggerEnter2D", player);
		for (float t = 0f; t < seconds; t += Frame)
		{
			Host.Step(Frame);
			swarm.SendMessage("OnTriggerStay2D", player);
		}
	}

	public static GearCheck Learning()
	{
		LevelData();
		Checker(0);
		GameObject reward = new GameObject("reward");
		// The camera's end effect gets reward as its trigger object and intermission_title as its
		// next level. Main destroys reward, then waits for the scene to change.
		Camera(reward, "intermission_title").gameObject.AddComponent<StartLevelEffect>();
		GearCheck check = new GameObject("GearCheck").AddComponent<GearCheck>();
		// Two gears with opposite spins at x -5 and x 5, each with its own plane prefab.
		check.gearObjectArray = new[] { Gear(new Vector3(-5f, 0f, 0f), Rotation.Clockwise), Gear(new Vector3(5f, 0f, 0f), Rotation.Anti_Clockwise) };
		check.reward = new[] { reward };
		return check;
	}

	public static titleChanger Intermission()
	{
		GameObject title = new GameObject("title");
		title.AddComponent<SpriteRenderer>();
		titleChanger changer = title.AddComponent<titleChanger>();
		changer.levelOrder = new[] { "learning", "hiddengoals", "manipulation" };
		changer.titleOrder = new[] { new Sprite(), new Sprite(), new Sprite() };
		GameObject bg = new GameObject("bg");
		bg.AddComponent<IntermissionBG>();
		// bg carries IntermissionBG, which destroys its object duration seconds after Run. The
		// camera's end effect watches bg and has an empty next level name.
		Camera(bg, "").gameObject.AddComponent<Intermission_AudioConductor>().LevelTrackList = new[] { 0, 1, 2 };
		return changer;
	}

	public static void Main()
	{
		Host.Reset("learning");
		GearCheck check = Learning();
		Collider2D player = Player();
		// This one step runs Start on every behaviour built so far, before the player enters any
		// trigger.
		Host.Step(Frame);
		foreach (GameObject gear in check.gearObjectArray)
		{
			// The extra 0.1 s, about six frames, keeps the stay going past encircletime.
			Encircle(gear, player, gear.GetComponent<SwarmGear>().encircletime + 0.1f);
			System.Console.WriteLine("gear at x " + gear.transform.position.x + ": spin " + gear.GetComponent<SwarmGear>().GetCurrentRotation()
				+ ", completed " + gear.GetComponent<GearState>().isCompleted());
		}
		GameObject reward = check.reward[0];
		RunUntil(() => reward.activeSelf, 10f);
		System.Console.WriteLine("puzzle completed " + check.puzzleCompleted + ", reward shown " + reward.activeSelf);
		// Destroy takes effect at the end of the next Host.Step, after that frame's updates,
		// coroutines and invokes.
		Object.Destroy(reward);
		// The scene name changes only at the end of a step that follows LoadScene; 20 s is the
		// cap.
		RunUntil(() => SceneManager.GetActiveScene().name != "learning", 20f);
		// Mozart() is called after the load, so the conductor's object must have been kept through
		// it.
		System.Console.WriteLine("track playing " + Mozart().CurrentlyPlaying() + ", scene loaded " + SceneManager.GetActiveScene().name);

		titleChanger title = Intermission();
		RunUntil(() => SceneManager.GetActiveScene().name != "intermission_title", 30f);
		System.Console.WriteLine("level chosen " + title.nextLevelName + ", track playing " + Mozart().CurrentlyPlaying()
			+ ", scene loaded " + SceneManager.GetActiveScene().name);
	}
}
