/*
 * Java class names looked up through JNI by the Android clients and the listener proxy.
 */
using UnityEngine;

namespace SDK.Android
{
	class Utils {
		public const string ActionClassName = @"com.unity.game.Start";
		public const string IAdsClassName = @"com.unity.game.Interstitial";
		public const string UnityAdsListenerClassName = @"com.unity.game.OnAdsListener";
		public const string UnityActivityClassName = @"com.unity3d.player.UnityPlayer";
	}
}
