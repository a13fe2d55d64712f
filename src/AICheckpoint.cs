/*
 * Sets the simulated key state of an AI-tagged object that enters this trigger, so checkpoints
 * steer the scripted AI. A DisableUntilTrigger on the checkpoint holds this back until its active
 * flag is true.
 */
using UnityEngine;
using UnityEngine.Events;
using GameAnalyticsSDK;
using UnityEngine.SocialPlatforms;

public class AICheckpoint : MonoBehaviour {
    public ScriptedAI.Keypress_State newstate = ScriptedAI.Keypress_State.Default;
    public bool DeleteOnTouch = true;

	void Start () {
		
	}
	
	void Update () {
		
	}

    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "AI")
        {
            DisableUntilTrigger Disable = gameObject.GetComponent<DisableUntilTrigger>();

            // Without a DisableUntilTrigger the checkpoint works at once.
            if (Disable == null)
            {
                coll.gameObject.GetComponent<ScriptedAI>().simulatedkeystate = newstate;
                if (DeleteOnTouch)
                    Destroy(this.gameObject);
            }
            if (Disable != null && Disable.active)
            {
                coll.gameObject.GetComponent<ScriptedAI>().simulatedkeystate = newstate;
                if (DeleteOnTouch)
                    Destroy(this.gameObject);
            }
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1, 1, 1, 0.5f);
        // Drawn at z = 0 so the half-transparent marker sits on the 2D plane.
        Gizmos.DrawSphere(new Vector3(this.transform.position.x, this.transform.position.y, 0), 0.25f);
    }
}
