/*
 * SDK client that only writes to the Unity log; startSDK ignores the app id.
 */
using UnityEngine;

namespace SDK.Common
{
	class DummyClient : SDKClient {
		
		public DummyClient() {
			Debug.Log ("Created DummyClient");
		}
		
		public void startSDK ( string app_id ) {
			Debug.Log ("Dummy start SDK");
		}

		public void showTest(string str) {
			Debug.Log ("Dummy " + str);
		}
	}
}
