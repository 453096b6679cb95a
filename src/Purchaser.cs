using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Buys a plan's subscription from the store (Unity IAP) and tells the plan chooser how it went:
/// SubscriptionSuccess when the store reports the purchase made, SubscriptionFailed otherwise.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public B2CPlanChooser planChooser;

    public void BuySubscription(string productId)
    {
        Debug.Log("Buying subscription : " + productId);
        StandInStore.Purchase(productId, bought =>
        {
            if (bought)
            {
                planChooser.SubscriptionSuccess();
            }
            else
            {
                Debug.Log("Purchase of " + productId + " failed");
                planChooser.SubscriptionFailed();
            }
        });
    }
}
