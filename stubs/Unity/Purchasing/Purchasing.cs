// Billing stand-in for Unity IAP (UnityEngine.Purchasing, .Security): SubscriptionInfo,
// AppleInAppPurchaseReceipt, and a tiny StandInStore (not a Unity type) for code that buys.
// It answers unpaid: no purchase succeeds unless a test itself calls StandInStore.TestApprove for
// that product before buying; an approval makes only the next purchase of that product succeed.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class SubscriptionInfo
    {
        readonly string productId;
        readonly DateTime expireDate;
        public SubscriptionInfo(string productId, DateTime expireDate) { this.productId = productId; this.expireDate = expireDate; }
        public string getProductId() => productId;
        public DateTime getExpireDate() => expireDate;
    }

    public static class StandInStore
    {
        static readonly Dictionary<string, DateTime> approved = new Dictionary<string, DateTime>();
        static readonly Dictionary<string, SubscriptionInfo> bought = new Dictionary<string, SubscriptionInfo>();

        // Answers false (unpaid), unless a test approved this product: then true, once.
        public static void Purchase(string productId, Action<bool> done)
        {
            DateTime expires = default;
            bool ok = productId != null && approved.TryGetValue(productId, out expires);
            if (ok) { bought[productId] = new SubscriptionInfo(productId, expires); approved.Remove(productId); }
            done?.Invoke(ok);
        }

        // The subscription a successful purchase gave (null if none).
        public static SubscriptionInfo GetSubscriptionInfo(string productId)
            => productId != null && bought.TryGetValue(productId, out SubscriptionInfo s) ? s : null;

        // For tests only: the next purchase of productId succeeds, with this expiry (default: a month on).
        public static void TestApprove(string productId, DateTime? expireDate = null)
            => approved[productId] = expireDate ?? DateTime.Today.AddMonths(1);

        public static void ResetStandIn() { approved.Clear(); bought.Clear(); }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class AppleInAppPurchaseReceipt
    {
        public string productID;
        public DateTime subscriptionExpirationDate;
    }
}
