using UnityEngine;

public class LevelVariables : MonoBehaviour {
	/// <summary>
	/// Plain public counter; nothing in this class reads or changes it.
	/// </summary>
	public int CollectibleCount;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
