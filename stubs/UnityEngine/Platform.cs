// Stand-in for Unity's engine: time, screen, input, the application, PlayerPrefs and Android's
// AndroidJavaObject, written from what the game's scripts use. The game is an Android build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1f;
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 800 by 1280, unlike Unity, which reports the real screen size.
		/// </summary>
		public static int width { get { return 800; } }
		public static int height { get { return 1280; } }
	}

	public static class Input
	{
		internal static bool tapped;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && tapped; }

		public static bool GetKey(KeyCode key) { return Input.key == key && key != KeyCode.None; }
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// Always Android here, whereas Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string dataPath { get { return Path.Combine(AppContext.BaseDirectory, "Data"); } }

		// From the setting UNITY_PERSISTENT_DATA_PATH, read at each launch.
		public static string persistentDataPath { get; internal set; }

		public static void LoadLevel(int index) { Host.pendingLevel = index; }

		/// <summary>
		/// Only prints the URL, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// Kept in PlayerPrefs.json in persistentDataPath, written at every change.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void Load()
		{
			values = File.Exists(FilePath)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
				: new Dictionary<string, string>();
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static int GetInt(string key)
		{
			int value;
			return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString()); }

		public static string GetString(string key) { return values.ContainsKey(key) ? values[key] : ""; }

		public static void SetString(string key, string value) { Set(key, value); }
	}

	// Creates the .NET class whose full name is the Java class name and calls its methods by name.
	public class AndroidJavaObject : IDisposable
	{
		readonly object instance;

		public AndroidJavaObject(string className, params object[] args)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(className)).FirstOrDefault(found => found != null);
			if (type == null)
				throw new Exception("java.lang.ClassNotFoundException: " + className);
			instance = Activator.CreateInstance(type, args);
		}

		object Invoke(string methodName, object[] args)
		{
			MethodInfo method = instance.GetType().GetMethod(methodName, Array.ConvertAll(args, arg => arg.GetType()));
			if (method == null)
				throw new Exception("java.lang.NoSuchMethodError: " + methodName);
			try
			{
				return method.Invoke(instance, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return (ReturnType)Invoke(methodName, args); }

		/// <summary>
		/// Empty here, whereas Unity's Dispose releases the Java object reference.
		/// </summary>
		public void Dispose() { }
	}
}
