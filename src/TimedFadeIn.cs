/*
 * Fades the sprite's alpha from minimum to maximum over duration seconds using SmoothStep, and
 * sets completed when done. The sprite starts fully transparent. With no trigger the fade begins
 * at Start; object_destroyed waits until trigger_obj is destroyed and only then starts the clock.
 */
using UnityEngine;

public class TimedFadeIn : MonoBehaviour {
	SpriteRenderer sprite;

	public enum trigger_type {
		none,
		object_destroyed
		}

	public trigger_type triggertype;
	bool has_trigger;

	// varables
	public float maximum = 1f;
	public float minimum = 0f;
	public float duration = 5f;
	public GameObject trigger_obj;

	private bool activate;

	// other
	public bool completed;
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
		sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, 0);

		if (!has_trigger) {
			init ();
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
		if (has_trigger) {
			if (!activate) {
				if (checkTrigger ()) {
					init ();
				} else {
					return;
				}
			} 
		}

		float t = (Time.time - startTime) / duration; // fraction over time
		// At exactly t = 1 both branches run, so the final alpha is written before completed is
		// set. After that the alpha is no longer touched.
		if (t <= 1) {
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, 
				Mathf.SmoothStep (minimum, maximum, t));
		}
		if (t >= 1) {
			completed = true;
		}

	}
}
