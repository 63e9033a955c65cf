// Stand-in for the Android ad plugin that src/SDK/Android/Utils.cs names (an ad service, not
// rebuilt). It answers through the listener a second of game time after a call, never inside it,
// and refuses every ad on an activity whose SDK was never started.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.unity3d.player {
	public static class UnityPlayer {
		public static AndroidJavaObject currentActivity = new AndroidJavaObject();
	}
}

namespace com.unity.game {
	public static class Start {
		internal static HashSet<AndroidJavaObject> started = new HashSet<AndroidJavaObject>();

		public static void run(AndroidJavaObject activity, string appId, string kind) {
			started.Add(activity);
			Console.WriteLine("[ad plugin] SDK started for " + appId + " (" + kind + ")");
		}

		public static void showTest(AndroidJavaObject activity, string text) {
			Console.WriteLine("[ad plugin] " + text);
		}
	}

	public static class Interstitial {
		internal static HashSet<string> loaded = new HashSet<string>();
		static AndroidJavaProxy listener;

		public static void setAdsListener(AndroidJavaProxy adsListener) {
			listener = adsListener;
		}

		public static void loadAds(string param, AndroidJavaObject activity) {
			Answer(activity, param, 1, "onLoaded");
		}

		public static void showAds(string param, AndroidJavaObject activity) {
			Answer(activity, param, 1, loaded.Contains(param) ? "onDismissed" : "onError");
		}

		public static void loadAndShowAds(string param, AndroidJavaObject activity) {
			if (Answer(activity, param, 1, "onLoaded")) {
				Answer(activity, param, 2, "onDismissed");
			}
		}

		/// <summary>
		/// A loaded ad is kept until it is dismissed.
		/// </summary>
		static bool Answer(AndroidJavaObject activity, string param, float delay, string method) {
			bool running = Start.started.Contains(activity);
			if (!running) {
				method = "onError";
			}
			Host.After(delay, () => {
				if (method == "onLoaded") {
					loaded.Add(param);
				} else {
					loaded.Remove(param);
				}
				Console.WriteLine("[ad plugin] " + method + "(" + param + ")");
				listener?.Invoke(method, new object[] { param });
			});
			return running;
		}
	}
}
