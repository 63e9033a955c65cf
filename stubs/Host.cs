// Stand-in for the Unity engine's player loop (not Unity itself). Host is the part that Unity keeps
// to itself: the start and the tests register the scenes, load one, press keys and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static string pendingLevel;
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, Action> levels = new Dictionary<string, Action>();

		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			internal double wakeAt;
			internal int frame;
		}

		/// <summary>
		/// The address that Application.OpenURL opened last.
		/// </summary>
		public static string LastURL { get; internal set; }
		/// <summary>
		/// Set by Application.Quit: the host ends.
		/// </summary>
		public static bool Quitting { get; internal set; }
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		public static void RegisterLevel(string name, Action build) {
			levels[name] = build;
		}

		/// <summary>
		/// Destroys every object of the current scene and builds the one registered under name.
		/// </summary>
		public static void Load(string name) {
			Unload();
			Application.loadedLevelName = name;
			levels[name]();
		}

		static void Unload() {
			Objects.ToList().ForEach(o => o.DestroyNow());
			destroyQueue.Clear();
			Physics2D.touching.Clear();
		}

		public static void Press(KeyCode key) {
			if (Input.held.Add(key)) {
				Input.down.Add(key);
			}
		}

		public static void Release(KeyCode key) {
			if (Input.held.Remove(key)) {
				Input.up.Add(key);
			}
		}

		/// <summary>
		/// One frame: Start for new components, Update, coroutines and timers, triggers and
		/// visibility, then the destroys and the level load that the frame asked for.
		/// </summary>
		public static void Step(float deltaTime) {
			Time.frameCount++;
			Time.now += deltaTime;
			Time.deltaTime = deltaTime;
			MonoBehaviour[] behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started)) {
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				behaviour.Send("Update");
			}
			foreach (Routine routine in routines.ToArray()) {
				if (!(routine.owner is null) && (!routine.owner || !routine.owner.gameObject.activeInHierarchy)) {
					routines.Remove(routine);
				} else if (Time.frameCount > routine.frame && Time.now + 1e-4 >= routine.wakeAt) {
					Resume(routine);
				}
			}
			Physics2D.Simulate();
			Camera.Look();
			Input.down.Clear();
			Input.up.Clear();
			destroyQueue.ToList().ForEach(o => o.DestroyNow());
			destroyQueue.Clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>
		/// Runs action after seconds of game time, whatever scene is loaded then.
		/// </summary>
		internal static void After(float seconds, Action action) {
			Resume(new Routine { body = Wait(seconds, action) });
		}

		static IEnumerator Wait(float seconds, Action action) {
			yield return new WaitForSeconds(seconds);
			action();
		}

		internal static void Resume(Routine routine) {
			bool more = false;
			Guard(() => more = routine.body.MoveNext());
			routines.Remove(routine);
			if (more) {
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.wakeAt = Time.now + (wait == null ? 0 : wait.seconds);
				routine.frame = Time.frameCount;
				routines.Add(routine);
			}
		}

		/// <summary>
		/// As the engine does, an exception in a script is printed and the frame goes on.
		/// </summary>
		internal static void Guard(Action action) {
			try {
				action();
			} catch (Exception e) {
				Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
			}
		}

		/// <summary>
		/// A fresh start of the application, as a new process would have it.
		/// </summary>
		public static void Reset() {
			Unload();
			routines.Clear();
			Input.held.Clear();
			Input.down.Clear();
			Input.up.Clear();
			pendingLevel = null;
			Application.loadedLevelName = null;
			Time.now = 0;
			Time.frameCount = 0;
			LastURL = null;
			Quitting = false;
			Random.InitState(0);
			Advertisements.Advertisement.isInitialized = false;
			com.unity.game.Start.started.Clear();
			com.unity.game.Interstitial.loaded.Clear();
		}
	}

	public static class Time {
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { A, D, J, K, Escape }

	/// <summary>
	/// Keys that the host presses and releases; down and up are each true for one frame.
	/// </summary>
	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) {
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return up.Contains(key);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Host.pendingLevel = name;
		}

		public static void OpenURL(string url) {
			Host.LastURL = url;
			Console.WriteLine("Open URL: " + url);
		}

		public static void Quit() {
			Host.Quitting = true;
			Console.WriteLine("Application.Quit");
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine("Warning: " + message);
		}

		public static void LogWarning(object message, Object context) {
			LogWarning(message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public class UnityException : Exception {
		public UnityException() {
		}

		public UnityException(string message) : base(message) {
		}
	}

	/// <summary>
	/// Blank placeholders: there is no art or sound here.
	/// </summary>
	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Console.WriteLine("Play clip " + clip?.name + " at " + position);
		}
	}
}
