namespace GoogleMobileAds.Api
{

    /// <summary>
    /// Represents a result of an in-app purchase recorded using the default processor.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the ProductId of the purchased item.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Tells Google Mobile Ads that if this purchase was made with the default
        /// DeveloperPayload set, that the purchase doesn't need to be made again.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// Delegate used to verify and process an in-app purchase.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Process a completed in in-app purchase. The user does not need to be charged for this product again.
        /// </summary>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Determine is the sku is a sku you are selling.
        /// </summary>
        /// <returns>true, if valid purchase is set, false otherwise.</returns>
        /// <param name="sku">The SKU Identifier of the item that was purchased.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Should be matched to the value stored in the AndroidManifest.xml. Do not include this value in the Unity
        /// editor. Instead access it from the method call on the android device.
        /// </summary>
        /// <value>The android public key.</value>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// Represents A custom in-app purchase object that differs from the default values.
    /// This will be sent to all the ProcessPurchase callbacks implemented that don't match
    /// the type provided to the Building class.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the identifier of the product being purchased. This will be whatever string your
        /// purchasing service uses to identify the product.
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Call this to record that an in-app purchase was resolved and should not be sent to
        /// the InAppPurchaseProcessor again. If the resolution was a failure, the processor
        /// may be called again the next time the add requests a new ad.
        /// </summary>
        /// <param name="resolution">Resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Delegate used to record and verify in-app purchase requests.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the purchase of a product in the purchasing service.
        /// You must implement this delegate to verify and record the result of
        /// your users requests to purchase additional in-app items.
        /// </summary>
        /// <param name="purchase">Purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Purchase resolution type.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure to record the result of a purchase.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// Success of an recording a purchase request.
        /// </summary>
        Success = 1,

        /// <summary>
        /// Purchase was canceled by user. Implementations should never call the InAppPurchase processor with this SKU again.
        /// </summary>
        Cancelled = 2,

        /// <summary>
        /// Invalid product. Implementation should never call the InAppPurchase processor with this SKU again.
        /// </summary>
        InvalidProduct = 3,
    }
}
