// Billing stand-in for Unity IAP (UnityEngine.Purchasing, .Security): the members src calls to
// configure the store, buy a subscription and read its end date from the receipt. It answers
// unpaid: every purchase fails with PaymentDeclined, unless a test itself approved that product
// before buying with StandInStore.TestApprove (not a Unity type; the stand-in's one test hook).
// An approval makes only the next purchase of that product succeed, with a receipt carrying the
// approved end date. The store answers at once (same frame), in call order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Subscription = 2 }                      // Unity's numbers
    public enum InitializationFailureReason { NoProductsAvailable = 1 }
    public enum PurchaseFailureReason { ProductUnavailable = 2, PaymentDeclined = 5 }
    public enum PurchaseProcessingResult { Complete, Pending }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public class StandardPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() => instance;
    }

    public class ConfigurationBuilder
    {
        internal readonly Dictionary<string, ProductType> products = new Dictionary<string, ProductType>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products[id] = type;
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public string receipt { get; internal set; }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            if (builder.products.Count == 0)
                listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else
            {
                StandInStore store = new StandInStore(listener, builder.products);
                listener.OnInitialized(store, store);
            }
        }
    }

    /// <summary>The store controller (and extensions) Initialize hands out, and the tests' approvals.</summary>
    public class StandInStore : IStoreController, IExtensionProvider
    {
        static readonly Dictionary<string, DateTime> approved = new Dictionary<string, DateTime>();
        static int transactions;

        readonly IStoreListener listener;
        readonly Dictionary<string, ProductType> products;

        internal StandInStore(IStoreListener listener, Dictionary<string, ProductType> products)
        {
            this.listener = listener;
            this.products = new Dictionary<string, ProductType>(products);
        }

        public void InitiatePurchase(string productId)
        {
            if (productId == null || !products.ContainsKey(productId))
            {
                listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            Product product = new Product { definition = new ProductDefinition { id = productId, type = products[productId] } };
            DateTime expires;
            if (!approved.Remove(productId, out expires))
            {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            product.receipt = JsonSerializer.Serialize(new Dictionary<string, string>
            {
                ["Store"] = "StandInStore",
                ["TransactionID"] = (++transactions).ToString(CultureInfo.InvariantCulture),
                ["ProductId"] = productId,
                ["ExpiryDate"] = expires.ToString("o", CultureInfo.InvariantCulture),
            });
            listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        /// <summary>For tests only: the next purchase of productId is paid, with that end date.</summary>
        public static void TestApprove(string productId, DateTime expires) { approved[productId] = expires; }

        public static void ResetStandIn()
        {
            approved.Clear();
            transactions = 0;
        }
    }

    public class SubscriptionManager
    {
        readonly Product product;

        public SubscriptionManager(Product product, string intro_json) { this.product = product; }

        /// <summary>Reads the subscription from the product's receipt; throws when it has none for this product.</summary>
        public SubscriptionInfo getSubscriptionInfo()
        {
            if (product?.definition == null || product.definition.type != ProductType.Subscription || string.IsNullOrEmpty(product.receipt))
                throw new InvalidOperationException("No subscription receipt");
            Dictionary<string, string> receipt = JsonSerializer.Deserialize<Dictionary<string, string>>(product.receipt);
            string id, expiry;
            if (!receipt.TryGetValue("ProductId", out id) || id != product.definition.id || !receipt.TryGetValue("ExpiryDate", out expiry))
                throw new InvalidOperationException("Receipt is not for " + product.definition.id);
            return new SubscriptionInfo(DateTime.Parse(expiry, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
        }
    }

    public class SubscriptionInfo
    {
        readonly DateTime expireDate;
        internal SubscriptionInfo(DateTime expireDate) { this.expireDate = expireDate; }
        public DateTime getExpireDate() => expireDate;
    }
}

namespace UnityEngine.Purchasing.Security
{
    public class AppleInAppPurchaseReceipt { }
}
