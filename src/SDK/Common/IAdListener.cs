/*
 * Callbacks for when an ad loads, fails or is dismissed.
 */
namespace SDK.Common {
    interface IAdListener
    {
        void onLoaded (string param);
        void onError (string param);
        void onDismissed (string param);
    }
}
