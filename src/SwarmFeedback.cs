using UnityEngine;

public class SwarmFeedback : MonoBehaviour {
	SwarmGear parentGear;
	public float maxScale = 2f;
	public float startScale;

	// Use this for initialization
	void Start () {
		parentGear = gameObject.GetComponentInParent<SwarmGear> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Scales uniformly with the parent's GrowScale. Updates stop above maxScale and while the
		// parent is dissipating, so the last scale stays.
		float growscale = parentGear.GetGrowScale ();
		bool destroystate = parentGear.GetDestroyState ();
		if (growscale <= maxScale && !destroystate) {
			transform.localScale = new Vector3 (growscale, growscale, growscale);
		}

	}
}
