/*
 * Drives the gear puzzle, its swarms and the AI flyers through Host and Example frame steps, then
 * checks the state they reach. The player is circled around a gear or swarm for set times, and
 * triggers are simulated with SendMessage instead of physics contacts. Elapsed time is tied to
 * component fields such as windelay and killtime, so changing those fields moves the points the
 * tests observe.
 */
using UnityEngine;
using Xunit;

public class GearTests
{
	static float Distance(Vector3 a, Vector3 b)
	{
		// Only x and y are compared, so depth offsets between objects never count toward the
		// distance.
		return (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	// A puzzle of one clockwise gear, with the player in the scene.
	static GearCheck Puzzle()
	{
		// Each puzzle starts from a freshly reset "learning" scene, so no objects carry over
		// between tests.
		Host.Reset("learning");
		GearCheck check = new GameObject("check").AddComponent<GearCheck>();
		check.gearObjectArray = new[] { Example.Gear(new Vector3(0f, 0f, 0f), Rotation.Clockwise) };
		check.reward = new[] { new GameObject("reward") };
		Example.Player();
		// One frame is stepped so the new components have run once before any test inspects them.
		Host.Step(Example.Frame);
		return check;
	}

	[Fact]
	public void StayingInAGearFlipsItsSpinAndSolvesThePuzzle()
	{
		GearCheck check = Puzzle();
		GameObject gear = check.gearObjectArray[0];
		Collider2D player = GameObject.Find("Player").GetComponent<Collider2D>();
		Assert.False(check.reward[0].activeSelf);
		// Four seconds of circling leaves the spin clockwise, and the feedback scale reaches only
		// 0.75 to 0.8.
		Example.Encircle(gear, player, 4f);
		Assert.Equal(Rotation.Clockwise, gear.GetComponent<SwarmGear>().GetCurrentRotation());
		Assert.InRange(gear.GetComponentInChildren<SwarmFeedback>().transform.localScale.x, 0.75f, 0.8f);
		// At 5.1 seconds the spin has flipped, so the flip threshold lies between 4 and 5.1
		// seconds of circling.
		Example.Encircle(gear, player, 5.1f);
		Assert.Equal(Rotation.Anti_Clockwise, gear.GetComponent<SwarmGear>().GetCurrentRotation());
		// The flyer cloned for the gear's swarm is found by name and must have taken the gear's
		// new spin.
		Assert.Equal(Rotation.Anti_Clockwise, GameObject.Find("plane(Clone)").GetComponent<AIMovement>().RotDir);
		Assert.True(gear.GetComponent<GearState>().isCompleted());
		// Running slightly past windelay gives the check time to register the win and enable the
		// reward.
		Example.Run(check.windelay + 0.1f);
		Assert.True(check.puzzleCompleted);
		Assert.True(check.reward[0].activeSelf);
	}

	[Fact]
	public void ASolvedPuzzlesSwarmsFlyOffAndAreRemoved()
	{
		GearCheck check = Puzzle();
		GameObject gear = check.gearObjectArray[0];
		Collider2D player = GameObject.Find("Player").GetComponent<Collider2D>();
		Example.Encircle(gear, player, 5.1f);
		GameObject plane = GameObject.Find("plane(Clone)");
		Example.Run(check.windelay + 1f);
		// A second past windelay, the flyer has moved more than 3 units from the gear.
		Assert.True(Distance(plane.transform.position, gear.transform.position) > 3f);
		Assert.False(gear.GetComponent<PulseContinuous>().enabled);
		Example.Run(gear.GetComponent<SwarmGear>().killtime);
		Assert.False(plane.GetComponent<SpriteRenderer>().enabled);
		Example.Run(gear.GetComponent<SwarmGear>().killtime * 2f);
		// Unity's overloaded equality reports a destroyed object as null, so this shows the flyer
		// was removed about three killtimes after the win.
		Assert.True(plane == null);
	}

	[Fact]
	public void SwarmersTakeThePlayersSpinAndShrinkOnceLeft()
	{
		Host.Reset("learning");
		Swarmers swarm = new GameObject("swarm").AddComponent<Swarmers>();
		swarm.clones = Example.Plane();
		Transform feedback = new GameObject("feedback").AddComponent<SwarmFeedback>().transform;
		feedback.SetParent(swarm.transform);
		Collider2D player = Example.Player();
		// The player spins anticlockwise, so the swarm's final spin can only have come from the
		// player.
		player.GetComponent<PlayerMovement>().RotDir = Rotation.Anti_Clockwise;
		Host.Step(Example.Frame);
		Example.Encircle(swarm.gameObject, player, 5.1f);
		Assert.Equal(Rotation.Anti_Clockwise, swarm.GetCurrentRotation());
		Assert.Equal(Rotation.Anti_Clockwise, GameObject.Find("plane(Clone)").GetComponent<AIMovement>().RotDir);
		Assert.True(swarm.GetGrowScale() >= 1f);
		// The exit is sent directly, so no physics step is needed to leave the trigger.
		swarm.gameObject.SendMessage("OnTriggerExit2D", player);
		Example.Run(1f);
		// After a second outside the trigger, the grow scale has gone below zero, and the feedback
		// child's x scale equals it.
		Assert.InRange(swarm.GetGrowScale(), -1f, 0f);
		Assert.Equal(swarm.GetGrowScale(), feedback.localScale.x);
	}

	[Fact]
	public void FlyersCircleEitherWayFlyOffAndHalt()
	{
		Host.Reset("learning");
		AIMovement flyer = new GameObject("flyer").AddComponent<AIMovement>();
		Host.Step(Example.Frame);
		Vector3 origin = flyer.Origin;
		Assert.True(flyer.transform.position.x > 0f);
		// At start the flyer sits about 2 units from Origin, on the positive x side.
		Assert.InRange(Distance(flyer.transform.position, origin), 1.99f, 2.01f);
		flyer.RotDir = Rotation.Anti_Clockwise;
		Example.Run(0.5f);
		// Half a second of anticlockwise circling carries the flyer to the negative x side.
		Assert.True(flyer.transform.position.x < 0f);
		flyer.SetAIState(AIMovement.AISTATE.Halt);
		Vector3 halted = flyer.transform.position;
		Example.Run(0.5f);
		flyer.SetAIState(AIMovement.AISTATE.Default);
		Host.Step(Example.Frame);
		// The flyer stayed near its halted point while halted and still sits within 0.1 units of
		// it one frame after Default resumes.
		Assert.True(Distance(flyer.transform.position, halted) < 0.1f);
		flyer.SetAIState(AIMovement.AISTATE.FlyForward);
		Example.Run(0.5f);
		float away = Distance(flyer.transform.position, origin);
		Assert.True(away > 3f);
		flyer.SetAIState(AIMovement.AISTATE.FlyBackward);
		Host.Step(Example.Frame);
		// One frame of FlyBackward must already bring the flyer closer to Origin than the point
		// FlyForward reached.
		Assert.True(Distance(flyer.transform.position, origin) < away);
	}

	static Collider2D Flyer(string tag)
	{
		GameObject flyer = new GameObject("flyer");
		// The tag decides whether a checkpoint reacts; the last test shows an "Untagged" flyer is
		// ignored.
		flyer.tag = tag;
		flyer.AddComponent<AIMovement>();
		flyer.AddComponent<ScriptedAI>();
		return flyer.AddComponent<Collider2D>();
	}

	// A checkpoint that switches AI flyers anticlockwise.
	static AICheckpoint Checkpoint()
	{
		AICheckpoint checkpoint = new GameObject("checkpoint").AddComponent<AICheckpoint>();
		checkpoint.newstate = ScriptedAI.Keypress_State.Anti_Clockwise;
		return checkpoint;
	}

	[Fact]
	public void ACheckpointSwitchesTheFlyersSpin()
	{
		Host.Reset("learning");
		Collider2D flyer = Flyer("AI");
		AICheckpoint checkpoint = Checkpoint();
		Host.Step(Example.Frame);
		checkpoint.gameObject.SendMessage("OnTriggerEnter2D", flyer);
		Host.Step(Example.Frame);
		Assert.Equal(Rotation.Anti_Clockwise, flyer.GetComponent<AIMovement>().RotDir);
		// After one frame the checkpoint is gone, so it acts on a flyer only once.
		Assert.True(checkpoint == null);
	}

	[Fact]
	public void ACheckpointIgnoresOtherCollidersAndWaitsForItsTrigger()
	{
		Host.Reset("learning");
		Collider2D flyer = Flyer("AI");
		AICheckpoint checkpoint = Checkpoint();
		GameObject gate = new GameObject("gate");
		checkpoint.gameObject.AddComponent<DisableUntilTrigger>().trigger_obj = gate;
		Host.Step(Example.Frame);
		checkpoint.gameObject.SendMessage("OnTriggerEnter2D", flyer);
		// While the gate object exists, an entry leaves the flyer in its Default key state.
		Assert.Equal(ScriptedAI.Keypress_State.Default, flyer.GetComponent<ScriptedAI>().simulatedkeystate);
		Object.Destroy(gate);
		// Destroy takes effect at the end of a frame, so time is run before the next entry is
		// sent.
		Example.Run(0.1f);
		Collider2D untagged = Flyer("Untagged");
		checkpoint.gameObject.SendMessage("OnTriggerEnter2D", untagged);
		Assert.Equal(ScriptedAI.Keypress_State.Default, untagged.GetComponent<ScriptedAI>().simulatedkeystate);
		checkpoint.gameObject.SendMessage("OnTriggerEnter2D", flyer);
		Assert.Equal(ScriptedAI.Keypress_State.Anti_Clockwise, flyer.GetComponent<ScriptedAI>().simulatedkeystate);
	}
}
