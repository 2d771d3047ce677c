// A stand-in for the Unity engine's in-app purchasing. Billing is not rebuilt: the store answers
// unpaid. Only a test's own call to UnityPurchasing.Approve lets one purchase through.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum InitializationFailureReason { PurchasingUnavailable }
    public enum PurchaseFailureReason { PaymentDeclined }

    public interface IPurchasingModule { }
    public interface IStoreExtension { }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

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
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id, ProductType type) { this.id = storeSpecificId = id; this.type = type; }
        public string id { get; }
        public string storeSpecificId { get; }
        public ProductType type { get; }
    }

    public class Product
    {
        internal Product(ProductDefinition d) { definition = d; }
        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true in this stub; in Unity IAP this comes from the store's product metadata and
        /// can be false.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
        public Product purchasedProduct { get; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        static readonly HashSet<string> approved = new HashSet<string>();

        /// <summary>The stand-in's purchase switch, for a test's own call only: the next purchase of id is paid.</summary>
        public static void Approve(string id) => approved.Add(id);
        internal static void Reset() => approved.Clear();

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener);
            store.products.all.AddRange(builder.products.Select(d => new Product(d)));
            // The listener hears OnInitialized before Initialize returns; in Unity IAP
            // initialization finishes later, once the store has answered.
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            public Store(IStoreListener l) { listener = l; }
            public ProductCollection products { get; } = new ProductCollection();
            public T GetExtension<T>() where T : IStoreExtension => (T)(IStoreExtension)this;
            public void RestoreTransactions(Action<bool> callback) => callback(true);
            public void InitiatePurchase(Product p)
            {
                // The PurchaseProcessingResult that ProcessPurchase returns is ignored here,
                // whereas Unity IAP keeps a Pending purchase open until it is confirmed.
                if (approved.Remove(p.definition.id)) listener.ProcessPurchase(new PurchaseEventArgs(p));
                else listener.OnPurchaseFailed(p, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>Named only by a using of the game's; nothing calls it.</summary>
    public class GameCenterPlatform { }
}
