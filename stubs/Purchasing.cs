// Stand-in for the billing service (UnityEngine.Purchasing): Initialize hands the listener a
// controller that holds the builder's products. A purchase answers unpaid (OnPurchaseFailed);
// only a test's own call to UnityPurchasing.AnswerPaid makes it paid (then ProcessPurchase).
// The Apple extensions exist but restore nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IPurchasingModule { }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class IDs : IEnumerable
    {
        readonly List<string> ids = new List<string>();

        public void Add(string id, params string[] stores) => ids.Add(id);
        public IEnumerator GetEnumerator() => ids.GetEnumerator();
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();

        public Product WithID(string id) => all.Find(product => product.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class ConfigurationBuilder
    {
        internal readonly ProductCollection products = new ProductCollection();

        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.all.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static bool paid;

        /// <summary>For tests only: makes the store answer paid (true) or unpaid (false).</summary>
        public static void AnswerPaid(bool answer) => paid = answer;

        /// <summary>
        /// Initialization succeeds at once, inside this call, and OnInitializeFailed is never
        /// called; Unity IAP initializes asynchronously and can report failure.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) =>
            listener.OnInitialized(new Store(listener, builder.products), new Store(listener, builder.products));

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;

            public Store(IStoreListener listener, ProductCollection products)
            {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product)
            {
                if (!paid)
                {
                    Debug.Log("Billing: " + product.definition.id + " was not paid");
                    listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                // The result of ProcessPurchase is ignored, so returning Pending changes nothing;
                // Unity IAP keeps a pending purchase unconfirmed and delivers it again later.
                listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
            }

            public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;

            /// <summary>
            /// Restore answers true without delivering any purchase; on Apple stores Unity IAP
            /// sends restored purchases through ProcessPurchase.
            /// </summary>
            public void RestoreTransactions(Action<bool> callback) => callback(true);
        }
    }
}
