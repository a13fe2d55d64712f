using UnityEngine;

/// <summary>
/// Spawns copies of clones at random points within radius of where this object stood at Start.
/// </summary>
public class RandomSpawnerCircle : MonoBehaviour {

	private Vector2 objPos;
	public float radius= 10.0f;
	public GameObject clones;
	private Vector2 result = new Vector2();
	public float spawndelay = 1.0f;

	// generate a random point
	Vector2 GenerateRandomPoint ()
	{
		// insideUnitCircle has length at most 1. With radius 10, (0.3,-0.5) becomes (3,-5) before
		// objPos is added.
		result = Random.insideUnitCircle;
		result.x *= radius;
		result.y *= radius;
		result.x += objPos.x;
		result.y += objPos.y;
		return result;
	}

	// Use this for initialization
	void Start () {
		// The centre is captured once, so moving the spawner afterwards does not move the spawn
		// area.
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
		// Drawn at z 0 because the Vector2 spawn point becomes a Vector3 with z 0.
		Gizmos.DrawSphere(new Vector3( transform.position.x, transform.position.y, 0 ),radius); // transparent blue
	}
}

/// <summary>
/// Time_Based spawns from SpawnerList[0] every delay seconds until TimeBased_Limit spawns.
/// Event_Based keeps spawned objects in four slots.
/// </summary>
public class SpawnerManager : MonoBehaviour {
	public enum SpawnerType{Time_Based,Event_Based};
	public GameObject[] SpawnerList;
	public float delay = 5.0f;
	public SpawnerType type=SpawnerType.Event_Based;
	public int TimeBased_Limit = 30;
	private int counter=0;
	private float startTime;
	private GameObject[] OnScreenList= new GameObject[4];
	private int onscreencounter=0;
	// spawns an object
	private void SpawnObject(int SpawnerIndex) {
		//spawn permanently for time based
		if (type == SpawnerType.Time_Based) {
			SpawnerList[SpawnerIndex].GetComponent<RandomSpawnerCircle>().SpawnCollectable();
			counter++;
			return;
		}
		//spawn 
		for(int i=0;i<4;i++){
			// Unity treats destroyed objects as null here, so a destroyed collectable frees its
			// slot.
			if(OnScreenList[i]==null){
				OnScreenList[i]=SpawnerList[SpawnerIndex].GetComponent<RandomSpawnerCircle>().SpawnCollectable();
				counter++;
				break;
			}
		}
	}
	private int GetCurrent(){
		int current = 0;
		for(int i=0;i<4;i++){
			if(OnScreenList[i]==null){
				current++;
				break;
			}
		}
		return current;
	}
	public int GetCount(){
		return counter;
	}
	void Start () {
		// The int form of Random.Range excludes the upper bound, so spawner 0, 1 or 2 is used.
		// SpawnerList needs at least three entries.
		SpawnObject (Random.Range (0, 3));
	}
	
	// Update is called once per frame
	void Update () {
		if (type == SpawnerType.Time_Based) {
			if(counter>=TimeBased_Limit){
				return;
			}
			// mark the time we want to stop at
			float currTime = Time.time - startTime;
			float end = currTime / delay;
			if (end >= 1) {
				// The timer restarts from now rather than adding delay, so a late frame pushes
				// later spawns back.
				startTime = Time.time;
				//Spawn
				SpawnObject(0);
			}
		} 
		else {
			int current = GetCurrent();
			if(current<4){
				SpawnObject(Random.Range(0,3));
			}
		}
		}
}
