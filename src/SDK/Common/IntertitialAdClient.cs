/*
 * Interstitial ad client contract: listener setup, load, show, load-and-show and test.
 */
namespace SDK.Common {
    interface IntertitialAdClient
    {
        void setAdListener();
        void loadAds(string param);
        void loadAndShowAds(string param);
        void showAds(string param);
        void showTest(string str);
    }
}
