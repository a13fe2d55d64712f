/*
 * Checks effect and spawner behaviours by stepping Host and reading back what they set. Pulse
 * rings are checked through their LineRenderer points, fades through sprite and image alpha, and
 * the dark transition through the sepia flag and the background. Spawners are checked through
 * GetCount and where their clones land. Each test starts with Host.Reset, and scenes are built in
 * code before stepping.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class EffectTests
{
	/// <summary>
	/// dynamic lets one helper set segments and radius on unrelated ring types; a type without
	/// those members fails at run time with a binder exception. The object is active, so each
	/// component wakes as it is added, before these fields are set.
	/// </summary>
	static T Ring<T>(float radius) where T : Component, new()
	{
		GameObject o = new GameObject(typeof(T).Name);
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<LineRenderer>();
		dynamic ring = o.AddComponent<T>();
		ring.segments = 8;
		ring.radius = radius;
		return ring;
	}

	// The ring's radius each frame, read off its first point.
	static List<float> Radii(Component ring, float seconds)
	{
		List<float> radii = new List<float>();
		for (float t = 0f; t < seconds; t += Example.Frame)
		{
			Host.Step(Example.Frame);
			radii.Add(ring.GetComponent<LineRenderer>().GetPosition(0).y);
		}
		return radii;
	}

	[Fact]
	public void PulseRingsGrowToTheirRadiusAndStartAgain()
	{
		Host.Reset("learning");
		// All four rings share one scene, so sampling one ring also steps the others; each assert
		// looks only at the ring being sampled.
		Component[] rings = { Ring<pulse>(1f), Ring<PulseContinuous>(1f), Ring<PulseContinuousHider>(1f), Ring<PulseContinuousHiderLightning>(1f) };
		foreach (Component ring in rings)
		{
			List<float> radii = Radii(ring, 2f);
			// A maximum between 0.9 and 1, plus some frame below 0.1, means the ring reached its
			// radius and restarted within 2 s.
			Assert.InRange(radii.Max(), 0.9f, 1f);
			Assert.Contains(radii, r => r < 0.1f);
		}
	}

	[Fact]
	public void HidersShowTheirSpriteForTheStartOfEachRing()
	{
		Host.Reset("learning");
		Component[] rings = { Ring<PulseContinuousHider>(1f), Ring<PulseContinuousHiderLightning>(1f) };
		foreach (Component ring in rings)
		{
			SpriteRenderer sprite = ring.GetComponent<SpriteRenderer>();
			// One step runs Start, after which the sprite must be hidden.
			Host.Step(Example.Frame);
			Assert.False(sprite.enabled);
			Example.RunUntil(() => sprite.enabled, 2f);
			Assert.InRange(ring.GetComponent<LineRenderer>().GetPosition(0).y, 0f, 0.25f);
			Example.RunUntil(() => !sprite.enabled, 1f);
			// The sprite must show while the ring is under a quarter of its radius and hide again
			// between 0.25 and 0.35.
			Assert.InRange(ring.GetComponent<LineRenderer>().GetPosition(0).y, 0.25f, 0.35f);
		}
	}

	[Fact]
	public void ATriggeredRingWaitsForItsTriggerObject()
	{
		Host.Reset("learning");
		PulseContinuous ring = Ring<PulseContinuous>(1f);
		ring.trigger = true;
		ring.triggerobj = new GameObject("trigger");
		Assert.Equal(0f, Radii(ring, 0.5f).Max());
		// Destroy takes effect at the end of the next step, so the second sampling sees the
		// trigger object gone.
		Object.Destroy(ring.triggerobj);
		Assert.True(Radii(ring, 0.5f).Max() > 0f);
	}

	[Fact]
	public void PulseOnceGrowsOnceAfterItIsPinged()
	{
		Host.Reset("learning");
		PulseOnce ring = Ring<PulseOnce>(1f);
		Assert.Equal(0f, Radii(ring, 0.5f).Max());
		ring.SetPing(true);
		Host.Step(Example.Frame);
		LineRenderer line = ring.GetComponent<LineRenderer>();
		// Asserts that endColor's alpha tracks the radius, with both rounded to four decimal
		// places.
		Assert.Equal(line.GetPosition(0).y, line.endColor.a, 4);
		Example.RunUntil(() => line.GetPosition(0).y == 0f, 2f);
		// Having shrunk back to zero, the ring must stay there without another ping.
		Assert.Equal(0f, Radii(ring, 0.5f).Max());
	}

	[Fact]
	public void TimedFadesInAndOut()
	{
		Host.Reset("learning");
		GameObject gate = new GameObject("gate");
		TimedFadeIn fadeIn = new GameObject("in").AddComponent<SpriteRenderer>().gameObject.AddComponent<TimedFadeIn>();
		fadeIn.triggertype = TimedFadeIn.trigger_type.object_destroyed;
		fadeIn.trigger_obj = gate;
		fadeIn.duration = 1f;
		TimedFadeOut fadeOut = new GameObject("out").AddComponent<SpriteRenderer>().gameObject.AddComponent<TimedFadeOut>();
		fadeOut.durationToFade = 1f;
		fadeOut.delay = true;
		fadeOut.durationOfDelay = 2f;
		Example.Run(1.9f);
		// At 1.9 s the gate still stands and the fade-out's 2 s delay has not run out, so the
		// alphas are 0 and 1.
		Assert.Equal(0f, fadeIn.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(1f, fadeOut.GetComponent<SpriteRenderer>().color.a);
		Object.Destroy(gate);
		Example.Run(0.6f);
		// At 2.5 s the fade-in is about 0.6 s into its 1 s and the fade-out about 0.5 s into its
		// own, so both are near the middle.
		Assert.InRange(fadeIn.GetComponent<SpriteRenderer>().color.a, 0.3f, 0.7f);
		Assert.False(fadeIn.completed);
		Assert.InRange(fadeOut.GetComponent<SpriteRenderer>().color.a, 0.3f, 0.7f);
		Example.Run(0.6f);
		Assert.InRange(fadeIn.GetComponent<SpriteRenderer>().color.a, 0.99f, 1f);
		Assert.True(fadeIn.completed);
		// The overloaded == makes this true once the fade-out's object has been destroyed, about 3
		// s in.
		Assert.True(fadeOut == null);
	}

	[Fact]
	public void AUIImageFadesInThenOut()
	{
		Host.Reset("learning");
		Image image = new GameObject("image").AddComponent<Image>();
		image.gameObject.AddComponent<UIFadeInAndOut>().duration = 1f;
		Example.Run(0.5f);
		// At 0.5 s into a 1 s fade-in, alpha is near 0.5. At about 0.98 s it must be above 0.99,
		// and a second later below 0.01.
		Assert.InRange(image.color.a, 0.4f, 0.6f);
		Example.Run(0.48f);
		Assert.True(image.color.a > 0.99f);
		Example.Run(1f);
		Assert.True(image.color.a < 0.01f);
	}

	[Fact]
	public void TheDarkTransitionDropsSepiaAndShowsTheBackground()
	{
		Host.Reset("learning");
		DarkLevelTransition transition = new GameObject("transition").AddComponent<DarkLevelTransition>();
		transition.DarkObj = new GameObject("dark");
		transition.cam = new GameObject("Main Camera");
		transition.bgObj = new GameObject("bg");
		transition.bgObj.SetActive(false);
		SepiaTone sepia = transition.cam.AddComponent<SepiaTone>();
		// One step runs Start while the dark object still exists, so sepia stays on.
		Host.Step(Example.Frame);
		Assert.True(sepia.enabled);
		Object.Destroy(transition.DarkObj);
		Example.Run(0.1f);
		Assert.False(sepia.enabled);
		Assert.True(transition.bgObj.activeSelf);
	}

	static SpawnerManager Spawners(SpawnerManager.SpawnerType type)
	{
		// Three spawners share one inactive collectable prefab, each centred at (10, 0) with
		// radius 2. Their clones are named collectable(Clone), the name GameObject.Find looks for.
		GameObject collectable = Example.Prefab("collectable");
		GameObject[] spawners = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			spawners[i] = new GameObject("spawner");
			spawners[i].transform.position = new Vector3(10f, 0f, 0f);
			RandomSpawnerCircle circle = spawners[i].AddComponent<RandomSpawnerCircle>();
			circle.clones = collectable;
			circle.radius = 2f;
		}
		SpawnerManager manager = new GameObject("spawners").AddComponent<SpawnerManager>();
		manager.type = type;
		manager.delay = 1f;
		manager.TimeBased_Limit = 3;
		manager.SpawnerList = spawners;
		return manager;
	}

	[Fact]
	public void CollectablesKeepFourOnScreenInTheSpawnCircle()
	{
		Host.Reset("learning");
		SpawnerManager manager = Spawners(SpawnerManager.SpawnerType.Event_Based);
		Example.Run(1f);
		Assert.Equal(4, manager.GetCount());
		GameObject collectable = GameObject.Find("collectable(Clone)");
		Vector3 p = collectable.transform.position;
		// The squared distance from the centre (10, 0) must be at most the radius squared, 4, with
		// a small allowance for float error.
		Assert.True((p.x - 10f) * (p.x - 10f) + p.y * p.y <= 4.0001f);
		Object.Destroy(collectable);
		Example.Run(0.1f);
		// Destroying one collectable must bring a further spawn, raising GetCount from 4 to 5.
		Assert.Equal(5, manager.GetCount());
	}

	[Fact]
	public void TimeBasedSpawningStopsAtItsLimit()
	{
		Host.Reset("learning");
		SpawnerManager manager = Spawners(SpawnerManager.SpawnerType.Time_Based);
		Example.Run(1.5f);
		// With delay 1 and limit 3, there are two spawns by 1.5 s and no more than three by 6.5 s.
		Assert.Equal(2, manager.GetCount());
		Example.Run(5f);
		Assert.Equal(3, manager.GetCount());
	}
}
