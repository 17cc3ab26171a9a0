// Stand-in for Unity's engine: the frame loop, the scene, instantiation, coroutines and trigger
// messages, and this stand-in's own host API (not Unity's) with which the player program and the
// tests register levels and resources, load a level, run frames, tap, press keys, read what OnGUI
// drew and the scene's objects, and reset everything for a new launch in the same process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed record GuiCall(string Kind, Rect Rect, string Text, string Style, Color TextColor);

	public static class Host
	{
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double resumeAt;
			public int lastFrame;
		}

		public const float FrameLength = 1f / 30f;

		// Unity's default Time.fixedDeltaTime: trigger messages come once per physics step of scaled
		// time, and what they destroy is gone before the next step.
		public const float PhysicsStep = 0.02f;

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static int? pendingLevel;
		static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<Type, FieldInfo[]> serialised = new Dictionary<Type, FieldInfo[]>();
		static readonly HashSet<string> reported = new HashSet<string>();
		static HashSet<(int, int)> overlapping = new HashSet<(int, int)>();
		static List<MonoBehaviour> pendingAwake;
		static Vector3? tapPoint;
		static double scaledTime;
		static double physicsTime;
		static int frame;

		// Exceptions thrown by the scripts; as in Unity, they are logged and the frame goes on.
		public static readonly List<Exception> Errors = new List<Exception>();

		// What OnGUI drew in the last frame.
		public static IReadOnlyList<GuiCall> GuiCalls { get { return GUI.calls; } }

		static Host() { Reset(); }

		public static void Reset(int? seed = null)
		{
			roots.Clear();
			resources.Clear();
			levels.Clear();
			pendingDestroy.Clear();
			routines.Clear();
			overlapping.Clear();
			Physics.ignored.Clear();
			Errors.Clear();
			reported.Clear();
			pendingLevel = null;
			pendingAwake = null;
			tapPoint = null;
			scaledTime = 0;
			physicsTime = 0;
			frame = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Time.realtimeSinceStartup = 0;
			Input.tapped = false;
			Input.key = KeyCode.None;
			Input.mousePosition = Vector3.zero;
			GUI.BeginFrame(null);
			RenderSettings.skybox = null;
			Application.loadedLevel = 0;
			Application.persistentDataPath = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH")
				?? Path.Combine(Path.GetTempPath(), "planet-defence", "files");
			Directory.CreateDirectory(Application.persistentDataPath);
			PlayerPrefs.Load();
			Random.generator = seed.HasValue ? new System.Random(seed.Value) : new System.Random();
		}

		public static void RegisterLevel(int index, Action build) { levels[index] = build; }

		public static void RegisterResource(string path, Object asset) { resources[path] = asset; }

		// An object outside the scene, as a prefab is: it gets no messages and Find doesn't see it.
		public static GameObject NewPrefab(string name) { return new GameObject(name, false); }

		// Replaces the scene by the level, keeping the objects marked with DontDestroyOnLoad.
		public static void LoadLevel(int index)
		{
			foreach (GameObject root in roots.ToArray())
				if (!root.keepOnLoad)
				{
					MarkDestroyed(root);
					roots.Remove(root);
				}
			Application.loadedLevel = index;
			pendingAwake = new List<MonoBehaviour>();
			levels[index]();
			List<MonoBehaviour> built = pendingAwake;
			pendingAwake = null;
			foreach (MonoBehaviour script in built)
				Awake(script);
		}

		public static void Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			scaledTime += Time.deltaTime;
			// Unity's realtimeSinceStartup follows the wall clock; here it only grows by each
			// frame's unscaled seconds.
			Time.realtimeSinceStartup += seconds;

			foreach (MonoBehaviour script in ActiveScripts())
				if (!script.started && Alive(script))
					Begin(script);
			// Unlike Unity, these physics steps call no FixedUpdate; they only send trigger
			// messages and carry out pending destroys.
			for (; physicsTime + PhysicsStep <= scaledTime + 1e-6; physicsTime += PhysicsStep)
			{
				Triggers();
				FlushDestroy();
			}
			foreach (MonoBehaviour script in ActiveScripts())
				if (Alive(script))
				{
					if (!script.started)
						Begin(script);
					Call(script, "Update");
				}
			// Coroutines resume after Update as in Unity, but no LateUpdate is ever called.
			RunRoutines();
			GUI.BeginFrame(tapPoint);
			// OnGUI runs once a frame here, while Unity calls it once for each GUI event, such as
			// layout, repaint and each input.
			foreach (MonoBehaviour script in ActiveScripts())
				if (script.started && Alive(script))
					Call(script, "OnGUI");

			tapPoint = null;
			Input.tapped = false;
			Input.key = KeyCode.None;
			FlushDestroy();
			if (pendingLevel.HasValue)
			{
				int level = pendingLevel.Value;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		// Frames of 1/30 s.
		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameLength); i > 0; i--)
				Frame(FrameLength);
		}

		// A tap at screen pixels with the origin top-left, as GUI rects are, then one frame.
		public static void Tap(float x, float y)
		{
			tapPoint = new Vector3(x, y, 0);
			Input.tapped = true;
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
			Frame(FrameLength);
		}

		// A key held for one frame.
		public static void Key(KeyCode key)
		{
			Input.key = key;
			Frame(FrameLength);
		}

		// Every object in the scene, active or not, parents before children.
		public static List<GameObject> SceneObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots.ToArray())
				Collect(root.transform, all);
			return all;
		}

		static void Collect(Transform node, List<GameObject> all)
		{
			all.Add(node.owner);
			foreach (Transform child in node.children)
				Collect(child, all);
		}

		static List<MonoBehaviour> ActiveScripts()
		{
			return SceneObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Alive(MonoBehaviour script)
		{
			return script.owner.activeInHierarchy && script.owner.components.Contains(script);
		}

		internal static void Created(MonoBehaviour script)
		{
			if (!script.gameObject.InScene)
				return;
			if (pendingAwake != null)
				pendingAwake.Add(script);
			else
				Awake(script);
		}

		static void Awake(MonoBehaviour script)
		{
			if (script.awoken)
				return;
			script.awoken = true;
			Call(script, "Awake");
		}

		static void Begin(MonoBehaviour script)
		{
			script.started = true;
			Awake(script);
			Call(script, "Start");
		}

		static void Call(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method;
			Type type = script.GetType();
			if (!messages.TryGetValue((type, message), out method))
				messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, script, message);
			}
		}

		static void Report(Exception e, MonoBehaviour script, string where)
		{
			Errors.Add(e);
			string text = e.GetType().Name + " in " + script.GetType().Name + "." + where + ": " + e.Message;
			// Unity logs an exception each time it is thrown. Here every one is kept in Errors,
			// but a repeated message is printed only once.
			if (reported.Add(text))
				Console.Error.WriteLine(text);
		}

		internal static (int, int) Pair(Collider a, Collider b) { return a.id < b.id ? (a.id, b.id) : (b.id, a.id); }

		static void Triggers()
		{
			List<Collider> colliders = SceneObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
			HashSet<(int, int)> now = new HashSet<(int, int)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					(int, int) pair = Pair(a, b);
					if (Physics.ignored.Contains(pair) || !a.Overlaps(b))
						continue;
					now.Add(pair);
					// Unlike Unity, no OnTriggerExit is sent when a pair stops overlapping, and no
					// Rigidbody is needed for these messages.
					string message = overlapping.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
					Send(a.gameObject, message, b);
					Send(b.gameObject, message, a);
				}
			overlapping = now;
		}

		static void Send(GameObject target, string message, Collider other)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				if (script.started)
					Call(script, message, other);
		}

		// Runs the routine to its next yield, as Unity does at once when a coroutine starts.
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (Step(routine))
				routines.Add(routine);
		}

		static bool Step(Routine routine)
		{
			routine.lastFrame = frame;
			try
			{
				if (!routine.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Report(e, routine.owner, "coroutine");
				return false;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			// Any yielded value other than WaitForSeconds, a nested coroutine included, waits only
			// for the next frame. Unity waits for a nested coroutine to finish.
			routine.resumeAt = scaledTime + (wait == null ? 0 : wait.seconds);
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine routine in routines.ToArray())
			{
				if (!Alive(routine.owner))
				{
					routines.Remove(routine);
					continue;
				}
				if (routine.lastFrame == frame || scaledTime + 1e-6 < routine.resumeAt)
					continue;
				if (!Step(routine))
					routines.Remove(routine);
			}
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null)
				pendingDestroy.Add(obj);
		}

		static void FlushDestroy()
		{
			foreach (Object obj in pendingDestroy.ToArray())
			{
				GameObject gameObject = obj as GameObject;
				if (gameObject != null && !gameObject.destroyed)
				{
					// OnDestroy is never sent here, unlike Unity.
					MarkDestroyed(gameObject);
					gameObject.node.parent = null;
				}
				Component component = obj as Component;
				if (component != null && !(component is Transform))
					component.owner.components.Remove(component);
			}
			pendingDestroy.Clear();
		}

		static void MarkDestroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Transform child in gameObject.node.children)
				MarkDestroyed(child.owner);
		}

		internal static void KeepOnLoad(Object target)
		{
			Transform root = target is GameObject ? ((GameObject)target).transform : ((Component)target).transform;
			while (root.parent != null)
				root = root.parent;
			root.gameObject.keepOnLoad = true;
		}

		// A deep copy named "(Clone)": scripts keep their public fields, and references inside the
		// copied hierarchy point at the copy. Awake runs at once.
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is GameObject ? (GameObject)original : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			GameObject copy = CopyTree(source, map, scripts);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					foreach (FieldInfo field in SerialisedFields(pair.Key.GetType()))
						field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			roots.Add(copy);
			// Unlike Unity, no OnEnable follows the clone's Awake.
			foreach (MonoBehaviour script in scripts)
				Awake(script);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, List<MonoBehaviour> scripts)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components)
			{
				if (component is Transform)
					continue;
				Component twin = (Component)Activator.CreateInstance(component.GetType(), true);
				copy.Attach(twin);
				map[component] = twin;
				if (twin is MonoBehaviour)
					scripts.Add((MonoBehaviour)twin);
			}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, map, scripts).transform.parent = copy.transform;
			return copy;
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			Object asset = value as Object;
			if (asset != null)
				return map.ContainsKey(asset) ? map[asset] : asset;
			GUIStyle style = value as GUIStyle;
			if (style != null)
				return style.Copy();
			Array array = value as Array;
			if (array == null)
				return value;
			Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
			for (int i = 0; i < array.Length; i++)
				copy.SetValue(CopyValue(array.GetValue(i), map), i);
			return copy;
		}

		// A script's public fields, as Unity serialises them; all fields of the engine's own components.
		static FieldInfo[] SerialisedFields(Type type)
		{
			FieldInfo[] fields;
			if (serialised.TryGetValue(type, out fields))
				return fields;
			List<FieldInfo> found = new List<FieldInfo>();
			bool script = typeof(MonoBehaviour).IsAssignableFrom(type);
			for (Type level = type; level != typeof(MonoBehaviour) && level != typeof(Component); level = level.BaseType)
				foreach (FieldInfo field in level.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!script || (field.IsPublic && !field.IsInitOnly))
						found.Add(field);
			return serialised[type] = found.ToArray();
		}

		// What Unity's deserialisation gives a script's public fields: no null strings or arrays, and
		// a GUIStyle named after its field.
		internal static void ApplySerialisedDefaults(MonoBehaviour script)
		{
			foreach (FieldInfo field in SerialisedFields(script.GetType()))
			{
				object value = field.GetValue(script);
				if (field.FieldType == typeof(GUIStyle))
					field.SetValue(script, new GUIStyle { name = field.Name });
				else if (value == null && field.FieldType == typeof(string))
					field.SetValue(script, "");
				else if (value == null && field.FieldType.IsArray)
					field.SetValue(script, Array.CreateInstance(field.FieldType.GetElementType(), 0));
			}
		}
	}
}
