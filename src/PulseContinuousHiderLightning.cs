/*
 * Grows a LineRenderer circle from zero to radius over and over, and briefly shows the
 * SpriteRenderer at the start of each cycle. Start hides the sprite and builds the first ring.
 * After that, Grow advances currRadius from both InvokeRepeating and Update. Ping is re-armed by
 * Update whenever trigger is false or triggerobj is null.
 */
using UnityEngine;

public class PulseContinuousHiderLightning : MonoBehaviour {
	// number of segments
	public int segments;
	public float radius;
	public float RadiusScale = 1.0f;
	
	private LineRenderer line;
	private float currRadius;
	private bool ping;
	public bool trigger;
	public GameObject triggerobj;
	private float startTime;
	public float expandTime=10;
	private SpriteRenderer sprite;
	// Use this for initialization
	void Start () {
		sprite = GetComponent<SpriteRenderer> ();
		sprite.enabled = false;
		line = gameObject.GetComponent<LineRenderer> ();
		// segments + 1 vertices let the last point repeat the first, closing the circle.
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
			currRadius += expandTime/(1000);
			// Once the ring is wider than radius/4 the sprite goes back off; with radius 8 this is
			// after currRadius passes 2.
			if(currRadius>radius/4){
				sprite.enabled = false;
			}
			if (currRadius > radius){
				currRadius = 0;
				// The wrap to zero is the single point where the sprite is turned on.
				sprite.enabled = true;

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
