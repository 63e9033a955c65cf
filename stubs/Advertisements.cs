// Stand-in for Unity Ads (an ad service, not rebuilt): initialising makes the rewarded video
// ready, and a shown ad ends as finished after a second of game time.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; internal set; }

		public static void Initialize(string gameId) {
			isInitialized = true;
			Console.WriteLine("Unity Ads initialised: " + gameId);
		}

		public static bool IsReady() {
			return isInitialized;
		}

		public static void Show(string placementId, ShowOptions options) {
			Console.WriteLine("Unity Ads playing " + placementId);
			Host.After(1, () => {
				Console.WriteLine("Unity Ads finished " + placementId);
				options.resultCallback(ShowResult.Finished);
			});
		}
	}
}
