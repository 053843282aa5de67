// Stand-in for the Unity engine's scripting API (UnityEngine), which is the host and is not rebuilt:
// only the members the project's scripts call, each doing its plain work. The scene and the frame loop
// are in Engine.cs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum KeyCode { None, Escape }

	public class Object
	{
		internal bool destroyed;

		public string name { get; set; }

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in GameObject.scene)
				if (go.activeSelf)
					foreach (Component c in go.components)
						if (c is T) found.Add((T)(object)c);
			return found.ToArray();
		}
	}

	public class ScriptableObject : Object { }

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int Range(int min, int max) { return rng.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Application
	{
		// -1 leaves the frame rate to the platform, 30 on a phone.
		public static int targetFrameRate = -1;
		// The device the game runs on: an Android phone unless a test names another.
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static void Quit() { Engine.HasQuit = true; }
	}

	public enum RuntimePlatform { Android, IPhonePlayer, WP8Player, WindowsPlayer }

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) { return Engine.releasedKeys.Contains(key); }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text) { this.text = text; }

		public override string ToString() { return text; }
	}

	/// <summary>
	/// Finds assets in the Resources folder beside the program, where the build copies the project's
	/// Resources folders; any extension matches, as in Unity.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
				return new TextAsset(File.ReadAllText(file));
			return null;
		}
	}

	/// <summary>
	/// The platform's social service: signs a local player in and keeps the reported scores.
	/// </summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		static Dictionary<string, long> scores = new Dictionary<string, long>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			bool posted = localUser.authenticated;
			if (posted) scores[board] = score;
			callback(posted);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, long> s in scores) Debug.Log("Leaderboard " + s.Key + ": " + s.Value);
		}
	}

	public class LocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}
