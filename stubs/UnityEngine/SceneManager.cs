// Stand-in for the Unity engine, not its code: scene loading. The host registers a builder for
// each scene name; a load replaces every object with what that builder makes.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static string next;
		static float loadTime;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string sceneName)
		{
			next = sceneName;
			loadTime = Time.time;
		}

		/// <summary>Takes effect 0.5 s of game time later.</summary>
		public static void LoadSceneAsync(string sceneName)
		{
			next = sceneName;
			loadTime = Time.time + 0.5f;
		}

		internal static void Update()
		{
			if (next == null || Time.time < loadTime)
			{
				return;
			}
			string sceneName = next;
			next = null;
			Engine.roots.Clear();
			scenes[sceneName]();
		}
	}
}
