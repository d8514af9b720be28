namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Call this to acknowledge the purchase.
        /// </summary>
        void FinishPurchase();

        /// <summary>
        /// Gets the product ID for this purchase item.
        /// </summary>
        string ProductId { get; }
    }
}
