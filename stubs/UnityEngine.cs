// A plain stand-in for the Unity engine: only the members the scripts call, and Time.Run for the host.
// Standing in for the renderer, it prints a line for each change a player would see.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only null gives false here, while in Unity a destroyed object also compares as false.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null); }

		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			MonoBehaviour.print("instantiated " + clone.name + " at " + position);
			return clone;
		}

		/// <summary>
		/// Searches only the scene's scripts, including those on inactive objects, which Unity's
		/// FindObjectOfType skips.
		/// </summary>
		public static Object FindObjectOfType (System.Type type) { return MonoBehaviour.live.Find(type.IsInstanceOfType); }
	}

	public class GameObject : Object
	{
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		List<Component> components = new();

		public GameObject (string name) { this.name = name; transform = AddComponent<Transform>(); }

		/// <summary>
		/// Only the flag changes and a line prints; unlike Unity, no OnDisable runs, and Frame
		/// keeps calling Update on scripts of hidden objects.
		/// </summary>
		public void SetActive (bool value)
		{
			if (value != activeSelf) MonoBehaviour.print(name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component { return components.Find(c => c is T) as T; }

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			(component as MonoBehaviour)?.Added();
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return $"({x}, {y}, {z})"; }
	}

	public struct Quaternion { }

	public class MonoBehaviour : Component
	{
		// The loaded scene's scripts and their pending invokes.
		internal static List<MonoBehaviour> live = new();
		internal static List<(float due, MonoBehaviour target, string method)> invokes = new();
		bool started;

		public static void print (object message) { System.Console.WriteLine(message); }

		public void Invoke (string methodName, float time) { invokes.Add((Time.time + time, this, methodName)); }

		internal void Added () { live.Add(this); Call("Awake"); Call("OnEnable"); }

		void Call (string method)
		{
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}

		// One frame: a scene asked for is built, invokes due before it run, then Start and Update.
		internal static void Frame ()
		{
			// Each frame advances a fixed 1/16 second, not real elapsed time as in Unity.
			Time.time += 1f / 16;
			Application.Build();
			foreach (var i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
				if (invokes.Remove(i)) i.target.Call(i.method);
			foreach (var script in live.ToList())
			{
				if (!live.Contains(script)) break;
				if (!script.started) { script.started = true; script.Call("Start"); }
				script.Call("Update");
			}
		}
	}

	public static class Time
	{
		internal static float time;

		// For the host: runs frames until that much game time has passed, at least one.
		public static void Run (float seconds)
		{
			float end = time + seconds;
			do MonoBehaviour.Frame(); while (time < end);
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		// The scenes the host builds, by name.
		public static Dictionary<string, System.Action> scenes = new();
		static bool loading;

		public static void LoadLevel (string name)
		{
			MonoBehaviour.live.Clear();
			MonoBehaviour.invokes.Clear();
			loadedLevelName = name;
			loading = true;
		}

		internal static void Build ()
		{
			if (!loading) return;
			loading = false;
			MonoBehaviour.print("scene " + loadedLevelName + " loaded");
			if (scenes.ContainsKey(loadedLevelName)) scenes[loadedLevelName]();
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new();

		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue(key, out var v) && v is string s ? s : ""; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		string value;
		public string text { get { return value; } set { this.value = value; MonoBehaviour.print(name + ": " + value); } }
	}

	public class Image : Component
	{
		float fill = 1;
		public float fillAmount { get { return fill; } set { fill = value; MonoBehaviour.print(name + " fill: " + value); } }
	}
}
