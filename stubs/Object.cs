// Stand-in for the Unity engine (not Unity itself): objects, components and the messages that the
// engine sends to scripts by name. Host.cs runs the frames that drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Takes effect at the end of the frame; from then on the object compares equal to null.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj) {
				Host.destroyQueue.Add(obj);
			}
		}

		internal virtual void DestroyNow() {
			destroyed = true;
		}

		public static implicit operator bool(Object obj) {
			return !(obj is null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b) {
			if (!a || !b) {
				return !a && !b;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return base.Equals(other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public bool CompareTag(string tag) {
			return gameObject.tag == tag;
		}

		internal override void DestroyNow() {
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class MonoBehaviour : Component {
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		/// <summary>
		/// Calls the method of that name on the most derived class that declares it, private ones
		/// included, as the engine sends its messages. An exception is printed and the frame goes on.
		/// </summary>
		internal bool Send(string method, object arg = null) {
			MethodInfo found;
			if (!messages.TryGetValue((GetType(), method), out found)) {
				for (Type type = GetType(); found == null && type != typeof(MonoBehaviour); type = type.BaseType) {
					found = type.GetMethod(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				}
				messages[(GetType(), method)] = found;
			}
			if (found == null) {
				return false;
			}
			Host.Guard(() => found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, found.GetParameters().Length == 0 ? null : new[] { arg }, null));
			return true;
		}

		/// <summary>
		/// Runs the routine up to its first yield now, and on from there in later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Host.Resume(new Host.Routine { owner = this, body = routine });
		}

		public void Invoke(string methodName, float time) {
			StartCoroutine(Later(methodName, time));
		}

		IEnumerator Later(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Send(methodName);
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool seen;
		bool active = true;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		/// <summary>
		/// The new component's Awake runs at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}

		public T GetComponent<T>() {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		public void SetActive(bool value) {
			active = value;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			return Host.objects.Find(o => o.tag == tag && o.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value = null) {
			if (!Message(methodName, value)) {
				Debug.LogWarning("SendMessage " + methodName + " has no receiver!");
			}
		}

		internal bool Message(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>()) {
				received |= behaviour.Send(methodName, value);
			}
			return received;
		}

		/// <summary>
		/// Destroys the components and the children with the object.
		/// </summary>
		internal override void DestroyNow() {
			destroyed = true;
			components.ForEach(c => c.destroyed = true);
			Host.objects.Remove(this);
			Host.objects.FindAll(o => ReferenceEquals(o.transform.parent, transform)).ForEach(o => o.DestroyNow());
		}
	}
}
