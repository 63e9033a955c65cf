/*
 * Public entry point for interstitial ads. It asks the factory for a platform client, passing
 * itself as the listener, and forwards load and show calls unchanged. Client callbacks come back
 * through the explicit IAdListener methods, which wrap the tag in event arguments and raise the
 * matching C# event.
 */
using System;
using UnityEngine;
using SDK.Api;
using SDK.Common;

namespace SDK.Api
{
	public class InterstitialAdControl : SDK.Common.IAdListener
	{
		private IntertitialAdClient client; 
		/// <summary>
		/// Each event starts with an empty delegate, so raising it never hits null when nobody has
		/// subscribed.
		/// </summary>
		public event EventHandler<AdListenerEventAgr> AdLoaded = delegate {}; 
		public event EventHandler<AdListenerEventAgr> AdError = delegate {}; 
		public event EventHandler<AdListenerEventAgr> AdDismissed = delegate {}; 
		
		public InterstitialAdControl() {
			this.client = SDKClientFactory.GetIAdClient(this);
		}
		
		void SDK.Common.IAdListener.onLoaded(string param1)
		{
			AdListenerEventAgr args = new AdListenerEventAgr();
			// Only param carries data; these callbacks set adsType and error to empty strings.
			args.adsType = string.Empty;
			args.param = param1;
			args.error = string.Empty;
			AdLoaded(this, args);
		}
		
		void SDK.Common.IAdListener.onError(string param1)
		{
			AdListenerEventAgr args = new AdListenerEventAgr();
			args.adsType = string.Empty;
			args.param = param1;
			args.error = string.Empty;
			AdError(this, args);
		}
		
		void SDK.Common.IAdListener.onDismissed(string param1)
		{
			AdListenerEventAgr args = new AdListenerEventAgr();
			args.adsType = string.Empty;
			args.param = param1;
			args.error = string.Empty;
			AdDismissed(this, args);
		}

		public void setAdListener() {
			this.client.setAdListener();
		}

		public void loadAds(string param) {
			this.client.loadAds(param);
		}

		public void loadAndShowAds(string param) {
			this.client.loadAndShowAds(param);
		}

		public void showAds(string param) {
			this.client.showAds(param);
		}
		
		public void showTest(string str) {
			this.client.showTest(str);
		}
		
		
	}
}
