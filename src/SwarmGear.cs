using UnityEngine;

/// <summary>
/// Gear with a swarm of cloned planes orbiting it. Staying in its trigger for encircletime seconds
/// flips the swarm to the opposite spin.
/// </summary>
public class SwarmGear : MonoBehaviour {
	[Header("Gear Stats")]
	// Values as set by designer
	public int Max_Number_Of_Planes=1;
	public float radius_size = 2f;
	public float bgGearSpeed = 100f;
	public float killtime = 4f;
	public float encircletime = 5f;
	public GameObject clones;
	public AudioClip sfx;
	// Values decided by gear states/effects/etc
	// Controlled indirectly
	public Rotation curr_rotation;

	// states to make sure that this only happens once
	private GameObject[] planes;
	private Vector2 Origin;
	private float spinStartTime;
	private bool populated = false;
	private bool destroystate;
	private bool dying;
	private bool playerHasLeft;

	private float GrowScale;
	private SwarmFeedback fbCenter;
	[Space(10)]
	[Header("Background Effects")]
	public Rotation bgSpinDirection;

	public float GetGrowScale() {
		return GrowScale;
	}

	public bool GetDestroyState() {
		return destroystate;
	}
	float startTime;
	float timerStartTime;
	bool timerstarted;
	bool played;
	bool captured;

	void SpinBG() {
		// The per-frame angle grows with elapsed time, so the spin speeds up and depends on frame
		// rate. With bgGearSpeed 100, after 50 s the gear turns 0.5 degrees per frame.
		float t = (Time.time - spinStartTime) / bgGearSpeed; // fraction over time

		if (bgSpinDirection == Rotation.Anti_Clockwise) {
			GetComponent<Transform> ().Rotate (0f, 0f, t);
		} else {
			GetComponent<Transform> ().Rotate (0f, 0f, -t);
		}
	} 

	public Rotation GetCurrentRotation() {
		return curr_rotation;
	}

	// Use this for initialization
	void Start () {
		fbCenter = gameObject.GetComponentInChildren<SwarmFeedback> ();
		Origin = new Vector2 (transform.position.x, transform.position.y);

		// we fill the array with gameobjects with the max specified
		planes = new GameObject[Max_Number_Of_Planes];

		spinStartTime = Time.time;		

	}

	/// <summary>
	/// Sends every plane flying forward and starts the destroy sequence that Update runs.
	/// </summary>
	public void Dissipitate() {
		for (int i = 0; i < Max_Number_Of_Planes; i++) {
			planes [i].GetComponent<AIMovement> ().SetAIState(AIMovement.AISTATE.FlyForward);
		}
		destroystate = true;
	}

	// We populate the array at the beginning with gameobjects
	void Populate() {
		if (!populated) {
			for (int i = 0; i < Max_Number_Of_Planes; i++) {
				// Each clone must have an AIMovement; its start point is jittered up to 0.9 units
				// on each axis.
				planes [i] = Instantiate (clones, Origin, Quaternion.identity);
				planes [i].GetComponent<Transform> ().position = new Vector3 (transform.position.x + Random.Range (-0.9f, 0.9f),
					transform.position.y + Random.Range (-0.9f, 0.9f), 0);
				planes [i].GetComponent<AIMovement> ().RandomAdjustOrigin ();
				planes [i].GetComponent<AIMovement> ().Radius = radius_size;
				planes [i].GetComponent<AIMovement>().RotDir = curr_rotation;
			}
			populated = true;
		}
	}

	void HideAllPlanes() {
		for (int i = 0; i < Max_Number_Of_Planes; i++) {
			planes [i].GetComponent<SpriteRenderer> ().enabled = false;
			planes [i].GetComponent<AIMovement> ().SetAIState(AIMovement.AISTATE.Halt);
		}

	}

	void KillAllPlanes() {
		for (int i = 0; i < Max_Number_Of_Planes; i++) {
			Destroy (planes [i]);
		}
	}


	/// <summary>
	/// timerStartTime is taken only on the first call of a phase. It is kept apart from startTime,
	/// which setTimer uses for the encircle timer.
	/// </summary>
	void TimerStart() {
		if (!timerstarted) {
			timerStartTime = Time.time;
		}
		timerstarted = true;
	}

	bool TimerCheck(float duration) {
		float t = (Time.time - timerStartTime) / duration; // fraction over time
		if (t >= 1) {
			return true;
		} else {
			return false;
		}
	}
	// Update is called once per frame
	void Update () {
		Populate ();
		SpinBG ();
		// First phase: after killtime the planes are hidden and halted. The second phase then
		// waits killtime*2 before destroying them; with killtime 4 that is 4 s and then 8 s more.
		if (destroystate) {
			if (!dying) {
				TimerStart ();
				if (TimerCheck (killtime)) {
					dying = true;
					HideAllPlanes ();
					// Clearing timerstarted lets the second phase take a fresh start time.
					timerstarted = false;
				}
			} else {
				TimerStart ();
				if (TimerCheck (killtime * 2)) {
					KillAllPlanes ();
					destroystate = false;
				}
			}
		}
	}

	void setTimer() {
		startTime = Time.time;
	}

	void OnTriggerStay2D(Collider2D coll) {
		if (coll.gameObject.tag == "Player") {
			//do magic on player!
			float t = GrowScale = (Time.time - startTime) / encircletime; // fraction over time
			// check if we are at 1 yet. if we are, rotation gets flip.
			if (!played) {
				if (t >= 0.5) {
					// Needs an object named "Player" with an AudioSource; pitch is randomized
					// between 0.5 and 1.
					GameObject.Find ("Player").GetComponent<AudioSource> ().pitch = Random.Range (0.5f, 1f);
					GameObject.Find ("Player").GetComponent<AudioSource> ().PlayOneShot(sfx, 0.5f);
					played = true;
				}
			}
			if (t >= 1) {
				if (!captured) {
					// Flips to the opposite of the current spin. captured stops a flip back each
					// frame until the player enters again.
					Rotation dir = (curr_rotation == Rotation.Anti_Clockwise) ? Rotation.Clockwise : Rotation.Anti_Clockwise;
					for (int i = 0; i < Max_Number_Of_Planes; i++) {
						planes [i].GetComponent<AIMovement> ().RotDir = dir;

						curr_rotation = dir;
						captured = true;

					}
				}
			}
		}
	}

	public void SetSpeedofParticles(float speed) {
		for (int i = 0; i < Max_Number_Of_Planes; i++) {
			planes [i].GetComponent<AIMovement> ().Speed = speed;
		}
	}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "Player") {
			if (!dying) {
				// Entering restarts the encircle timer and allows another flip; this is ignored
				// once the swarm is dying.
				SetSpeedofParticles (3f);
				setTimer ();
				captured = false;
				playerHasLeft = false;
			}
		}
	}

	/// <summary>
	/// Editor-only sphere showing radius_size around the gear.
	/// </summary>
	void OnDrawGizmos() {
		Gizmos.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		Gizmos.DrawSphere(new Vector3(transform.position.x, transform.position.y, 0), radius_size);
	}
}
