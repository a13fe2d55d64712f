using UnityEngine;

/// <summary>
/// Update re-arms ping every frame, so the ring restarts from zero as soon as it passes radius.
/// </summary>
public class pulse : MonoBehaviour {
	public int segments;
	public float radius;
	LineRenderer line;
	float currRadius;
	bool ping;
	public float expandTime=10;
	// Use this for initialization
	void Start () {
		line = gameObject.GetComponent<LineRenderer> ();
		line.SetVertexCount (segments + 1);
		line.useWorldSpace = false;
		CreatePoints ();
		// Grow also runs from Update, so the growth speed depends on both the frame rate and this
		// 0.01 s repeat.
		InvokeRepeating ("Grow", 0, .01f);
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
			
			// segments+1 points close the ring, because the last point lands back at 360 degrees.
			angle += (360f / segments);
		}
	}
	// expands the pulse ring
	void Grow(){
		if (ping) {
			currRadius += .01f;
			if (currRadius > radius){
				currRadius = 0;
				ping = false;
			}
			
			CreatePoints ();}
	}
	// Update is called once per frame
	void Update () {
		if (!ping) {
			ping = true;		
		}
		Grow ();
	}
}
