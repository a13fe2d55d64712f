/*
 * Expands a LineRenderer ring once per activation and fades it in. SetPing(true) starts a pulse.
 * Grow, called every frame and every 0.01 s by InvokeRepeating, raises currRadius and sets the
 * alpha to currRadius/radius. When the ring passes radius it returns to zero and clears ping, so
 * another SetPing(true) is needed.
 */
using UnityEngine;

public class PulseOnce : MonoBehaviour {
	public int segments;
	public float radius;
	private LineRenderer line;
	private float currRadius;
	private bool ping;
	public float expandTime=10;
	/// <summary>
	/// Only the radius is rewound; ping keeps its current value, so a running pulse restarts from
	/// zero.
	/// </summary>
	public void Reset(){
		currRadius = 0f;
	}
	public void SetPing(bool state){
		if (state)
			ping = true;
		else
			ping = false;
	}
	// Use this for initialization
	void Start () {
		line = gameObject.GetComponent<LineRenderer> ();
		line.SetVertexCount (segments + 1);
		line.useWorldSpace = false;
		CreatePoints ();
		InvokeRepeating ("Grow", 0, .01f);
	}

	//creates the vertices around the field
	void CreatePoints () {
		float x;
		float y;
		// Because every vertex is scaled by currRadius, z equals currRadius too, so the ring also
		// moves along local z as it grows.
		float z = 1f;

		float angle = 0f;
		for (int i = 0; i < (segments + 1); i++) {
			x = Mathf.Sin (Mathf.Deg2Rad * angle);
			y = Mathf.Cos (Mathf.Deg2Rad * angle);
			
			line.SetPosition (i, new Vector3 (x, y, z) * currRadius);
			
			angle += (360f / segments);
		}
	}
	// expands the pulse ring and fades it in
	void Grow(){
		if (ping) {
			// Growth is .1/expandTime per call, 0.01 at the default 10; a larger expandTime gives
			// a slower pulse.
			currRadius += .1f/expandTime;
			if (currRadius > radius){
				currRadius = 0;
				ping = false;
			}
			
			CreatePoints ();
			// Alpha tracks progress: with radius 2 and currRadius 1 it is 0.5, and right after a
			// wrap it is 0.
			line.startColor = new Color (line.startColor.r, line.startColor.g, line.startColor.b, (currRadius) / (radius));
			// The colour channels come from startColor, which was just set, so both ends match.
			line.endColor = new Color (line.startColor.r, line.startColor.g, line.startColor.b, (currRadius) / (radius));
		}
	}
	// Update is called once per frame
	void Update () {
		Grow ();
	}
}
