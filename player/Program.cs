// The start: loads "demo", or the scene named as the argument, and plays it from commands read one
// a line, printing the game's state after each. Unity's own part, the frames, is the stand-in's.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public const float DeltaTime = 0.02f;
	static readonly string[] Panels = { "logo", "heaven", "play", "combo", "ultimate", "win", "gameOver", "loadingTH2", "loadingTH3" };

	public static void Main(string[] args) {
		Scenes.Register();
		Host.Load(args.Length > 0 ? args[0] : "demo");
		Console.WriteLine(Status());
		string line;
		while (!Host.Quitting && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) {
				continue;
			}
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine("error: " + e.Message);
			}
			Console.WriteLine(Status());
		}
	}

	/// <summary>
	/// wait S; key K S; click M; hold M S; send O M.
	/// </summary>
	public static void Run(string line) {
		string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch (word[0] + " " + word.Length) {
		case "wait 2":
			Frames(Seconds(word[1]), null);
			break;
		case "key 3":
			KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), word[1], true);
			float seconds = Seconds(word[2]);
			Host.Press(key);
			Frames(seconds, null);
			Host.Release(key);
			break;
		case "click 2":
			Frames(DeltaTime, word[1]);
			break;
		case "hold 3":
			Frames(Seconds(word[2]), word[1]);
			break;
		case "send 3":
			Find(word[1]).SendMessage(word[2]);
			Frames(DeltaTime, null);
			break;
		default:
			throw new ArgumentException("unknown command: " + line.Trim());
		}
	}

	static float Seconds(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Runs the frames of that many seconds, calling button before each as its UI button would.
	/// </summary>
	static void Frames(float seconds, string button) {
		for (int i = Math.Max(1, (int)Math.Round(seconds / DeltaTime)); i > 0 && !Host.Quitting; i--) {
			if (button != null) {
				Click(button);
			}
			Host.Step(DeltaTime);
		}
	}

	static void Click(string method) {
		foreach (GameObject o in Host.Objects.Where(o => o.activeInHierarchy)) {
			foreach (MonoBehaviour behaviour in o.GetComponents<MonoBehaviour>()) {
				MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
				if (found != null && found.DeclaringType.IsSubclassOf(typeof(MonoBehaviour))) {
					found.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
		throw new ArgumentException("no active object has " + method);
	}

	public static GameObject Find(string name) {
		GameObject found = Host.Objects.FirstOrDefault(o => o.name == name);
		if (found == null) {
			throw new ArgumentException("no object named " + name);
		}
		return found;
	}

	/// <summary>
	/// The scene and time; the player, the camera and each enemy; the panels shown.
	/// </summary>
	public static string Status() {
		StringBuilder status = new StringBuilder(Application.loadedLevelName + " t=" + Time.time.ToString("F2", CultureInfo.InvariantCulture));
		GameObject hobo = GameObject.FindGameObjectWithTag("Hobo");
		if (hobo != null) {
			status.Append(" | Hobo " + hobo.transform.position + " hp " + Fill("hpHobo") + " action " + hobo.GetComponent<Animator>().GetInteger("action"));
			status.Append(" | camera " + Camera.main.transform.position);
		}
		foreach (GameObject o in Host.Objects.Where(o => o.GetComponent<CommonProperties>() != null)) {
			status.Append(" | " + o.name + " " + o.transform.position + " " + (o.GetComponent<Animator>().state ?? "-"));
		}
		status.Append(" | shown:");
		foreach (GameObject o in Host.Objects.Where(o => o.activeSelf && Panels.Contains(o.name))) {
			status.Append(" " + o.name);
		}
		GameObject info = Host.Objects.FirstOrDefault(o => o.name == "enemyInfo");
		if (info != null && info.activeSelf) {
			status.Append(" | enemy info " + Fill("health"));
		}
		return status.ToString();
	}

	static string Fill(string bar) {
		return Find(bar).GetComponent<Image>().fillAmount.ToString("F2", CultureInfo.InvariantCulture);
	}
}
