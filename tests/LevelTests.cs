/*
 * Walks the level flow: the intermission title, level start and end camera effects, the finale,
 * persistent level data and the debug level keys. Each test resets Host into a named scene and
 * then runs frames until a timed effect finishes or the active scene changes. Results are read
 * from the active scene name, PlayerPrefs, the PersistantLevelData fields and console output
 * captured by Events.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
	static string Scene()
	{
		return SceneManager.GetActiveScene().name;
	}

	static StringWriter Events()
	{
		StringWriter events = new StringWriter();
		// The process-wide console writer is replaced, so everything written after this call lands
		// in the returned buffer.
		System.Console.SetOut(events);
		return events;
	}

	// The intermission scene, reached from previous with a conductor already playing.
	public static titleChanger Intermission(string previous, string lastPlayed)
	{
		Host.Reset("intermission_title");
		PlayerPrefs.SetString("lastPlayedLevel", lastPlayed);
		Example.LevelData().previouslevel = previous;
		Example.Checker(0);
		// Five and a half seconds pass before the intermission component is returned, so callers
		// see it after its opening run.
		Example.Run(5.5f);
		return Example.Intermission();
	}

	[Fact]
	public void TheIntermissionShowsTheNextLevelAndLoadsIt()
	{
		titleChanger title = Intermission("learning", "");
		Host.Step(Example.Frame);
		// After "learning", the sprite shown is the second entry of titleOrder, and the camera is
		// set to load "hiddengoals".
		Assert.Same(title.titleOrder[1], title.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal("hiddengoals", GameObject.Find("Main Camera").GetComponent<EndLevelEffect>().nextLevelName);
		// The loop is bounded at 20 seconds so a stuck intermission fails the test instead of
		// hanging it.
		Example.RunUntil(() => Scene() != "intermission_title", 20f);
		Assert.Equal("hiddengoals", Scene());
	}

	[Theory]
	[InlineData("manipulation", 2)]
	[InlineData("", 0)]
	public void FromTheMainMenuTheIntermissionShowsTheLastPlayedLevel(string lastPlayed, int shown)
	{
		titleChanger title = Intermission("mainmenu", lastPlayed);
		Host.Step(Example.Frame);
		// From the main menu, a last played "manipulation" gives nextLevel 2, and an empty value
		// gives 0.
		Assert.Equal(shown, title.nextLevel);
	}

	[Fact]
	public void ALevelStartMovesTheCameraAndRecordsTheLevel()
	{
		Host.Reset("learning");
		PersistantLevelData data = Example.LevelData();
		StartLevelEffect start = new GameObject("Main Camera").AddComponent<StartLevelEffect>();
		StringWriter events = Events();
		Example.RunUntil(() => !start.triggered, 10f);
		// When the start effect is done, the camera's z lies within one unit below cameraHeight.
		Assert.InRange(start.transform.position.z, start.cameraHeight - 1f, start.cameraHeight);
		Assert.Equal("learning", PlayerPrefs.GetString("lastPlayedLevel"));
		Assert.Equal("learning", data.lastPlayedLevel);
		// The start is recorded in PlayerPrefs, in the level data and in the captured "Start
		// learning" output.
		Assert.Contains("Start learning", events.ToString());
	}

	[Fact]
	public void TheMainMenuIsPreviousLevelButNotLastPlayed()
	{
		Host.Reset("mainmenu");
		PersistantLevelData data = Example.LevelData();
		new GameObject("Main Camera").AddComponent<StartLevelEffect>();
		Host.Step(Example.Frame);
		Assert.Equal("mainmenu", data.previouslevel);
		// The main menu counts as the previous level but leaves lastPlayedLevel at its empty
		// default.
		Assert.Equal("", data.lastPlayedLevel);
	}

	[Fact]
	public void ALevelEndsOnceItsTriggerIsGone()
	{
		Host.Reset("learning");
		PersistantLevelData data = Example.LevelData();
		GameObject reward = new GameObject("reward");
		EndLevelEffect end = Example.Camera(reward, "intermission_title");
		StringWriter events = Events();
		Example.Run(1f);
		// While the reward exists, the camera's z stays at 0 and the level does not end.
		Assert.Equal(0f, end.transform.position.z);
		Object.Destroy(reward);
		Example.Run(0.1f);
		Assert.True(GameObject.Find("WindFX(Clone)") != null);
		// A tenth of a second after the reward is destroyed, a WindFX clone exists and the camera
		// has moved to negative z.
		Assert.True(end.transform.position.z < 0f);
		Example.RunUntil(() => Scene() != "learning", 10f);
		Assert.Equal("intermission_title", Scene());
		Assert.Equal("learning", data.previouslevel);
		Assert.Contains("Complete learning", events.ToString());
	}

	[Theory]
	[InlineData("learning", "levelSelect")]
	[InlineData("mainmenu", "intermission_title")]
	public void OnceTheGameIsCompletedLevelsReturnToLevelSelect(string scene, string loaded)
	{
		Host.Reset(scene);
		Example.LevelData().SetGameCompleted();
		Example.Camera(null, "intermission_title");
		Example.RunUntil(() => Scene() != scene, 10f);
		// After completion, "learning" loads levelSelect instead of its configured next scene,
		// while "mainmenu" still loads "intermission_title".
		Assert.Equal(loaded, Scene());
	}

	[Fact]
	public void TheFinaleCarriesThePlayerAndCompletesTheGame()
	{
		Host.Reset("freedom");
		PersistantLevelData data = Example.LevelData();
		GameObject player = new GameObject("Player");
		EndLevelEffect end = Example.Camera(null, "credits");
		end.finaleInversed = true;
		end.player = player;
		end.portaleffect = new GameObject("portal");
		end.Black = new GameObject("Black");
		end.Black.AddComponent<SpriteRenderer>().enabled = false;
		Example.Run(2f);
		// Two seconds into the finale, the player is held 17 units above the camera's z and the
		// portal is active.
		Assert.Equal(end.transform.position.z + 17f, player.transform.position.z);
		Assert.True(end.portaleffect.activeSelf);
		// Completion is only set at the end, together with the black cover and the load of
		// "credits".
		Assert.False(data.GetGameCompleted());
		Example.RunUntil(() => Scene() != "freedom", 20f);
		Assert.True(end.Black.GetComponent<SpriteRenderer>().enabled);
		Assert.True(data.GetGameCompleted());
		Assert.Equal("credits", Scene());
	}

	[Fact]
	public void LevelDataOutlivesSceneLoadsAndRuns()
	{
		Host.Reset("learning");
		PersistantLevelData data = Example.LevelData();
		data.previouslevel = "learning";
		data.SetGameCompleted();
		SceneManager.LoadScene("intermission_title");
		Host.Step(Example.Frame);
		// The same level data instance survives loading the next scene and is found under the name
		// "LVLDAT".
		Assert.Same(data, GameObject.Find("LVLDAT").GetComponent<PersistantLevelData>());
		PlayerPrefs.SetString("lastPlayedLevel", "hiddengoals");
		Object.Destroy(data.gameObject);
		Host.Step(Example.Frame);
		PersistantLevelData next = Example.LevelData();
		// A new instance still reports completion and takes lastPlayedLevel from the PlayerPrefs
		// value set just before the old one was destroyed.
		Assert.True(next.GetGameCompleted());
		Assert.Equal("hiddengoals", next.lastPlayedLevel);
	}

	[Theory]
	[InlineData(true, "hiddengoals")]
	[InlineData(false, "learning")]
	public void DebugKeysChangeLevelOnlyInDevMode(bool devMode, string loaded)
	{
		Host.Reset("learning");
		Example.LevelData().devMode = devMode;
		new GameObject("debug").AddComponent<DebugLevelChange>();
		PlayerPrefs.SetString("lastPlayedLevel", "learning");
		Host.HoldKey("2");
		Host.HoldKey("F12");
		Host.HoldKey("Escape");
		// All three keys are held in the same frame; in dev mode the scene becomes "hiddengoals"
		// and lastPlayedLevel is cleared.
		Host.Step(Example.Frame);
		Assert.Equal(loaded, Scene());
		Assert.Equal(devMode ? "" : "learning", PlayerPrefs.GetString("lastPlayedLevel"));
		// A quit is requested whether or not dev mode is on.
		Assert.True(Host.QuitRequested);
	}
}
