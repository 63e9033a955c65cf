/*
 * Thin wrapper that gets a platform SDK client from the factory and forwards SDK start and test
 * messages to it.
 */
using UnityEngine;
using SDK.Api;
using SDK.Common;

namespace SDK.Api
{
	public class SDKControl
	{
		private SDKClient client; 
		
		public SDKControl() {
			this.client = SDKClientFactory.GetISDKClient();
		}

		public void startSDK ( string app_id ) {
			this.client.startSDK(app_id);
		}

		public void showTest(string str) {
			this.client.showTest(str);
		}
	}
}
