// A stand-in for the Unity engine: the frame loop, time, input, the screen, saved settings and the device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	// The engine's part, called by the host: builds nothing itself, runs the frames of what the host built.
	public static class Engine {
		public const float frameTime = 1 / 60f;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		public static Action<int> build;
		internal static int pendingLevel = -1;
		static int frame;
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Contact> contacts = new List<Contact> ();
		static readonly Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		class Contact {
			public GameObject a, b;
			public int stage;
		}

		// A fresh install: nothing saved, time at zero, no fingers down.
		public static void Reset () {
			PlayerPrefs.values.Clear ();
			Time.time = 0;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.acceleration = Vector3.zero;
		}

		// Drops every object of the current scene and has the host build the level.
		public static void Load (int level) {
			objects.Clear ();
			routines.Clear ();
			contacts.Clear ();
			pendingLevel = -1;
			Application.loadedLevel = level;
			build (level);
		}

		// Makes two objects touch: enter on the next frame, stay on the one after, exit on the third.
		public static void Collide (GameObject a, GameObject b) {
			contacts.Add (new Contact { a = a, b = b });
		}

		public static void Step () {
			frame++;
			GUI.drawn.Clear ();
			foreach (MonoBehaviour b in Behaviours (false))
				if (!b.awoken) {
					b.awoken = true;
					Send (b, "Awake");
				}
			foreach (MonoBehaviour b in Behaviours (true))
				if (!b.started) {
					b.started = true;
					Send (b, "Start");
				}
			if (Time.timeScale > 0)
				Each ("FixedUpdate");
			foreach (GameObject o in objects.ToArray ()) {
				Rigidbody body = o.GetComponent<Rigidbody> ();
				if (body != null && !body.isKinematic && o.activeInHierarchy)
					o.transform.position = o.transform.position + body.velocity * Time.deltaTime;
			}
			foreach (Contact c in contacts.ToArray ()) {
				string message = new[] { "OnCollisionEnter", "OnCollisionStay", "OnCollisionExit" }[c.stage++];
				Touching (c.a, c.b, message);
				Touching (c.b, c.a, message);
				if (c.stage == 3)
					contacts.Remove (c);
			}
			Each ("Update");
			foreach (Routine r in routines.ToArray ())
				if (!r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frame && Time.time + 1e-4 >= r.until) {
					routines.Remove (r);
					Resume (r);
				}
			Each ("OnGUI");
			Time.time += Time.deltaTime;
			if (pendingLevel >= 0)
				Load (pendingLevel);
		}

		internal static void Resume (Routine r) {
			if (!r.body.MoveNext ())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.until = wait == null ? 0 : Time.time + wait.seconds;
			routines.Add (r);
		}

		static void Touching (GameObject self, GameObject other, string message) {
			if (!self.activeInHierarchy)
				return;
			foreach (Component c in self.components.ToArray ())
				if (c is MonoBehaviour)
					Send ((MonoBehaviour)c, message, new Collision { gameObject = other });
		}

		static void Each (string message) {
			foreach (MonoBehaviour b in Behaviours (true))
				if (b.started)
					Send (b, message);
		}

		// The behaviours on active objects, in the order they were added, read as the loop reaches them.
		static IEnumerable<MonoBehaviour> Behaviours (bool enabledOnly) {
			foreach (GameObject o in objects.ToArray ())
				foreach (Component c in o.components.ToArray ()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && o.activeInHierarchy && (b.enabled || !enabledOnly))
						yield return b;
				}
		}

		static void Send (MonoBehaviour b, string message, params object[] args) {
			string key = b.GetType ().FullName + "." + message;
			MethodInfo method;
			if (!messages.TryGetValue (key, out method))
				messages[key] = method = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (b, method.GetParameters ().Length == 0 ? null : args);
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time;
		public static float timeScale = 1;

		public static float deltaTime { get { return Engine.frameTime * timeScale; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	// A fixed portrait screen; pixels count from the bottom left.
	public static class Screen {
		public static ScreenOrientation orientation;

		public static int width { get { return 320; } }
		public static int height { get { return 480; } }
	}

	// Kept in memory for the run: a new run is a fresh install.
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) {
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}
	}

	public static class Application {
		public static int loadedLevel;

		// The level is built at the end of the frame.
		public static void LoadLevel (int level) {
			Console.WriteLine ("level: " + level);
			Engine.pendingLevel = level;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("open: " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}

		public static void DrawLine (Vector3 start, Vector3 end) {
		}

		public static void DrawRay (Vector3 start, Vector3 direction, Color color) {
		}
	}

	public enum FullScreenMovieControlMode { Hidden }

	public enum FullScreenMovieScalingMode { AspectFit }

	public static class Handheld {
		// Returns once the movie is over, as the device does.
		public static void PlayFullScreenMovie (string path, Color background, FullScreenMovieControlMode control, FullScreenMovieScalingMode scaling) {
			Console.WriteLine ("movie: " + path);
		}
	}
}
