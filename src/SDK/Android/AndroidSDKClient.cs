/*
 * Android SDK client that resolves the current Unity activity and the Java start class once in its
 * constructor. It then passes that activity as the first argument of every static Java call.
 */
using UnityEngine;

namespace SDK.Android
{
	class AndroidSDKClient : SDK.Common.SDKClient {
	
		private AndroidJavaObject activity;
		private AndroidJavaClass action;
		
		public AndroidSDKClient() {
			AndroidJavaClass activityClass = new AndroidJavaClass(Utils.UnityActivityClassName);
			this.activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
			this.action = new AndroidJavaClass(Utils.ActionClassName);
		}
		
		public void startSDK ( string app_id ) {
			this.action.CallStatic ("run", this.activity, app_id, "game");
		}

		public void showTest(string str) {
			this.action.CallStatic ("showTest", this.activity, str);
		}
	}
}
