/*
 * Checks the music conductor that Checker_AudioConductor brings in. The conductor object found as
 * Mozart must survive a scene load. The old track's source must fade out and stop while the new
 * one rises, and a repeated track must keep playing. The metronome's four-beat check must fire at
 * four seconds and stay off once stopped, and the intermission must play the next level's track.
 * Every test shares Host's static state, so parallel runs are turned off.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AudioTests
{
	// The conductor's own source, then one source a clip.
	static AudioSource[] Sources()
	{
		return Example.Mozart().gameObject.GetComponents<AudioSource>();
	}

	[Fact]
	public void TheConductorSurvivesAndFadesToTheNextScenesTrack()
	{
		Host.Reset("learning");
		Example.Checker(0);
		Example.Run(5.5f);
		AudioConductor mozart = Example.Mozart();
		Assert.Equal(0, mozart.CurrentlyPlaying());
		SceneManager.LoadScene("hiddengoals");
		Host.Step(Example.Frame);
		Example.Checker(2);
		Example.Run(6f);
		// Assert.Same checks that the second checker reused the surviving conductor instead of
		// making a new one.
		Assert.Same(mozart, Example.Mozart());
		Assert.False(Sources()[1].isPlaying);
		Assert.True(Sources()[1].volume <= 0f);
		Assert.True(Sources()[3].volume >= 0.25f);
		Assert.Equal(2, mozart.CurrentlyPlaying());
	}

	[Fact]
	public void ASceneWithTheSameTrackLeavesItPlaying()
	{
		Host.Reset("learning");
		Example.Checker(1);
		Example.Run(6f);
		SceneManager.LoadScene("hiddengoals");
		Example.Checker(1);
		Example.Run(1f);
		Assert.True(Sources()[2].volume >= 0.25f);
		Assert.Equal(1, Example.Mozart().CurrentlyPlaying());
	}

	[Fact]
	public void TheMetronomeBeatsEveryFourSecondsUntilStopped()
	{
		Host.Reset("learning");
		AudioConductor prefab = Example.Checker(0).AudioConductorPrefab.GetComponent<AudioConductor>();
		prefab.metronomeclick = true;
		prefab.click = new AudioClip();
		Host.Step(Example.Frame);
		AudioConductor mozart = Example.Mozart();
		Example.RunUntil(mozart.FourBeatCheck, 5f);
		// FourBeatCheck is the stop condition, so the first frame where it holds must fall between
		// 4 and 4.1 s.
		Assert.InRange(Time.time, 4f, 4.1f);
		Assert.Same(prefab.click, mozart.GetComponent<AudioSource>().lastOneShot);
		mozart.StopMetronome();
		Host.Step(Example.Frame);
		// After StopMetronome the check must stay false for nine more seconds.
		Example.RunUntil(mozart.FourBeatCheck, 9f);
		Assert.False(mozart.FourBeatCheck());
	}

	[Fact]
	public void TheIntermissionPlaysTheNextLevelsTrack()
	{
		LevelTests.Intermission("learning", "");
		Example.Run(5.5f);
		Assert.Equal(1, Example.Mozart().CurrentlyPlaying());
	}
}
