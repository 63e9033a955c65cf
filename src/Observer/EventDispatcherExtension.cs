/*
 * Extension methods that let any MonoBehaviour reach the shared EventDispatcher instance.
 * PostEvent passes the calling behaviour as the sender, and the overload without a parameter posts
 * null.
 */
using UnityEngine;
using System;

namespace Observer {
	public static class EventDispatcherExtension {

		public static void RegisterListener(this MonoBehaviour sender, EventID eventID, Action<Component, object> callback) {
			EventDispatcher.Instance.RegisterListener(eventID, callback);
		}
		
		public static void PostEvent(this MonoBehaviour sender, EventID eventID, object param) {
			EventDispatcher.Instance.PostEvent(eventID, sender, param);
		}
		
		public static void PostEvent(this MonoBehaviour sender, EventID eventID) {
			EventDispatcher.Instance.PostEvent(eventID, sender, null);
		}

		/// <summary>
		/// Unlike Common.Log, this has no Conditional attribute, so it logs in every build.
		/// </summary>
		public static void Log(this MonoBehaviour sender, string message) {
			Debug.Log(message);
		}
	}
}
