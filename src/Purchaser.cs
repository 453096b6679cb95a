using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys a plan's subscription from the store (Unity IAP) and tells the plan chooser how it went:
/// SubscriptionSuccess when the store reports the purchase made (keeping its subscription info for
/// ChooseUser to sync the end date), SubscriptionFailed otherwise.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    public B2CPlanChooser planChooser;

    private IStoreController storeController;
    private string storeProductId;
    private string productToBuy;

    public void BuySubscription(string productId)
    {
        Debug.Log("Buying subscription : " + productId);
        if (storeController != null && productId == storeProductId)
        {
            storeController.InitiatePurchase(productId);
            return;
        }
        // The store is set up with the product to buy; another plan sets it up again with its own.
        productToBuy = productId;
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(productId, ProductType.Subscription);
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        storeProductId = productToBuy;
        storeController.InitiatePurchase(productToBuy);
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store initialization failed : " + error);
        planChooser.SubscriptionFailed();
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        InformationSubscriber.subscriptionInfo = new SubscriptionManager(args.purchasedProduct, null).getSubscriptionInfo();
        planChooser.SubscriptionSuccess();
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase failed : " + failureReason);
        planChooser.SubscriptionFailed();
    }
}
