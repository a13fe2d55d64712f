/*
 * Draws a ring on the attached LineRenderer, using local-space vertices, and grows its radius
 * until it passes radius, then snaps it back to zero. Grow runs from InvokeRepeating every 0.01 s
 * and again from Update each frame. It only advances while ping is set, and Update sets ping again
 * whenever trigger is off or triggerobj is unset, so the pulse repeats.
 */
using UnityEngine;

public class PulseContinuous : MonoBehaviour {
	// number of segments
	public int segments;
	public float radius;
	LineRenderer line;
	float currRadius;
	bool ping;
	public bool trigger;
	public GameObject triggerobj;
	private float startTime;
	public float expandTime=10;
	// Use this for initialization
	void Start () {
		line = gameObject.GetComponent<LineRenderer> ();
		// The extra vertex lands back at 360 degrees, on top of the first one, which closes the
		// ring.
		line.SetVertexCount (segments + 1);
		line.useWorldSpace = false;
		CreatePoints ();
		InvokeRepeating ("Grow", 0, .01f);
		resetTimer ();
	}
	//creates the vertices around the field
	void CreatePoints () {
		float x;
		float y;
		float z = 0f;
		
		float angle = 0f;
		
		for (int i = 0; i < (segments + 1); i++)
		{
			x = Mathf.Sin (Mathf.Deg2Rad * angle);
			y = Mathf.Cos (Mathf.Deg2Rad * angle);
			line.SetPosition (i,new Vector3(x,y,z)*currRadius);
			
			angle += (360f / segments);
		}
	}
	void Grow(){
		if (ping) {
			// Each call adds expandTime/1000; with the default 10 that is 0.01 units, applied from
			// both the repeating invoke and Update.
			currRadius += expandTime/(1000);
			if (currRadius > radius){
				currRadius = 0;
				ping = false;}
			
			CreatePoints ();}
	}
	void resetTimer(){
		startTime=Time.time;
	}
	// Update is called once per frame
	void Update () {
		if (!trigger||triggerobj==null) {
			
			if (!ping) {
				ping = true;		
			}
			Grow ();
		}
	}
}
