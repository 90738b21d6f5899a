// A plain stand-in for Unity's engine (UnityEngine), which can't be had here: only the members that the
// game's scripts, the iTween replacement and the start call, run by Unity's frame rules. It draws nothing
// and plays nothing: a Renderer's colour stands for what is drawn, and Debug.Log, print and the audio
// write lines to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object equals null.
		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return Dead(a) && Dead(b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Application.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
		/// <summary>
		/// Destroy acts at once in this stub, removing the component or object so that it equals
		/// null immediately; Unity waits until after the current Update loop.
		/// </summary>
		public static void Destroy(Object target)
		{
			if (target is Component c)
				c.gameObject.components.Remove(c);
			else
				Application.Kill((GameObject)target);
			target.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		public string tag;
		public Transform transform;
		internal bool activeSelf = true, keep;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Application.live.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		// The stand-in's own: the names from the root down, as GameObject.Find takes them.
		public string path { get { return transform.parent == null ? name : transform.parent.gameObject.path + "/" + name; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// Only the flag changes in this stub; Unity also calls OnDisable or OnEnable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() where T : Component { return components.OfType<T>().ToArray(); }
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name)
		{
			return Application.live.FirstOrDefault(g => g.activeInHierarchy && (g.path == name || g.path.EndsWith("/" + name)));
		}
		public static GameObject FindGameObjectWithTag(string tag) { return Application.live.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName)
		{
			foreach (Component c in gameObject.components.ToList())
				Application.Call(c, methodName);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform FindChild(string name) { return Application.live.FirstOrDefault(g => g.transform.parent == this && g.name == name)?.transform; }
		/// <summary>
		/// Rotate has an empty body in this stub, so nothing turns, unlike Unity.
		/// </summary>
		public void Rotate(Vector3 eulerAngles) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine { public IEnumerator body; public int wake; }
		readonly List<Routine> routines = new List<Routine>();
		internal bool awoken, started;

		internal bool live { get { return !destroyed && gameObject.activeInHierarchy; } }

		public void StartCoroutine(IEnumerator routine)
		{
			Routine r = new Routine { body = routine };
			routines.Add(r);
			Step(r);
		}
		public void StopAllCoroutines() { routines.Clear(); }
		public static void print(object message) { Debug.Log(message); }

		internal void StepRoutines()
		{
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && r.wake <= Application.frame)
					Step(r);
		}

		// Runs the routine up to its next yield: WaitForSeconds resumes it that much game time later, anything else next frame.
		void Step(Routine r)
		{
			if (!r.body.MoveNext())
				routines.Remove(r);
			else
			{
				float seconds = r.body.Current is WaitForSeconds w ? w.seconds : 0;
				r.wake = Application.frame + Math.Max(1, (int)Math.Ceiling(seconds / Time.deltaTime - 0.001));
			}
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
		public bool richText;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		/// <summary>
		/// isPlaying stays true in this stub, whereas Unity clears it when the clip ends; no sound
		/// is made, only a line is written.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("plays " + clip.name); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("plays " + clip.name); }
	}

	public class AudioClip : Object { }

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color Lerp(Color from, Color to, float t)
		{
			return new Color(Mathf.Lerp(from.r, to.r, t), Mathf.Lerp(from.g, to.g, t), Mathf.Lerp(from.b, to.b, t), Mathf.Lerp(from.a, to.a, t));
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			return new Vector3(Mathf.Lerp(from.x, to.x, t), Mathf.Lerp(from.y, to.y, t), Mathf.Lerp(from.z, to.z, t));
		}
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Clamp01(float value) { return Math.Clamp(value, 0, 1); }
		public static float Lerp(float from, float to, float t) { return from + (to - from) * Clamp01(t); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 seconds in this stub, so every frame lasts the same; Unity measures it
		/// each frame.
		/// </summary>
		public static readonly float deltaTime = 0.02f;
		public static float time { get { return Application.frame * deltaTime; } }
	}

	public enum KeyCode { Space }

	public static class Input
	{
		internal static string down;
		public static bool GetKeyDown(string name) { return name == down; }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLower()); }
	}

	public static class Application
	{
		// The stand-in's own: each scene by name, laid out as the editor would.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		/// <summary>
		/// Always false in this stub; Unity gives true when running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static int frame;
		static string next;

		public static void LoadLevel(string name) { next = name; }

		// The stand-in's own: starts the player afresh at a level, every object gone and time at 0.
		public static void Play(string level)
		{
			live.ToList().ForEach(Kill);
			frame = 0;
			Load(level);
		}

		// The stand-in's own: one frame of game time, with this key down.
		public static void Frame(string key = null)
		{
			Input.down = key;
			Wake();
			foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			// FixedUpdate runs exactly once a frame in this stub; Unity runs it on its own fixed
			// step, zero or more times a frame.
			foreach (string method in new[] { "FixedUpdate", "Update", null, "OnGUI" })
				foreach (MonoBehaviour b in Behaviours())
					if (method == null)
						b.StepRoutines();
					else if (b.enabled)
						Call(b, method);
			frame++;
			Input.down = null;
			if (next != null)
				Load(next);
		}

		static void Load(string level)
		{
			live.Where(g => !g.keep).ToList().ForEach(Kill);
			loadedLevelName = level;
			next = null;
			levels[level]();
			Wake();
		}

		// Each component of an active object wakes once, in layout order.
		static void Wake()
		{
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
		}

		// Checked as each is reached, so what an earlier script hides or destroys is passed over.
		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return live.ToList().SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(b => b.live);
		}

		internal static void Call(object target, string method)
		{
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Kill(GameObject g)
		{
			live.Remove(g);
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
		}
	}

	public static class GUI
	{
		public static Color color;
		public static int depth;
		/// <summary>
		/// DrawTexture draws nothing in this stub.
		/// </summary>
		public static void DrawTexture(Rect position, Texture2D image) { }
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class ExecuteInEditMode : Attribute { }
}
