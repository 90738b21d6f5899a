using System;
using System.IO;
using System.Linq;
using JalmeTro;
using UnityEngine;
using Xunit;

// Each test plays the example's scenes; the engine and GameSingleton are process-wide, so the tests run one after another.
public class GameTests
{
	static void Play(string level)
	{
		// Reset here because one test sets DEBUG_TESTING to true and the singleton outlives each
		// test.
		GameSingleton.Instance.DEBUG_TESTING = false;
		GameSingleton.Instance.stopPlaytime();
		// Re-laying the scenes only reassigns the same dictionary entries, so calling it for every
		// test is harmless.
		Program.Lay();
		Application.Play("1-Title");
		// Every scene is reached from the title, which brings the music player.
		if (level != "1-Title")
		{
			Application.LoadLevel(level);
			Application.Frame();
		}
	}

	static void Run(float seconds, string key = null) { Program.Run(key, seconds); }

	/// <summary>
	/// Each key gets half a second, 25 frames of 0.02 seconds, and is held down only in the first
	/// of them.
	/// </summary>
	static void Type(params string[] keys)
	{
		foreach (string key in keys)
			Run(0.5f, key);
	}

	/// <summary>
	/// GameObject.Find gives null for a hidden or missing object, so these throw rather than return
	/// a value.
	/// </summary>
	static string Text(string path) { return GameObject.Find(path).GetComponent<TextMesh>().text; }
	static float Alpha(string path) { return GameObject.Find(path).renderer.material.color.a; }

	static string Output(Action play)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { play(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void OpeningMessageHidesSentenceAndTimer()
	{
		Play("3-Forest");
		Run(1, "f");
		Assert.Null(GameObject.Find("Sentence"));
		Assert.Null(GameObject.Find("Timer"));
		// Brings the scene to 4.1 seconds; the empty sentence afterwards shows that neither f
		// typed while it was hidden counted.
		Run(3.1f, "f");
		Assert.Equal("", Text("Sentence"));
		Assert.Equal("15", Text("Timer/Text"));
		Assert.True(UnityEngine.Object.FindObjectOfType<GameTimer>().getTimeElapsed() < 0.1f);
	}

	[Fact]
	public void TypedSentenceAddsTheLevelTimeAndLoadsTheNextScene()
	{
		Play("3-Forest");
		Run(4.5f);
		Type("x");
		Assert.Equal("", Text("Sentence"));
		Type("f", "t", "w", "o");
		Assert.Equal("Find the way out ", Text("Sentence"));
		GameTimer timer = UnityEngine.Object.FindObjectOfType<GameTimer>();
		float elapsed = timer.getTimeElapsed();
		Assert.True(elapsed > 2);
		Assert.Equal(elapsed, GameSingleton.Instance.Player.scoreTime);
		// Typing ends at 7 seconds (4.5, plus 0.5 for x, plus 2 for the four keys); the timer
		// stays frozen and the scene stays until 14.5 seconds, then has changed by 15.5.
		Run(7.5f);
		Assert.Equal(elapsed, timer.getTimeElapsed());
		Assert.Equal("3-Forest", Application.loadedLevelName);
		Run(1);
		Assert.Equal("4-End", Application.loadedLevelName);
	}

	[Fact]
	public void CountdownRunsOutToGameOverThenTitle()
	{
		Play("3-Forest");
		GameSingleton.Instance.passLevel("1-Title", 30);
		// Four seconds of opening message, then 5.5 seconds of the 15-second countdown, after
		// which it reads 10.
		Run(4 + 5.5f);
		Assert.Equal("10", Text("Timer/Text"));
		Run(12.5f);
		Assert.Equal("0-GameOver", Application.loadedLevelName);
		Assert.Equal(0, GameSingleton.Instance.Player.scoreTime);
		// Game over holds for at least 10 seconds and has left for the title by 11.
		Run(10);
		Assert.Equal("0-GameOver", Application.loadedLevelName);
		Run(1);
		Assert.Equal("1-Title", Application.loadedLevelName);
	}

	[Fact]
	public void EndSceneShowsTheTimeThenCreditsAndSpaceQuitsOnlyAfterThem()
	{
		Play("4-End");
		GameSingleton.Instance.passLevel("3-Forest", 135.7f);
		Run(4.5f);
		// 135.7 seconds is shown as 2:15, with the fraction dropped.
		Assert.Equal("time: 2:15", Text("Credits/highscore"));
		Type("t", "y", "f", "p");
		Assert.Equal(0, Alpha("Knight"));
		Run(1.8f);
		Assert.True(Alpha("Knight") > 0);
		Assert.Equal(0, Alpha("Credits/highscore"));
		Run(2.2f);
		Assert.True(Alpha("Credits/highscore") > 0);
		Run(6.4f, "space");
		Assert.Equal(0, Alpha("Credits/spacebar"));
		Run(0.1f, "space");
		Run(3);
		// Neither space pressed while the press-space text was invisible left the scene.
		Assert.Equal("4-End", Application.loadedLevelName);
		Run(2.6f, "space");
		Assert.Equal("1-Title", Application.loadedLevelName);
	}

	[Fact]
	public void MusicStartsSwitchesAndFadesOut()
	{
		Play("1-Title");
		Run(8.5f);
		AudioSource music = MusicPlayer.Instance.audio;
		Assert.Equal(("title", 0.7f), (music.clip.name, music.volume));
		Application.LoadLevel("2-Storm");
		// The storm scene asks for the same title clip, so nothing is played anew.
		Assert.DoesNotContain("plays", Output(() => Run(1)));
		Assert.Equal(0.7f, music.volume);
		Application.LoadLevel("3-Forest");
		Run(1);
		Assert.Equal("forest", music.clip.name);
		Assert.True(music.volume < 0.7f);
		Run(8);
		Assert.Equal(0.7f, music.volume);
		Type("f", "t", "w", "o");
		Run(5);
		Assert.Equal(0, music.volume);
	}

	[Fact]
	public void StormThundersOnceAndMovesOnWithoutWaiting()
	{
		Play("2-Storm");
		Assert.DoesNotContain("thunder", Output(() => Run(14.4f)));
		// The thunder sounds once, between 14.4 and 17.3 seconds, and the forest loads within the
		// next 0.4 seconds.
		Assert.Equal("plays thunder" + Environment.NewLine, Output(() => Run(2.9f)));
		Assert.Equal("2-Storm", Application.loadedLevelName);
		Run(0.4f);
		Assert.Equal("3-Forest", Application.loadedLevelName);
	}

	[Fact]
	public void InstructionFadesInAfterFiveSecondsUnlessSComesFirst()
	{
		Play("1-Title");
		Run(5);
		Assert.Equal(0, Alpha("Instruction"));
		Run(2);
		Assert.Equal(1, Alpha("Instruction"));
		Run(2, "s");
		Assert.Equal(0, Alpha("Instruction"));

		Play("1-Title");
		Run(4, "s");
		Run(10);
		Assert.Equal(0, Alpha("Instruction"));
	}

	[Fact]
	public void TitleAnimationLoadsWithItsFolderAsTexturePrefix()
	{
		Play("1-Title");
		// The folder part of lwfName, with its slash, becomes the texture prefix; a name with no
		// folder gives an empty prefix.
		Assert.Contains("LWF shows title/logo with textures from \"title/\"", Output(() => Run(0.02f)));
		Play("1-Title");
		UnityEngine.Object.FindObjectOfType<LWFSampleObject>().lwfName = "logo";
		Assert.Contains("LWF shows logo with textures from \"\"", Output(() => Run(0.02f)));
	}

	[Fact]
	public void DebugTestingPassesLevelsWithSpaceAndKeepsRunsAtMaxValue()
	{
		Play("1-Title");
		GameSingleton.Instance.DEBUG_TESTING = true;
		Run(9, "space");
		Assert.Equal("2-Storm", Application.loadedLevelName);
		Application.LoadLevel("4-End");
		Run(0.04f);
		Assert.Equal(float.MaxValue, GameSingleton.Instance.getTimes().Last().scoreTime);
	}

	static string PlayThrough(float forestWait)
	{
		Run(4.5f);
		Type("p", "e", "k");
		Run(26 + 4.5f + forestWait);
		Type("f", "t", "w", "o");
		Run(9);
		string shown = Text("Credits/highscore");
		Run(4.5f);
		Type("t", "y", "f", "p");
		Run(11);
		Run(3, "space");
		Assert.Equal("1-Title", Application.loadedLevelName);
		return shown;
	}

	[Fact]
	public void EachPlaythroughKeepsItsOwnTime()
	{
		Play("1-Title");
		Assert.Equal("time: 0:02", PlayThrough(0));
		Assert.Equal("time: 0:07", PlayThrough(5));
		GameSingleton.Highscore[] times = GameSingleton.Instance.getTimes();
		// Only the last two runs are compared, since other tests can leave their runs in the
		// singleton.
		Assert.Equal(new[] { 2, 7 }, times.Skip(times.Length - 2).Select(run => Mathf.FloorToInt(run.scoreTime)));
	}

	[Fact]
	public void GameOverKeepsTheOneMusicPlayer()
	{
		Play("1-Title");
		Run(1);
		MusicPlayer player = MusicPlayer.Instance;
		Application.LoadLevel("0-GameOver");
		Run(11);
		Assert.Equal("1-Title", Application.loadedLevelName);
		Assert.Same(player, MusicPlayer.Instance);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<MusicPlayer>());
		Assert.True(player.audio.isPlaying);
		Assert.Equal("title", player.audio.clip.name);
	}
}
