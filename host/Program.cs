/*
 * Turns each input line into simulated device input and engine frames, then reports what the game
 * holds. Main calls Start once and passes every later line to Run, which splits the line into
 * words and picks a command. Commands change Input through Finger or Wait, or set fields directly,
 * and every frame advances through Engine.Step. Number and Named turn argument words into values
 * or throw FormatException, which Run catches so that it can report the line as unreadable. Show
 * prints saved settings, the GUI draws of the last frame and each active object with its
 * components.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: loads scene 0 on a fresh install, then plays frames of 1/60 s from the commands typed on
/// standard input, one a line, printing what a player would see and hear.
/// </summary>
public static class Program {

	public static void Main () {
		Start (0);
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	/// <summary>
	/// The invariant culture makes parsing and printing use a dot for decimals. The builder must be
	/// set before Load, because Load calls it. The final Step runs Awake and Start of the new
	/// scene, so the first command meets scripts that are already set up.
	/// </summary>
	public static void Start (int level) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.build = Scenes.Build;
		Engine.Reset ();
		Engine.Load (level);
		Engine.Step ();
	}

	public static void Run (string line) {
		// Runs of spaces or tabs count as one separator. A blank line yields no words and is
		// ignored without a message.
		string[] words = line.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try {
			switch (words[0]) {
			// A tap is one Began frame and one Ended frame at the same pixel, then 0.1 s (6 idle
			// frames) with no finger.
			case "tap":
				Vector2 at = new Vector2 (Number (words, 1), Number (words, 2));
				Finger (at, new Vector2 (), TouchPhase.Began);
				Finger (at, new Vector2 (), TouchPhase.Ended);
				Wait (0.1f);
				break;
			case "drag":
				Vector2 from = new Vector2 (Number (words, 1), Number (words, 2)), to = new Vector2 (Number (words, 3), Number (words, 4));
				// The optional fifth word is the duration in seconds, 0.5 if it is left out.
				// Example: "drag 0 0 100 0 0.2" gives round(12) = 12 Moved frames, each with a
				// deltaPosition of about 8.33 px. A zero or negative duration still gives one
				// step.
				int steps = Math.Max (1, (int)Math.Round ((words.Length > 5 ? Number (words, 5) : 0.5f) * 60));
				Finger (from, new Vector2 (), TouchPhase.Began);
				for (int i = 1; i <= steps; i++) {
					// Lerp works on Vector3, and the result converts back to Vector2 by dropping
					// z.
					Vector2 last = Vector3.Lerp (from, to, (i - 1f) / steps), now = Vector3.Lerp (from, to, (float)i / steps);
					Finger (now, now - last, TouchPhase.Moved);
				}
				Finger (to, new Vector2 (), TouchPhase.Ended);
				// No Step follows this, so the touch-free state only holds for the frames that
				// later commands run.
				Input.touches = new Touch[0];
				break;
			case "tilt":
				// Only the y axis of the tilt is set, and it stays in effect until the next tilt
				// command.
				Input.acceleration = new Vector3 (0, Number (words, 1), 0);
				break;
			case "puck":
				Transform puck = Engine.objects.Find (o => o.name == "Puck").transform;
				// Moves the puck in x and z only, keeping its current height.
				puck.position = new Vector3 (Number (words, 1), puck.position.y, Number (words, 2));
				break;
			case "hit":
				// Collide queues enter, stay and exit for the next three frames. Waiting exactly 3
				// frames lets the whole contact play out before the next command.
				Engine.Collide (Named (words, 1), Named (words, 2));
				Wait (3 / 60f);
				break;
			case "wait":
				Wait (Number (words, 1));
				break;
			case "show":
				Show ();
				break;
			default:
				// Unknown commands share the FormatException path, so they print the same "can't
				// read" message as a bad argument.
				throw new FormatException ();
			}
		} catch (FormatException) {
			Console.WriteLine ("can't read: " + line);
		}
	}

	/// <summary>
	/// A missing argument and text that is not a float both end as FormatException, which is the
	/// only exception Run catches.
	/// </summary>
	static float Number (string[] words, int index) {
		if (index >= words.Length)
			throw new FormatException ();
		return float.Parse (words[index], CultureInfo.InvariantCulture);
	}

	static GameObject Named (string[] words, int index) {
		// A missing argument becomes a null name. Any name that matches no object makes the
		// command unreadable.
		string name = index < words.Length ? words[index] : null;
		GameObject named = Engine.objects.Find (o => o.name == name);
		if (named == null)
			throw new FormatException ();
		return named;
	}

	static void Finger (Vector2 position, Vector2 moved, TouchPhase phase) {
		// Replaces all touches with this single one, then plays exactly one frame.
		Input.touches = new[] { new Touch { position = position, deltaPosition = moved, phase = phase } };
		Engine.Step ();
	}

	static void Wait (float seconds) {
		// Rounds to whole frames: 0.1 s gives 6 frames, and anything below 1/120 s gives none.
		// Touches are cleared first even when no frame runs.
		Input.touches = new Touch[0];
		for (int i = (int)Math.Round (seconds * 60); i > 0; i--)
			Engine.Step ();
	}

	static void Show () {
		// PlayerPrefs.values is a SortedDictionary, so keys print in sorted order.
		string saved = "";
		foreach (var pair in PlayerPrefs.values)
			saved += " " + pair.Key + "=" + pair.Value;
		Console.WriteLine ("level {0}, {1}, time scale {2}, saved:{3}", Application.loadedLevel, Screen.orientation, Time.timeScale, saved);
		foreach (var drawn in GUI.drawn)
			Console.WriteLine ("GUI drew {0} over {1}, alpha {2:0.###}", drawn.texture.name, drawn.rect, drawn.color.a);
		// Pixel positions come from the first active object whose camera is enabled. With none,
		// the pixel part is left out.
		GameObject view = Engine.objects.Find (o => o.activeInHierarchy && o.GetComponent<Camera> () != null && o.GetComponent<Camera> ().enabled);
		foreach (GameObject o in Engine.objects) {
			if (!o.activeInHierarchy)
				continue;
			string state = o.name + " " + o.transform.position;
			if (view != null && o.GetComponent<Renderer> () != null) {
				Vector3 pixel = view.GetComponent<Camera> ().WorldToScreenPoint (o.transform.position);
				state += string.Format (" at pixel ({0:0}, {1:0})", pixel.x, pixel.y);
			}
			// GUITexture is tested before Behaviour because it is itself a Behaviour. In the other
			// order it would print only as on or off.
			foreach (Component c in o.components) {
				if (c is GUITexture)
					state += string.Format (", GUITexture {0} {1} {2}", ((GUITexture)c).enabled ? "shown" : "hidden", Name (((GUITexture)c).texture), ((GUITexture)c).GetScreenRect ());
				else if (c is Behaviour)
					state += ", " + c.GetType ().Name + (((Behaviour)c).enabled ? " on" : " off");
				else if (c is Renderer)
					state += ", Renderer " + Name (((Renderer)c).material.mainTexture);
				else if (c is Rigidbody)
					state += ", Rigidbody " + (((Rigidbody)c).isKinematic ? "kinematic " : "moving ") + ((Rigidbody)c).velocity;
			}
			Console.WriteLine (state);
		}
	}

	static string Name (UnityEngine.Object art) {
		return art == null ? "none" : art.name;
	}
}
