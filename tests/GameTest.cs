using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine holds one scene for the whole process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a new process would, in the scene it names, with the player's
/// scenes, and plays it with the player's commands. No script may throw on the way.
/// </summary>
public abstract class GameTest : IDisposable {
	readonly StringWriter output = new StringWriter();

	protected void Start(string scene) {
		Console.SetOut(output);
		Host.Reset();
		typeof(StartGame).GetField("countPlay", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
		Scenes.Register();
		Host.Load(scene);
		Play("wait 0.02");
	}

	public void Dispose() {
		Assert.Equal(0, Count("Exception: "));
	}

	protected static void Play(params string[] lines) {
		foreach (string line in lines) {
			Program.Run(line);
		}
	}

	/// <summary>
	/// Runs frames until done holds, for at most seconds.
	/// </summary>
	protected static void Until(Func<bool> done, float seconds) {
		for (float t = 0; !done(); t += Program.DeltaTime) {
			Assert.True(t < seconds, "still waiting after " + seconds + " s");
			Host.Step(Program.DeltaTime);
		}
	}

	protected int Count(string text) {
		return Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
	}

	protected static Transform At(string name, float x, float y) {
		Transform transform = Program.Find(name).transform;
		transform.position = new Vector3(x, y, y);
		return transform;
	}

	protected static Vector3 Position(string name) {
		return Program.Find(name).transform.position;
	}

	protected static int Action {
		get { return Program.Find("Hobo").GetComponent<Animator>().GetInteger("action"); }
	}

	protected static string State(string name) {
		return Program.Find(name).GetComponent<Animator>().state;
	}

	protected static bool Shown(string name) {
		return Program.Find(name).activeSelf;
	}

	protected static float Fill(string name) {
		return Program.Find(name).GetComponent<Image>().fillAmount;
	}

	protected static bool Gone(string name) {
		return Host.Objects.All(o => o.name != name);
	}
}
