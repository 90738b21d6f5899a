// The start, doing the engine's part: lays out each scene in code, with only the objects, names and values
// that the scripts look up, then plays from standard input: a line a key (a letter, space, or none), each
// followed by one second of game time and what it changed on screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program
{
	static string scene;
	static readonly Dictionary<string, string> shown = new Dictionary<string, string>();

	public static void Main()
	{
		Lay();
		Application.Play("1-Title");
		for (string key = ""; key != null; key = Console.ReadLine())
		{
			Run(key.Trim(), 1);
			Show();
		}
	}

	// Presses the key (or none) in the first frame, then runs on for the rest of the seconds.
	public static void Run(string key, float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
			Application.Frame(i == 0 ? key : null);
	}

	// The scene's name when it changed, then each active text whose words or visibility changed.
	static void Show()
	{
		if (scene != Application.loadedLevelName)
		{
			Console.WriteLine("== " + (scene = Application.loadedLevelName));
			shown.Clear();
		}
		foreach (TextMesh text in UnityEngine.Object.FindObjectsOfType<TextMesh>())
		{
			string path = text.gameObject.path, was, now = text.renderer.material.color.a > 0 ? text.text : null;
			shown.TryGetValue(path, out was);
			if (now != was)
				Console.WriteLine(path + (now == null ? " hidden" : ": \"" + now + "\""));
			shown[path] = now;
		}
	}

	public static void Lay()
	{
		Application.levels["1-Title"] = delegate {
			GameObject player = new GameObject("MusicPlayer");
			player.AddComponent<AudioSource>();
			player.AddComponent<MusicPlayer>();
			Music("title");
			Camera("2-Storm", 4);
			Sentence("Press every key");
			Text("Instruction", "type the key under each word (s hides this)").AddComponent<KeyboardInstruction>();
			new GameObject("Logo").AddComponent<LWFSampleObject>().lwfName = "title/logo";
		};
		Application.levels["2-Storm"] = delegate {
			Music("title");
			GameObject camera = Camera("3-Forest", 0).gameObject;
			camera.AddComponent<WaitTransition>().thunder = new AudioClip { name = "thunder" };
			camera.AddComponent<AudioSource>();
		};
		Application.levels["3-Forest"] = delegate {
			Music("forest");
			Camera("4-End", 4);
			GameObject timer = new GameObject("Timer");
			timer.AddComponent<GameTimer>().timeToWait = 15;
			Art("BG", timer.transform);
			Text("Text", "", timer.transform);
			Sentence("Find the way out").AddComponent<FadeOutMusicOnEnd>();
		};
		Application.levels["4-End"] = delegate {
			new GameObject("GameEndScene").AddComponent<GameEndScene>();
			Art("Knight");
			Transform credits = new GameObject("Credits").transform;
			Art("GameBy", credits);
			Art("Tree", credits);
			Text("highscore", "", credits);
			Text("spacebar", "press space", credits);
			Sentence("Thank you for playing");
			Camera("1-Title", 4).timeToWaitBeforeFadeOut = 15;
		};
		Application.levels["0-GameOver"] = delegate {
			Camera("1-Title", 0).gameObject.AddComponent<GameOverScene>();
		};
	}

	static void Music(string clip)
	{
		new GameObject("MusicManager").AddComponent<MusicManager>().newMusic = new AudioClip { name = clip };
	}

	static LevelTransition Camera(string nextLevel, float timeBeforeShowingMessage)
	{
		GameObject camera = new GameObject("Camera");
		camera.tag = "MainCamera";
		LevelTransition transition = camera.AddComponent<LevelTransition>();
		transition.nextLevel = nextLevel;
		transition.timeBeforeShowingMessage = timeBeforeShowingMessage;
		return transition;
	}

	// A sentence, with a child a word holding its key (the word's first letter) and the key's background.
	static GameObject Sentence(string words)
	{
		GameObject sentence = Text("Sentence", words);
		string[] split = words.Split(' ');
		for (int i = 0; i < split.Length; i++)
		{
			Transform key = new GameObject("" + (i + 1)).transform;
			key.parent = sentence.transform;
			Text("Text", split[i].Substring(0, 1).ToLower(), key);
			Art("BG", key);
		}
		sentence.AddComponent<WordKeys>();
		return sentence;
	}

	// Art is a blank placeholder: a renderer whose colour stands for what is drawn.
	static GameObject Art(string name, Transform parent = null)
	{
		GameObject art = new GameObject(name);
		art.transform.parent = parent;
		art.AddComponent<Renderer>();
		return art;
	}

	static GameObject Text(string name, string text, Transform parent = null)
	{
		GameObject art = Art(name, parent);
		art.AddComponent<TextMesh>().text = text;
		return art;
	}
}
