// Stand-in for the Unity engine: input, time, screen, preferences, scene loading, and the frame loop
// that the host calls once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode
	{
		Escape
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// What the host set for this frame.
	/// </summary>
	public static class Input
	{
		internal static List<Touch> touches = new List<Touch>();
		internal static List<KeyCode> keys = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Time
	{
		internal static double now;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		public static int width { get { return 896; } }
		public static int height { get { return 504; } }
	}

	/// <summary>
	/// Kept in memory for as long as the program runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		internal static string pending;

		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Carried out at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			pending = name;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum SendMessageOptions
	{
		DontRequireReceiver
	}

	public enum ForceMode
	{
		Impulse
	}

	/// <summary>
	/// The engine's frame loop. The host registers its scenes, sets a frame's touches, keys and
	/// click, and calls Frame once a frame.
	/// </summary>
	public static class Engine
	{
		/// <summary>The scenes that LoadLevel builds, by name.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>The screen's lines from the last GUI pass.</summary>
		public static List<string> Lines = new List<string>();

		internal static List<GameObject> scene = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static int frame;

		public static void Touch(Vector2 position)
		{
			Input.touches.Add(new Touch { position = position, phase = TouchPhase.Began });
		}

		public static void Key(KeyCode key)
		{
			Input.keys.Add(key);
		}

		public static void Click(string text)
		{
			GUI.click = text;
		}

		/// <summary>
		/// Runs one frame of that many seconds; true when it ended by loading a scene.
		/// </summary>
		public static bool Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds;
			Time.now += seconds;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour && started.Add(behaviour))
				{
					Call(behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour)
				{
					Call(behaviour, "Update", null);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (!routine.owner || (routine.frame < frame && routine.time <= Time.now && !routine.Step()))
				{
					routines.Remove(routine);
				}
			}
			GUI.lines = new List<string>();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour)
				{
					Call(behaviour, "OnGUI", null);
				}
			}
			Lines = GUI.lines;
			GUI.click = null;
			foreach (GameObject obj in scene.ToArray())
			{
				if (obj.destroyAt <= Time.now)
				{
					Remove(obj);
				}
			}
			Input.touches.Clear();
			Input.keys.Clear();
			if (Application.pending == null)
			{
				return false;
			}
			foreach (GameObject obj in scene.ToArray())
			{
				Remove(obj);
			}
			Application.loadedLevelName = Application.pending;
			Application.pending = null;
			Action build;
			if (Scenes.TryGetValue(Application.loadedLevelName, out build))
			{
				build();
			}
			return true;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject obj in scene)
			{
				foreach (Component component in obj.components)
				{
					if (component is MonoBehaviour)
					{
						behaviours.Add((MonoBehaviour)component);
					}
				}
			}
			return behaviours;
		}

		static void Remove(GameObject obj)
		{
			scene.Remove(obj);
			obj.destroyed = true;
			foreach (Component component in obj.components)
			{
				component.destroyed = true;
			}
		}

		/// <summary>
		/// Calls a method by name, whatever its access, with the value where it takes one.
		/// </summary>
		internal static object Call(object target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return null;
			}
			return method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
		}

		internal static void Start(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			if (routine.Step())
			{
				routines.Add(routine);
			}
		}

		/// <summary>
		/// A coroutine: after yield return null it resumes next frame, after WaitForSeconds once
		/// that much game time has passed.
		/// </summary>
		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double time;

			public bool Step()
			{
				if (!body.MoveNext())
				{
					return false;
				}
				WaitForSeconds wait = body.Current as WaitForSeconds;
				frame = Engine.frame;
				time = Time.now + (wait == null ? 0 : wait.seconds);
				return true;
			}
		}
	}
}
