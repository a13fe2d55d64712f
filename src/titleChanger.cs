/*
 * Chooses the intermission title sprite and the next level from levelOrder. It reads LVLDAT's
 * PersistantLevelData: after mainmenu it resumes at lastPlayedLevel's index, otherwise it moves
 * one past previouslevel. The chosen name goes to EndLevelEffect on Main Camera, and then
 * IntermissionBG on bg is started. Awake finds LVLDAT before Start reads it.
 */
using UnityEngine;

public class titleChanger : MonoBehaviour {
	public string[] levelOrder;
	public Sprite[] titleOrder;
	private int previousLevel;
	public int nextLevel;
	private string previousLevelName;
	public string nextLevelName;
	public GameObject lvldat;
	// Use this for initialization
	private void Awake(){
		lvldat = GameObject.Find("LVLDAT");
	}
	void Start () {
		previousLevelName = GameObject.Find ("LVLDAT").GetComponent<PersistantLevelData> ().previouslevel;
		if (previousLevelName == "mainmenu") {
            if (lvldat.GetComponent<PersistantLevelData>().lastPlayedLevel != string.Empty)
            {
                foreach (string a in levelOrder)
                {
                    if (a == lvldat.GetComponent<PersistantLevelData>().lastPlayedLevel)
                    {
                        break;
                    }
                    previousLevel++;
                }
                // previousLevel counts the entries before the match, so resuming replays that
                // level; with no match it equals levelOrder.Length.
                nextLevel = previousLevel;
            }
			else 
			{
				previousLevel = -1;
				nextLevel = 0;
			}
		} else {

			foreach (string a in levelOrder) {
				if (a == previousLevelName) {
					break;
				}
				previousLevel++;
			}
			// With levelOrder {"a","b","c"} and previous "b", previousLevel is 1 and nextLevel is
			// 2.
			nextLevel = previousLevel + 1;
		}
		gameObject.GetComponent<SpriteRenderer> ().sprite = titleOrder [nextLevel];
		// The chained assignment stores the same name in EndLevelEffect and in this object's
		// nextLevelName.
		nextLevelName=GameObject.Find("Main Camera").GetComponent<EndLevelEffect>().nextLevelName = levelOrder [nextLevel];
		GameObject.Find ("bg").GetComponent<IntermissionBG> ().Run ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
