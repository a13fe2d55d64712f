using UnityEngine;
using UnityStandardAssets.ImageEffects;
namespace UnityStandardAssets.ImageEffects {
	/// <summary>
	/// Once DarkObj is destroyed, turns off the camera's SepiaTone and shows bgObj. This repeats
	/// every frame after that.
	/// </summary>
	public class DarkLevelTransition: MonoBehaviour {

		public GameObject DarkObj;
		public GameObject cam;
		public GameObject bgObj;
		// Use this for initialization
		void Start () {
		
		}
	
		// Update is called once per frame
		void Update () {
			if (DarkObj == null) {
				cam.GetComponent<SepiaTone> ().enabled = false;
				bgObj.SetActive (true);
			}
		}
	}
}
