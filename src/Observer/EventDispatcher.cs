using UnityEngine;
using System;
using System.Collections.Generic;

namespace Observer {
	/// <summary>
	/// Keeps the callbacks registered for each event and calls them, in the order they were
	/// registered, when the event is posted. It lives on an object of its own in the current scene,
	/// made on first use, so a new scene starts with no listeners.
	/// </summary>
	public class EventDispatcher : MonoBehaviour {

		static EventDispatcher _instance;
		public static EventDispatcher Instance{
			get{
				if (_instance == null) {
					_instance = new GameObject ("EventDispatcher").AddComponent<EventDispatcher> ();
				}
				return _instance;
			}
		}
		Dictionary<EventID, Action<Component, object>> _listeners = new Dictionary<EventID, Action<Component, object>> ();

		public void RegisterListener(EventID eventID, Action<Component, object> callback) {
			Action<Component, object> callbacks;
			_listeners.TryGetValue (eventID, out callbacks);
			_listeners [eventID] = callbacks + callback;
		}

		public void PostEvent(EventID eventID, Component sender, object param) {
			Action<Component, object> callbacks;
			if (_listeners.TryGetValue (eventID, out callbacks)) {
				callbacks (sender, param);
			}
		}
	}
}
