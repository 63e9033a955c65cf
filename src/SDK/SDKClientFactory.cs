using UnityEngine;
using SDK.Common;

namespace SDK {
	class SDKClientFactory {
		internal static SDKClient GetISDKClient() {
			#if UNITY_EDITOR
				return new SDK.Common.DummyClient();
			#elif UNITY_ANDROID
				return new SDK.Android.AndroidSDKClient();
			#else
				return new SDK.Common.DummyClient();
			#endif
		}
		
		internal static IntertitialAdClient GetIAdClient(IAdListener listener) {
			#if UNITY_EDITOR
				return new SDK.Common.DummyAdClient(listener);
			#elif UNITY_ANDROID
				return new SDK.Android.AndroidInterstitialAdClient(listener);
			#else
				return new SDK.Common.DummyAdClient(listener);
			#endif
		}
	}
}
