/*
 * Android interstitial client that forwards each ad request to static Java methods, passing the
 * tag and the current Unity activity. The constructor resolves the activity and both Java classes
 * once. Only setAdListener hands the listener proxy to Java, so it has to run before loads if
 * load, error and dismiss callbacks are to reach the listener.
 */
using System;
using UnityEngine;

namespace SDK.Android
{
	class AndroidInterstitialAdClient : SDK.Common.IntertitialAdClient {

        private AndroidJavaObject activity;
        private AndroidJavaClass action;
        private AndroidJavaClass iAds;
		private SDK.Common.IAdListener listener;
		
		public AndroidInterstitialAdClient(SDK.Common.IAdListener listener) {
			this.listener = listener;
            //Find current activity
			AndroidJavaClass activityClass = new AndroidJavaClass(Utils.UnityActivityClassName);
			this.activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
			//Find SDK.Action
			this.action = new AndroidJavaClass(Utils.ActionClassName);
			this.iAds = new AndroidJavaClass (Utils.IAdsClassName);
        }

        public void setAdListener()
        {
            iAds.CallStatic("setAdsListener", new AdListener(listener));
        }
		
		public void loadAds(string param) {
			iAds.CallStatic("loadAds", param, activity);
		}

		public void loadAndShowAds(string param) {
			iAds.CallStatic("loadAndShowAds", param, activity);
		}

		public void showAds(string param) {
			iAds.CallStatic("showAds", param, activity);
		}

        public void showTest(string str)
        {
            action.CallStatic("showTest", activity, str);
        }
    }
}
