using System;
using System.IO;
using System.Reflection;
using CoreX;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program anew, as a new process would: the statics of the stand-ins and of
// CoreX back to their initial values, and PlayerPrefs in a file of its own.
public abstract class Fresh : IDisposable
{
	string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

	static Type[] statics = { typeof(GameObject), typeof(Engine), typeof(Time), typeof(Application), typeof(AudioListener),
		typeof(PlayerPrefs), typeof(Social), typeof(Prime31.PlayGameServices), typeof(Prime31.GPGManager),
		typeof(CxApi), typeof(SfLibAdPlacementManager) };

	protected Fresh()
	{
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		Restart();
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>
	/// A new start of the program on the same device, PlayerPrefs' file kept: each static field back to
	/// zero, null or a new empty object, scene objects to null, then the two with other first values.
	/// </summary>
	protected static void Restart()
	{
		foreach (Type t in statics)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				Type type = f.FieldType;
				bool fresh = type.IsValueType || (!typeof(UnityEngine.Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null);
				f.SetValue(null, fresh ? Activator.CreateInstance(type) : null);
			}
		AudioListener.volume = 1;
		CxApi.Play = new Play(null);
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>What the code writes to the log while the action runs.</summary>
	protected static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try { action(); } finally { Console.SetOut(console); }
		return log.ToString();
	}
}
