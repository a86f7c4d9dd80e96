// Stand-in for the Unity engine, not its code: the frame loop that the host drives, and the
// engine services that the game's scripts call (time, input, screen, saved values, resources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static readonly List<(MonoBehaviour b, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		internal static readonly List<(MonoBehaviour b, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();

		/// <summary>Every active object of the scene, parents before children.</summary>
		public static IEnumerable<GameObject> Active() => roots.ToArray().SelectMany(Active);

		internal static IEnumerable<GameObject> Active(GameObject go)
		{
			if (!go.activeSelf)
			{
				yield break;
			}
			yield return go;
			foreach (Transform child in go.transform)
			{
				foreach (GameObject g in Active(child.gameObject))
				{
					yield return g;
				}
			}
		}

		internal static object Call(object target, string method) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);

		static bool Live(MonoBehaviour b) => b.gameObject.activeInHierarchy;

		/// <summary>
		/// One frame: Awake then Start of new behaviours, FixedUpdate and Update, coroutines started
		/// before this frame, due invokes; then the destroyed objects go and a due scene load is made.
		/// </summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			var running = routines.ToArray();
			var list = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in list.Where(b => !b.awoken && Live(b)))
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			foreach (MonoBehaviour b in list.Where(b => !b.started && b.enabled && Live(b)))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (string method in new[] { "FixedUpdate", "Update" })
			{
				foreach (MonoBehaviour b in list.Where(b => b.started && b.enabled && Live(b)))
				{
					Call(b, method);
				}
			}
			foreach (var r in running.Where(r => !Live(r.b) || !r.routine.MoveNext()))
			{
				routines.Remove(r);
			}
			foreach (var i in invokes.Where(i => Time.time >= i.at).ToArray())
			{
				invokes.Remove(i);
				if (Live(i.b))
				{
					Call(i.b, i.method);
				}
			}
			foreach (GameObject go in destroyed)
			{
				go.transform.Detach();
			}
			destroyed.Clear();
			Input.buttonUp = false;
			SceneManagement.SceneManager.Update();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>Frames run at 60 a second, scaled by timeScale.</summary>
		public static float deltaTime => timeScale / 60f;
		public static float time { get; internal set; }
	}

	public static class Input
	{
		/// <summary>Set by the host when a touch ends; cleared at the end of the frame.</summary>
		public static bool buttonUp;

		public static bool GetMouseButtonUp(int button) => buttonUp;
	}

	public static class Screen
	{
		public static int height;
	}

	/// <summary>Saved values, kept in memory.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public class TextAsset : Object
	{
		readonly string text;

		public TextAsset(string text)
		{
			this.text = text;
		}

		public override string ToString() => text;
	}

	public static class Resources
	{
		/// <summary>Prefab builders by path, registered by the host.</summary>
		public static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

		/// <summary>A text file of Resources/ as a TextAsset, else a new copy of the prefab, outside the scene.</summary>
		public static Object Load(string path, Type type)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			if (File.Exists(file))
			{
				return new TextAsset(File.ReadAllText(file));
			}
			GameObject go = prefabs[path]();
			go.transform.Detach();
			return type == typeof(GameObject) ? go : go.GetComponent(type);
		}

		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>The device: it has no motor here, so it says that it vibrated.</summary>
	public static class Handheld
	{
		public static void Vibrate()
		{
			Console.WriteLine("(the device vibrates)");
		}
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);

		public static float Min(float a, float b) => Math.Min(a, b);

		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

		public static float Round(float f) => MathF.Round(f);

		public static int RoundToInt(float f) => (int)MathF.Round(f);
	}
}
