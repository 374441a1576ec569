// A stand-in for the Unity engine: GUI textures, art, cameras, lights, sound and physics.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	// Art is a blank placeholder that has only its name.
	public class Texture : Object {
	}

	public class Texture2D : Texture {
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Renderer : Component {
		public Material material;
	}

	// Placed in screen fractions: position x and y are its centre, localScale x and y its size.
	public class GUITexture : Behaviour {
		public Texture texture;

		public Rect GetScreenRect () {
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect ((p.x - s.x / 2) * Screen.width, (p.y - s.y / 2) * Screen.height, s.x * Screen.width, s.y * Screen.height);
		}

		public bool HitTest (Vector3 screenPoint) {
			return GetScreenRect ().Contains (screenPoint);
		}
	}

	public static class GUI {
		public static Color color = Color.white;
		// What was drawn in this frame.
		public static readonly List<(Rect rect, Texture texture, Color color)> drawn = new List<(Rect, Texture, Color)> ();

		public static void DrawTexture (Rect position, Texture image) {
			drawn.Add ((position, image, color));
		}
	}

	public class Light : Behaviour {
	}

	// A perspective camera at its transform, looking along its rotation over the whole screen.
	public class Camera : Behaviour {
		const double fieldOfView = 60;

		static float Tan { get { return (float)Math.Tan (fieldOfView * Math.PI / 360); } }
		static float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 local = new Vector3 ((2 * position.x / Screen.width - 1) * Tan * Aspect, (2 * position.y / Screen.height - 1) * Tan, 1);
			return new Ray (transform.position, transform.rotation * local);
		}

		// The pixel a point shows at; z is its depth in front of the camera.
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			return new Vector3 ((local.x / local.z / (Tan * Aspect) + 1) * Screen.width / 2, (local.y / local.z / Tan + 1) * Screen.height / 2, local.z);
		}
	}

	public class AudioClip : Object {
	}

	// Sound is printed by name as it is heard.
	public class AudioSource : Behaviour {
		public float volume = 1;
		public float pitch = 1;

		// A one-shot is over once it is printed, so nothing is left playing to stop.
		public bool isPlaying { get { return false; } }

		public void Stop () {
		}

		public void PlayOneShot (AudioClip clip) {
			if (volume > 0)
				Console.WriteLine ("sound: " + clip.name);
		}
	}

	public class AudioListener : Behaviour {
	}

	public class Collision {
		public GameObject gameObject;
	}

	// No gravity and no contact solving: a body that is not kinematic moves by its velocity each frame.
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;

		// With a mass of 1, the force adds to the velocity.
		public void AddForce (Vector3 force) {
			velocity = velocity + force;
		}
	}

	public class Collider : Component {
		// How far along the ray it enters the collider; below 0 where it misses or starts inside.
		internal virtual float Enter (Ray ray) {
			return -1;
		}

		public bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			float distance = Enter (ray);
			hit = new RaycastHit { point = ray.origin + ray.direction * distance, distance = distance, transform = transform };
			return distance >= 0 && distance <= maxDistance;
		}
	}

	// An axis-aligned box at the transform, its size scaled by localScale.
	public class BoxCollider : Collider {
		public Vector3 size = new Vector3 (1, 1, 1);

		internal override float Enter (Ray ray) {
			Vector3 p = transform.position, s = transform.localScale;
			float[] start = { ray.origin.x - p.x, ray.origin.y - p.y, ray.origin.z - p.z };
			float[] step = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] half = { size.x * s.x / 2, size.y * s.y / 2, size.z * s.z / 2 };
			float near = float.MinValue, far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				if (step[i] == 0) {
					if (Math.Abs (start[i]) > half[i])
						return -1;
					continue;
				}
				float a = (-half[i] - start[i]) / step[i], b = (half[i] - start[i]) / step[i];
				near = Math.Max (near, Math.Min (a, b));
				far = Math.Min (far, Math.Max (a, b));
			}
			return near <= far && near >= 0 ? near : -1;
		}
	}

	public static class Physics {
		// The nearest active collider the ray enters, passing over any it starts inside.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			Ray ray = new Ray (origin, direction);
			bool found = false;
			hit = new RaycastHit ();
			foreach (GameObject o in Engine.objects) {
				Collider c = o.GetComponent<Collider> ();
				RaycastHit h;
				if (c != null && o.activeInHierarchy && c.Raycast (ray, out h, maxDistance) && (!found || h.distance < hit.distance)) {
					hit = h;
					found = true;
				}
			}
			return found;
		}
	}
}
