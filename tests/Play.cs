using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the host does: a fresh install, the host's scenes and its typed commands, with
/// what was printed kept for the asserts.
/// </summary>
public abstract class Play : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter ();

	protected Play () {
		Console.SetOut (printed);
	}

	public void Dispose () {
		Console.SetOut (console);
	}

	protected static void Start (int level) {
		Program.Start (level);
	}

	protected static void Do (params string[] lines) {
		foreach (string line in lines)
			Program.Run (line);
	}

	// What was printed since the last call.
	protected string Heard () {
		string text = printed.ToString ();
		printed.GetStringBuilder ().Clear ();
		return text;
	}

	protected static GameObject Find (string name) {
		return Engine.objects.Find (o => o.name == name);
	}

	protected static T Part<T> (string name) where T : Component {
		return Find (name).GetComponent<T> ();
	}

	protected static Vector3 At (string name) {
		return Find (name).transform.position;
	}

	protected static string Look (string name) {
		GUITexture gui = Part<GUITexture> (name);
		return gui != null ? gui.texture.name : Part<Renderer> (name).material.mainTexture.name;
	}

	protected static bool Shown (string name) {
		GUITexture gui = Part<GUITexture> (name);
		return gui.enabled && gui.gameObject.activeInHierarchy;
	}

	protected static void Tap (string name) {
		Rect r = Part<GUITexture> (name).GetScreenRect ();
		Do (FormattableString.Invariant ($"tap {r.x + r.width / 2} {r.y + r.height / 2}"));
	}

	// A finger put on the object as the game camera shows it, moved by dx and dy pixels.
	protected static void Drag (string name, float dx, float dy) {
		Vector3 p = Part<Camera> ("Main Camera").WorldToScreenPoint (At (name));
		Do (FormattableString.Invariant ($"drag {p.x} {p.y} {p.x + dx} {p.y + dy}"));
	}

	protected static void SinglePlayer () {
		Do ("wait 2");
		Tap ("singlePlayer");
		Do ("wait 1.5");
	}

	protected static void TwoPlayers () {
		Do ("wait 2");
		Tap ("twoPlayer");
		Tap ("paddleTwo");
		Tap ("OK");
		Tap ("paddleThree");
		Tap ("OK");
		Do ("wait 1.5");
	}

	protected static void Near (Vector3 expected, Vector3 actual, float within = 0.001f) {
		Assert.True ((expected - actual).sqrMagnitude < within * within, expected + " expected, was " + actual);
	}
}
