/*
 * Spawns copies of clones at uniform random points inside a circle of radius around the position
 * cached at Start. A call made before Start centres on the origin, and moving the object after
 * Start does not move the circle.
 */
using UnityEngine;

public class RandomSpawnerCircle : MonoBehaviour {

	private Vector2 objPos;
	public float radius= 10.0f;
	public GameObject clones;
	private Vector2 result = new Vector2();
	public float spawndelay = 1.0f;

	// generate a random point
	Vector2 GenerateRandomPoint ()
	{
		result = Random.insideUnitCircle;
		result.x *= radius;
		result.y *= radius;
		// A sample of (0.5, 0) with radius 2 and centre (10, 0) gives (11, 0).
		result.x += objPos.x;
		result.y += objPos.y;
		return result;
	}

	// Use this for initialization
	void Start () {
		objPos = gameObject.GetComponent<Transform> ().position;
	}

	public GameObject SpawnCollectable() {
		return Instantiate (clones, GenerateRandomPoint (), Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	private void OnDrawGizmos()
	{
		Gizmos.color = new Color (0, 0, 1, .5f);
		Gizmos.DrawSphere(new Vector3( transform.position.x, transform.position.y, 0 ),radius); // transparent blue
	}
}
