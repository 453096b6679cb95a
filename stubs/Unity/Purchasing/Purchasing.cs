// Billing stand-in for Unity IAP (UnityEngine.Purchasing, .Security): SubscriptionInfo,
// AppleInAppPurchaseReceipt, and a tiny StandInStore (not a Unity type) for code that buys.
// It answers unpaid: no purchase succeeds unless a test itself calls StandInStore.TestApprove for
// that product before buying; an approval makes only the next purchase of that product succeed.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    // src reads a subscription's end date; the stand-in store hands out no SubscriptionInfo.
    public class SubscriptionInfo
    {
        public DateTime getExpireDate() => default;
    }

    public static class StandInStore
    {
        static readonly HashSet<string> approved = new HashSet<string>();

        // Answers false (unpaid), unless a test approved this product: then true, once.
        public static void Purchase(string productId, Action<bool> done)
        {
            bool ok = productId != null && approved.Remove(productId);
            done?.Invoke(ok);
        }

        // For tests only: the next purchase of productId succeeds.
        public static void TestApprove(string productId) => approved.Add(productId);

        public static void ResetStandIn() { approved.Clear(); }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class AppleInAppPurchaseReceipt { }
}
