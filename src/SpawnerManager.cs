/*
 * Spawns collectables through the RandomSpawnerCircle components on SpawnerList. In Time_Based
 * mode, spawner 0 fires every delay seconds until counter reaches TimeBased_Limit. In Event_Based
 * mode, up to four spawned objects are tracked in OnScreenList, and a new one is placed from a
 * random spawner whenever a slot is empty. GetCount exposes the running total.
 */
using UnityEngine;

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
			// Unity compares destroyed objects equal to null, so an item that is removed frees its
			// slot.
			if(OnScreenList[i]==null){
				OnScreenList[i]=SpawnerList[SpawnerIndex].GetComponent<RandomSpawnerCircle>().SpawnCollectable();
				counter++;
				break;
			}
		}
	}
	/// <summary>
	/// Returns 1 when any of the four slots is empty, and 0 otherwise.
	/// </summary>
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
		// Integer Random.Range excludes the maximum, so the spawner index is 0, 1 or 2.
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
			// end reaches 1 after delay seconds; with delay 5 and startTime still 0, the first
			// spawn happens at 5 s.
			float end = currTime / delay;
			if (end >= 1) {
				startTime = Time.time;
				//Spawn
				SpawnObject(0);
			}
		} 
		else {
			int current = GetCurrent();
			// current is 0 or 1, so this runs every frame, and SpawnObject only spawns when a slot
			// is empty.
			if(current<4){
				SpawnObject(Random.Range(0,3));
			}
		}
		}
}
