/*
 * Starts an SDK from an app id and exposes a test call.
 */
namespace SDK.Common {
    interface SDKClient
    {
        void startSDK(string app_id);
        void showTest(string str);
    }
}
