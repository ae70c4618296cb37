// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing stand-in written from the calls the
// game's scripts make; not Unity's code. No money moves: every purchase answers unpaid unless a
// test itself switches on UnityPurchasing.TestApprovesPurchases.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        /// <summary>
        /// Unlike Unity, which picks the store from the module passed here, this stub ignores the
        /// argument, so every builder feeds the same fake store in Initialize.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition { id = id, storeSpecificId = id, type = type });
            return this;
        }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public string storeSpecificId { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public bool availableToPurchase { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> list = new List<Product>();
        public Product WithID(string id) { return list.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; set; }
    }

    public static class UnityPurchasing
    {
        /// <summary>TEST ONLY: when a test sets this, purchases are approved (ProcessPurchase)
        /// instead of declined. Nothing in the game or the start sets it; Engine.Reset clears it.</summary>
        public static bool TestApprovesPurchases { get; set; }

        /// <summary>Answers OnInitialized at once with the declared products, all available, priced
        /// $0.99, $1.99, ... in declaration order.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new StoreController { listener = listener };
            for (int i = 0; i < builder.products.Count; i++)
            {
                string price = "$" + (i + 0.99).ToString("0.00", CultureInfo.InvariantCulture);
                controller.products.list.Add(new Product
                {
                    definition = builder.products[i],
                    metadata = new ProductMetadata { localizedPriceString = price },
                    availableToPurchase = true,
                });
            }
            listener.OnInitialized(controller, new ExtensionProvider());
        }

        class ExtensionProvider : IExtensionProvider { }

        class StoreController : IStoreController
        {
            internal IStoreListener listener;
            public ProductCollection products { get; } = new ProductCollection();
            public void InitiatePurchase(Product product)
            {
                // The answer from ProcessPurchase is dropped, so returning Pending changes nothing
                // here. Unity keeps a pending transaction open and delivers it again until it is
                // confirmed.
                if (TestApprovesPurchases) listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
                else listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}
