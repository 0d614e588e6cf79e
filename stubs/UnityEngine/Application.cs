// A stand-in for the Unity engine, not Unity itself: levels built in code, the frame loop, saved
// ints, input set by the host, time and the log.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		// The build's list of levels, filled by the host: each builds one level in code.
		public static readonly List<Action> levels = new List<Action> ();
		static int next = -1;

		public static int loadedLevel { get; private set; }

		public static int levelCount { get { return levels.Count; } }

		public static bool isPlaying { get; private set; }

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index)
		{
			next = index;
		}

		public static void Quit ()
		{
			isPlaying = false;
		}

		// Plays frames until there are that many or Quit is called.
		public static void Play (int frames)
		{
			isPlaying = true;
			EndFrame ();
			for (int i = 0; i < frames && isPlaying; i++) {
				foreach (MonoBehaviour script in Scripts ().Where (s => !s.started)) {
					script.started = true;
					GameObject.Call (script, "Start", null);
				}
				foreach (MonoBehaviour script in Scripts ()) {
					GameObject.Call (script, "FixedUpdate", null);
				}
				Physics2D.Step (Time.fixedDeltaTime);
				foreach (MonoBehaviour script in Scripts ()) {
					GameObject.Call (script, "Update", null);
				}
				Input.keys.Clear ();
				EndFrame ();
			}
		}

		static MonoBehaviour[] Scripts ()
		{
			return GameObject.scene.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToArray ();
		}

		static void EndFrame ()
		{
			GameObject.scene.RemoveAll (g => g.destroyed);
			if (next >= 0) {
				GameObject.scene.ForEach (g => g.destroyed = true);
				GameObject.scene.Clear ();
				loadedLevel = next;
				next = -1;
				levels [loadedLevel] ();
			}
		}
	}

	// Kept in memory.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	// Held axes and buttons, and this frame's keys, all set by the host.
	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static readonly HashSet<string> buttons = new HashSet<string> ();
		public static readonly HashSet<string> keys = new HashSet<string> ();

		public static float GetAxisRaw (string axisName)
		{
			return axes.TryGetValue (axisName, out float value) ? value : 0;
		}

		public static bool GetButton (string buttonName)
		{
			return buttons.Contains (buttonName);
		}

		public static bool GetKeyDown (string name)
		{
			return keys.Contains (name);
		}
	}

	public static class Time
	{
		public static readonly float deltaTime = 0.02f;
		public static readonly float fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}
