// Stand-in for the engine's codeless in-app purchasing (UnityEngine.Purchasing: Product,
// CodelessIAPStoreListener, IAPButton). Billing answers unpaid: no product has a receipt and every
// purchase fails a frame later. Only a test's own call to CodelessIAPStoreListener.MarkBoughtForTest
// marks a product bought; it then has a receipt and its purchase completes. A fresh start forgets it.
// Purchases are recorded in SdkLog as "iap: purchase <id> complete" or "iap: purchase <id> failed".
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; }

        internal ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        readonly CodelessIAPStoreListener store;

        internal Product(CodelessIAPStoreListener store, string id)
        {
            this.store = store;
            definition = new ProductDefinition(id);
        }

        public ProductDefinition definition { get; }

        public bool hasReceipt { get { return store.IsBought(definition.id); } }
    }

    public enum PurchaseFailureReason { PaymentDeclined }

    public class CodelessIAPStoreListener
    {
        static readonly PerStart<CodelessIAPStoreListener> shared = new PerStart<CodelessIAPStoreListener>(() => new CodelessIAPStoreListener());

        public static CodelessIAPStoreListener Instance { get { return shared.Value; } }

        /// <summary>Test only: the store answers that this product was paid for. Nothing in the game or the host calls it.</summary>
        public static void MarkBoughtForTest(string productId) { Instance.bought.Add(productId); }

        readonly Dictionary<string, Product> products = new Dictionary<string, Product>();
        readonly HashSet<string> bought = new HashSet<string>();

        internal bool IsBought(string productId) { return bought.Contains(productId); }

        public Product GetProduct(string productID)
        {
            if (productID == null) return null;
            if (!products.TryGetValue(productID, out Product product))
            {
                product = new Product(this, productID);
                products[productID] = product;
            }
            return product;
        }

        /// <summary>Answers on the next frame: complete for a bought product, failed (payment declined) otherwise.</summary>
        internal void Purchase(string productId, Action<Product> complete, Action<Product, PurchaseFailureReason> failed)
        {
            Product product = GetProduct(productId);
            Engine.Later(() =>
            {
                if (product != null && product.hasReceipt)
                {
                    SdkLog.Add("iap: purchase " + productId + " complete");
                    complete(product);
                }
                else
                {
                    SdkLog.Add("iap: purchase " + productId + " failed");
                    failed(product, PurchaseFailureReason.PaymentDeclined);
                }
            });
        }
    }

    /// <summary>The codeless purchase button: PurchaseProduct (what a tap on it calls) asks the store for productId.</summary>
    public class IAPButton : MonoBehaviour
    {
        public class OnPurchaseCompletedEvent
        {
            readonly List<Action<Product>> listeners = new List<Action<Product>>();

            public void AddListener(Action<Product> listener) { listeners.Add(listener); }

            internal void Invoke(Product product) { foreach (Action<Product> l in listeners.ToArray()) l(product); }
        }

        public class OnPurchaseFailedEvent
        {
            readonly List<Action<Product, PurchaseFailureReason>> listeners = new List<Action<Product, PurchaseFailureReason>>();

            public void AddListener(Action<Product, PurchaseFailureReason> listener) { listeners.Add(listener); }

            internal void Invoke(Product product, PurchaseFailureReason reason) { foreach (var l in listeners.ToArray()) l(product, reason); }
        }

        public string productId;

        // Listeners are wired by the scene builder on the scene's own buttons; Instantiate does not share them.
        [NonSerialized] public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
        [NonSerialized] public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        public void PurchaseProduct()
        {
            CodelessIAPStoreListener.Instance.Purchase(productId, onPurchaseComplete.Invoke, onPurchaseFailed.Invoke);
        }
    }
}
