// Stand-in for Unity Purchasing (UnityEngine.Purchasing), the billing service. There is no store to pay here:
// it initializes with the products the game declares (metadata: the id as title, no price), and answers unpaid:
// every purchase fails with a failure reason, restore restores nothing, no product has a receipt.
// Only a test's own call to UnityPurchasing.ApproveNextPurchase() lets one purchase through.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }

    public enum PurchaseProcessingResult { Complete, Pending }

    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

    public enum InitializationFailureReason { NoProductsAvailable }

    public enum FakeStoreUIMode { Default, StandardUser }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension { }
    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
    public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
    public interface IGooglePlayStoreExtensions : IStoreExtension { }
    public interface IStoreConfiguration { }
    public interface IGooglePlayConfiguration : IStoreConfiguration { void SetPublicKey(string key); }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedTitle { get; internal set; }
        public string localizedPriceString { get; internal set; } = "";
        public decimal localizedPrice { get; internal set; }
        public string isoCurrencyCode { get; internal set; } = "";
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public string receipt { get; internal set; }
        public string transactionID { get; internal set; }
        public bool hasReceipt { get { return !string.IsNullOrEmpty(receipt); } }
        internal DateTime purchaseDate;
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
        public FakeStoreUIMode useFakeStoreUIMode { get; set; }
    }

    // Product ids per store; the stand-in store is none of them, so a product goes by its own id.
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (string s in stores) ids[s] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class ConfigurationBuilder : IGooglePlayConfiguration
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public T Configure<T>() where T : IStoreConfiguration { return (T)(IStoreConfiguration)this; }
        void IGooglePlayConfiguration.SetPublicKey(string key) { }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static bool approveNext;

        // How long an approved subscription lasts from its purchase date.
        public static TimeSpan SubscriptionTerm = TimeSpan.FromDays(30);

        // Test-only: the next purchase started is paid. Nothing in the game calls this.
        public static void ApproveNextPurchase() { approveNext = true; }

        // Answers on a later frame, as the store does.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            approveNext = false;
            Engine.Schedule(Time.time, () =>
            {
                if (builder.products.Count == 0) { listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable); return; }
                var store = new Store(listener, builder.products);
                listener.OnInitialized(store, store);
            });
        }

        sealed class Store : IStoreController, IExtensionProvider, IAppleExtensions, IGooglePlayStoreExtensions
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }

            public Store(IStoreListener listener, List<ProductDefinition> definitions)
            {
                this.listener = listener;
                products = new ProductCollection { all = definitions.Select(d => new Product { definition = d, metadata = new ProductMetadata { localizedTitle = d.id } }).ToArray() };
            }

            public T GetExtension<T>() where T : IStoreExtension { return (T)(IStoreExtension)this; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                bool paid = approveNext && product != null;
                approveNext = false;
                Engine.Schedule(Time.time, () =>
                {
                    if (!paid) { listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PurchasingUnavailable); return; }
                    product.transactionID = Guid.NewGuid().ToString("N");
                    product.purchaseDate = DateTime.UtcNow;
                    product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
                    // The returned PurchaseProcessingResult is ignored in this stub, so Pending
                    // leaves nothing open, unlike Unity Purchasing, which keeps a pending
                    // transaction until ConfirmPendingPurchase is called for it.
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                });
            }

            // Nothing was ever bought through a store here, so there is nothing to restore.
            public void RestoreTransactions(Action<bool> callback) { Engine.Schedule(Time.time, () => callback(true)); }
        }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class AmazonApps { public const string Name = "AmazonAppStore"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }

    public enum Result { True, False, Unsupported }

    public class SubscriptionManager
    {
        readonly Product product;
        /// <summary>
        /// introPriceJson is ignored in this stub, unlike Unity Purchasing, whose subscription info
        /// reads introductory-price details from it.
        /// </summary>
        public SubscriptionManager(Product product, string introPriceJson) { this.product = product; }
        public SubscriptionInfo getSubscriptionInfo() { return new SubscriptionInfo(product); }
    }

    // A subscription is held while its product has a receipt, for a term from its purchase date (a test may shorten
    // UnityPurchasing.SubscriptionTerm); the stand-in store has no trial, intro price or renewal.
    public class SubscriptionInfo
    {
        readonly Product product;
        internal SubscriptionInfo(Product product) { this.product = product; }
        bool Bought { get { return product != null && product.hasReceipt; } }
        bool Over { get { return DateTime.UtcNow >= getExpireDate(); } }
        Result Held { get { return Bought && !Over ? Result.True : Result.False; } }
        public Result isSubscribed() { return Held; }
        public Result isAutoRenewing() { return Held; }
        public Result isExpired() { return Bought && Over ? Result.True : Result.False; }
        public Result isCancelled() { return Result.False; }
        public Result isFreeTrial() { return Result.False; }
        public Result isIntroductoryPricePeriod() { return Result.False; }
        public DateTime getPurchaseDate() { return Bought ? product.purchaseDate : DateTime.MinValue; }
        public DateTime getExpireDate() { return Bought ? product.purchaseDate + UnityPurchasing.SubscriptionTerm : DateTime.MinValue; }
        public TimeSpan getFreeTrialPeriod() { return TimeSpan.Zero; }
        public string getIntroductoryPrice() { return ""; }
        public TimeSpan getIntroductoryPricePeriod() { return TimeSpan.Zero; }
        public long getIntroductoryPricePeriodCycles() { return 0; }
        public string getSkuDetails() { return ""; }
        public string getSubscriptionInfoJsonString() { return ""; }
    }

    // JSON into Dictionary<string, object>, List<object>, string, long, double, bool or null.
    public static class MiniJson
    {
        public static object JsonDecode(string json)
        {
            try { using (JsonDocument doc = JsonDocument.Parse(json)) return Convert(doc.RootElement); }
            catch (JsonException) { return null; }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: return e.TryGetInt64(out long l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
