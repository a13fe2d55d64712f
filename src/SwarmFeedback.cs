/*
 * Scales this object uniformly to the grow scale of a parent SwarmGear, or, if there is none, of a
 * parent Swarmers. It does so only while that parent is not destroying and the scale is at most
 * maxScale, so larger values leave the last scale in place.
 */
using UnityEngine;

public class SwarmFeedback : MonoBehaviour {
	SwarmGear parentGear;
	Swarmers parentSwarm;
	public float maxScale = 2f;
	public float startScale;

	// Use this for initialization
	void Start () {
		parentGear = gameObject.GetComponentInParent<SwarmGear> ();
		parentSwarm = gameObject.GetComponentInParent<Swarmers> ();
	}
	
	// Update is called once per frame
	void Update () {
		float growscale = parentGear != null ? parentGear.GetGrowScale () : parentSwarm.GetGrowScale ();
		bool destroystate = parentGear != null ? parentGear.GetDestroyState () : parentSwarm.GetDestroyState ();
		if (growscale <= maxScale && !destroystate) {
			transform.localScale = new Vector3 (growscale, growscale, growscale);
		}

	}
}
