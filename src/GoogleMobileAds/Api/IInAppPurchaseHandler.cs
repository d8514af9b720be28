namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// An interface for defining listeners that respond to in-app purchase requests.
    /// </summary>
    public interface IInAppPurchaseHandler
    {
        /// <summary>
        /// Indicates if a product is a valid in-app purchase. 
        /// </summary>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Called when the user has an in-app purchase request. 
        /// </summary>
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        /// <summary>
        /// Gets the Android public key.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
