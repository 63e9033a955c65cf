// Stand-in for Unity's 2D physics, camera, animator and UI image (not Unity itself): circle
// colliders on layers, an orthographic view, and an animator without clips.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Collider2D : Component {
		public float radius = 0.5f;
		public bool isTrigger;

		internal bool Touches(Vector2 point, float reach) {
			return Vector2.Distance(transform.position, point) <= radius + reach;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static IEnumerable<Collider2D> Colliders(int layerMask) {
			return Host.objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0).SelectMany(o => o.GetComponents<Collider2D>());
		}

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) {
			return OverlapCircleAll(point, radius, layerMask).FirstOrDefault();
		}

		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask) {
			return Colliders(layerMask).Where(c => c.Touches(point, radius)).ToArray();
		}

		/// <summary>
		/// The first collider that the cast's segment touches; a zero-length cast tests the point.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask) {
			float length = Vector2.Distance(direction, Vector2.zero);
			Vector3 start = origin, cast = length == 0 ? Vector3.zero : (Vector3)direction * (distance / length);
			return new RaycastHit2D { collider = Colliders(layerMask).FirstOrDefault(c => {
				Vector3 toCentre = c.transform.position - start;
				float along = distance == 0 ? 0 : Mathf.Clamp((toCentre.x * cast.x + toCentre.y * cast.y) / (distance * distance), 0, 1);
				return c.Touches(start + cast * along, 0);
			}) };
		}

		/// <summary>
		/// Sends OnTriggerEnter2D to both objects when a collider comes into a trigger.
		/// </summary>
		internal static void Simulate() {
			Collider2D[] colliders = Colliders(-1).ToArray();
			foreach (Collider2D trigger in colliders.Where(c => c.isTrigger)) {
				foreach (Collider2D other in colliders.Where(c => c.gameObject != trigger.gameObject)) {
					if (!trigger.Touches(other.transform.position, other.radius)) {
						touching.Remove((trigger, other));
					} else if (touching.Add((trigger, other))) {
						trigger.gameObject.Message("OnTriggerEnter2D", other);
						other.gameObject.Message("OnTriggerEnter2D", trigger);
					}
				}
			}
		}
	}

	public class Camera : Component {
		public float orthographicSize = 5;
		public float aspect = 16f / 9;

		/// <summary>
		/// The camera on the active object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject found = GameObject.FindGameObjectWithTag("MainCamera");
				return found is null ? null : found.GetComponent<Camera>();
			}
		}

		/// <summary>
		/// Sends OnBecameVisible to each object the first time it comes within the main camera's view.
		/// </summary>
		internal static void Look() {
			Camera camera = main;
			if (!camera) {
				return;
			}
			Vector3 centre = camera.transform.position;
			foreach (GameObject o in Host.Objects.Where(o => !o.seen && o.activeInHierarchy)) {
				Vector3 p = o.transform.position;
				if (Math.Abs(p.x - centre.x) <= camera.orthographicSize * camera.aspect && Math.Abs(p.y - centre.y) <= camera.orthographicSize) {
					o.seen = true;
					o.Message("OnBecameVisible");
				}
			}
		}
	}

	/// <summary>
	/// Remembers its parameters and the state last played. There are no clips: the host sends
	/// their events.
	/// </summary>
	public class Animator : Component {
		Dictionary<string, int> integers = new Dictionary<string, int>();
		public string state { get; private set; }

		public void SetInteger(string name, int value) {
			integers[name] = value;
		}

		public int GetInteger(string name) {
			int value;
			integers.TryGetValue(name, out value);
			return value;
		}

		public void Play(string stateName) {
			state = stateName;
		}
	}
}

namespace UnityEngine.UI {
	public class Image : MonoBehaviour {
		float fill = 1;
		public Sprite sprite;

		/// <summary>
		/// Held in 0..1.
		/// </summary>
		public float fillAmount {
			get { return fill; }
			set { fill = Mathf.Clamp(value, 0, 1); }
		}
	}
}
