/*
 * Proxy for the named Java listener interface: Java calls to onLoaded, onError or onDismissed are
 * forwarded, with their tag, to the wrapped IAdListener.
 */
using UnityEngine;

namespace SDK.Android
{
	class AdListener : AndroidJavaProxy
	{
		private SDK.Common.IAdListener listener;
		internal AdListener (SDK.Common.IAdListener listener) : base(Utils.UnityAdsListenerClassName) {
			this.listener = listener;
		}
		
		void onLoaded(string param) {
			listener.onLoaded(param);
		}
		
		void onError(string param) {
			listener.onError(param);
		}
		
		void onDismissed(string param) {
			listener.onDismissed(param);
		}
	}
}
