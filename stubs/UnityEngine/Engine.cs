// A plain stand-in for the Unity engine, not the engine: the frame loop that the host runs, and
// the engine's static services that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// The host's side: what the engine's player does with a scene.
	public static class Engine
	{
		internal static readonly List<Object> s_Destroys = new List<Object>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> s_Invokes = new List<(MonoBehaviour, string, float)>();
		static List<MonoBehaviour> s_Asleep;

		// Builds the named scene's objects; set by the host, called by Application.LoadLevel.
		public static Action<string> SceneBuilder;

		internal static void Load(string name)
		{
			s_Asleep = new List<MonoBehaviour>();
			SceneBuilder(name);
			List<MonoBehaviour> loaded = s_Asleep;
			s_Asleep = null;
			foreach (MonoBehaviour behaviour in loaded) Wake(behaviour);
		}

		// Awake, then OnEnable, once the behaviour's object is active; a scene wakes when it is
		// fully built.
		internal static void Wake(MonoBehaviour behaviour)
		{
			if (s_Asleep != null) { s_Asleep.Add(behaviour); return; }
			if (!behaviour || !behaviour.gameObject.activeInHierarchy) return;
			if (!behaviour.m_Awake)
			{
				behaviour.m_Awake = true;
				behaviour.Call("Awake");
			}
			if (behaviour.enabled) behaviour.Call("OnEnable");
		}

		internal static void Wake(GameObject go)
		{
			if (s_Asleep != null) return;
			foreach (Component component in go.m_Components.ToArray())
			{
				if (component is MonoBehaviour behaviour) Wake(behaviour);
			}
			foreach (Transform child in go.transform.m_Children.ToArray()) Wake(child.gameObject);
		}

		static void Send(string method, bool started)
		{
			foreach (Object found in Object.FindObjectsOfType(typeof(MonoBehaviour)))
			{
				MonoBehaviour behaviour = (MonoBehaviour)found;
				if (behaviour && behaviour.enabled && behaviour.m_Awake && behaviour.m_Started == started && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.m_Started = true;
					behaviour.Call(method);
				}
			}
		}

		public static void Frame()
		{
			Send("Start", false);
			Send("Update", true);
			foreach (var invoke in s_Invokes.ToArray())
			{
				if (invoke.time <= Time.time + Time.deltaTime / 2)
				{
					s_Invokes.Remove(invoke);
					if (invoke.behaviour && invoke.behaviour.gameObject.activeInHierarchy) invoke.behaviour.Call(invoke.method);
				}
			}
			Send("LateUpdate", true);
			foreach (Object obj in s_Destroys.ToArray()) obj.DestroyNow();
			s_Destroys.Clear();
			Time.time += Time.deltaTime;
			Input.s_Clicked = false;
			Input.s_Key = KeyCode.None;
		}
	}

	public static class Time
	{
		public const float deltaTime = 0.02f;
		internal static float time;
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }

		// Destroys every object not kept with DontDestroyOnLoad, then builds the named scene.
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in GameObject.s_All.ToArray())
			{
				if (!go.m_Kept && !go.transform.parent) go.DestroyNow();
			}
			loadedLevelName = name;
			Engine.Load(name);
		}
	}

	// Held in memory only.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> s_Ints = new Dictionary<string, int>();

		public static bool HasKey(string key) { return s_Ints.ContainsKey(key); }
		public static int GetInt(string key) { return s_Ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { s_Ints[key] = value; }
		public static void DeleteAll() { s_Ints.Clear(); }
	}

	public enum KeyCode { None, Escape }

	// The host sets a click or a key, which lasts one frame.
	public static class Input
	{
		internal static bool s_Clicked;
		internal static KeyCode s_Key;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) { return button == 0 && s_Clicked; }
		public static bool GetKeyDown(KeyCode key) { return key == s_Key; }

		public static void Click(float x, float y)
		{
			mousePosition = new Vector3(x, y, 0);
			s_Clicked = true;
		}

		public static void Press(KeyCode key) { s_Key = key; }
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
