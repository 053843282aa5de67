// Stand-in for the Unity engine's own part, the host that runs the scripts: the scene's GameObjects
// with their components, Awake, Start and Update, SendMessage, the frame loop and PlayerPrefs kept in a
// file. Not the engine: nothing is rendered, and a frame is one call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool active = true;

		public Transform transform { get; private set; }
		public bool activeSelf { get { return active; } }

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find(string name)
		{
			return scene.Find(go => go.active && go.name == name);
		}

		public void SetActive(bool value) { active = value; }

		/// <summary>
		/// Adds the components that T requires first, then runs T's Awake, as Unity does.
		/// </summary>
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Call(c, "Awake", null, false);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		Component GetComponent(Type type) { return components.Find(c => type.IsInstanceOfType(c)); }

		/// <summary>
		/// Calls the named method, public or not, on each script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				received |= Call(c, methodName, value, value != null);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		internal static bool Call(Component c, string methodName, object value, bool hasValue)
		{
			if (!(c is MonoBehaviour)) return false;
			MethodInfo bare = null;
			for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != methodName) continue;
					ParameterInfo[] p = m.GetParameters();
					if (hasValue && p.Length == 1 && p[0].ParameterType.IsInstanceOfType(value))
					{
						m.Invoke(c, new object[] { value });
						return true;
					}
					if (p.Length == 0 && bare == null) bare = m;
				}
			if (bare == null) return false;
			bare.Invoke(c, null);
			return true;
		}
	}

	/// <summary>
	/// The host's side: one Frame() call runs a frame as Unity does.
	/// </summary>
	public static class Engine
	{
		internal static HashSet<KeyCode> releasedKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();

		/// <summary>Set by Application.Quit: the host ends its run.</summary>
		public static bool HasQuit;

		/// <summary>Marks a key as released in the next frame, for Input.GetKeyUp.</summary>
		public static void ReleaseKey(KeyCode key) { pendingKeys.Add(key); }

		/// <summary>
		/// Advances Time by one frame at Application.targetFrameRate, calls Start once on each script
		/// before its first Update, then Update on the enabled scripts of active objects.
		/// </summary>
		public static void Frame()
		{
			float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			Time.deltaTime = dt;
			Time.time += dt;
			Time.realtimeSinceStartup += dt;
			releasedKeys = pendingKeys;
			pendingKeys = new HashSet<KeyCode>();

			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.scene.ToArray())
				if (go.activeSelf)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) running.Add((MonoBehaviour)c);
			foreach (MonoBehaviour s in running)
				if (!s.started)
				{
					s.started = true;
					GameObject.Call(s, "Start", null, false);
				}
			foreach (MonoBehaviour s in running)
				if (s.enabled && s.gameObject.activeSelf && !s.destroyed) GameObject.Call(s, "Update", null, false);
		}
	}

	/// <summary>
	/// Typed values kept in a JSON file, written on each change so that the next start sees them. The
	/// file is $UNITY_PLAYERPREFS, or PlayerPrefs.json under ~/.config/unity3d; a new path is read anew.
	/// </summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				string file = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				if (string.IsNullOrEmpty(file))
					file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "PlayerPrefs.json");
				if (values == null || file != path)
				{
					path = file;
					values = File.Exists(path)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		// A value is stored with its type, "i:", "f:" or "s:", and a getter of another type sees none.
		static string Get(string key, string type)
		{
			string v;
			return Values.TryGetValue(key, out v) && v.StartsWith(type) ? v.Substring(2) : null;
		}

		static void Set(string key, string type, string value)
		{
			Values[key] = type + value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v = Get(key, "i:");
			return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			string v = Get(key, "f:");
			return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Get(key, "s:") ?? defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, "i:", value.ToString(CultureInfo.InvariantCulture)); }

		public static void SetFloat(string key, float value) { Set(key, "f:", value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void SetString(string key, string value) { Set(key, "s:", value); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Unloads the scene: every object but those kept by DontDestroyOnLoad is destroyed. Scenes are
		/// not shipped, so the host builds the new one's objects.
		/// </summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject go in GameObject.scene.FindAll(go => !go.keepOnLoad))
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			GameObject.scene.RemoveAll(go => go.destroyed);
		}
	}
}
