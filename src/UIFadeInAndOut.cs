/*
 * Drives the alpha of a UI Image between minimum and maximum. While triggerobj is null, Update
 * fades in over duration seconds, then restarts the clock and flips fade so the next cycle fades
 * out. It repeats for as long as triggerobj stays null. UpdateFadeIn, UpdateFadeOut and ResetTimer
 * let other code drive the same clock by hand.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFadeInAndOut : MonoBehaviour {
	Image sprite;
	// varables
	public float maximum = 1f;
	public float minimum = 0f;
	public float duration = 5f;
	public bool script_based;
	// other
	bool fade;
	public GameObject triggerobj;
	public bool trigger;
	float startTime;
	void Init()
	{
		startTime = Time.time;
	}
	// Use this for init
	void Start () {
		sprite = gameObject.GetComponent<Image> ();
		// With trigger set, the image starts transparent and the clock is not started. The first
		// Update that finds t past 1 restarts the clock instead of writing any alpha.
		if (trigger) {
			sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, 0);
			fade = false;
		} else {
			Init ();
		}
	}

	public void UpdateFadeIn() {
		float t = (Time.time - startTime) / duration; // fraction over time
		sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, 
			Mathf.SmoothStep (minimum, maximum, t));
	}

	public void UpdateFadeOut() {
		float t = (Time.time - startTime) / duration; // fraction over time
		sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, 
			Mathf.SmoothStep (maximum, minimum, t));
	}

	public void ResetTimer() {
		startTime = Time.time;
	}



	// Update is called once per frame
	void Update () {
		if (triggerobj == null) {
			float t = (Time.time - startTime) / duration; // fraction over time
			if (t <= 1) {
				if (fade) {
					sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, 
						Mathf.SmoothStep (maximum, minimum, t));
				} else {
					sprite.color = new Color (sprite.color.r, sprite.color.g, sprite.color.b, 
						Mathf.SmoothStep (minimum, maximum, t));
				}
			} else {
				startTime = Time.time;
				fade = fade ? false : true;
			}
		}

	}
}
