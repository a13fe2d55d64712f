using UnityEngine;

/// <summary>
/// Fades this SpriteRenderer's alpha from maximumAlpha to minimumAlpha over durationToFade,
/// optionally after a wait or a trigger. When Delete_on_Fadeout is set it destroys the object at
/// the end.
/// </summary>
public class TimedFadeOut : MonoBehaviour {

	public enum trigger_type {
		none,
		object_destroyed
	}
	[Header("Fade Stats")]
	public float maximumAlpha = 1f;
	public float minimumAlpha = 0f;
	public float durationToFade = 5f;
	[Space(10)]

	[Header("Delays")]
	public bool delay;
	public float durationOfDelay;

	[Header("Triggers")]
	public trigger_type triggertype;
	public GameObject trigger_obj;
	SpriteRenderer sprite;
	bool has_trigger;

	// other
	bool activate;
	public bool completed;
	public bool Delete_on_Fadeout = true;
	float startTime;

	void init()
	{
		startTime = Time.time;
		activate = true;
	}
	// Use this for init
	void Start () {
		if (triggertype != trigger_type.none) {
			has_trigger = true;
		}
		sprite = gameObject.GetComponent<SpriteRenderer> ();

		if (!has_trigger) {
			init ();
		}

		if (delay) {
			startTime = Time.time;
		}
	}

	bool checkTrigger() {
		if (triggertype == trigger_type.object_destroyed) {
			if (trigger_obj == null) {
				return true;
			}
		}
		return false;
	}

	// Update is called once per frame
	void Update () {
		// With a trigger, nothing runs until trigger_obj is destroyed, and any wait counts from
		// that moment.
		if (has_trigger) {
			if (!activate) {
				if (checkTrigger ()) {
					init ();
				} else {
					return;
				}
			} 


		}
		if (delay) {
			// The wait lasts durationOfDelay seconds; when it ends, init restarts the clock so the
			// fade starts from maximumAlpha.
			float t = (Time.time - startTime) / durationOfDelay; // fraction over time
			if (t >= 1) {
				delay = false;
				init ();
			} else {
				return;
			}
		}

		float v = (Time.time - startTime) / durationToFade; // fraction over time
		if (v <= 1) {
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, 
				Mathf.SmoothStep (maximumAlpha, minimumAlpha, v));

		}
		// Reaching t >= 1 marks completion; destroying the object here ends all further Updates.
		if (v >= 1) {
			completed = true;
			if (Delete_on_Fadeout) {
				Destroy (gameObject);
			}
		}

	}
}
