// Stand-in for the platform store behind Unity IAP (billing stand-in): initializes with the products given and answers every purchase unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    // Every answer reaches the listener on the next frame (EngineHost.OnFrame), as a real store
    // answers later. A purchase fails with PaymentDeclined, unless a test has set
    // ApproveAllPurchases before starting it: then it gets a transaction id and receipt and goes
    // to ProcessPurchase. ConfirmPendingPurchase only records the product in Confirmed.
    public static class StandInStore
    {
        public static bool ApproveAllPurchases; // only tests set this
        public static readonly List<Product> Confirmed = new List<Product>();
        static readonly List<Action> queue = new List<Action>();
        static bool hooked;
        static int transactions;

        internal static void Initialize(IStoreListener listener, List<ProductDefinition> definitions)
        {
            if (definitions.Count == 0)
            {
                Later(() => listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable));
                return;
            }
            Controller c = new Controller(listener, definitions.ConvertAll(d => new Product(d, true)));
            Later(() => listener.OnInitialized(c, c));
        }

        static void Later(Action a)
        {
            if (!hooked) { hooked = true; EngineHost.OnFrame += Drain; }
            queue.Add(a);
        }

        static void Drain()
        {
            Action[] now = queue.ToArray();
            queue.Clear();
            foreach (Action a in now)
            {
                try { a(); }
                catch (Exception e) { Debug.LogError(e); }
            }
        }

        sealed class Controller : IStoreController, IExtensionProvider
        {
            readonly IStoreListener listener;
            readonly ProductCollection all;

            public Controller(IStoreListener listener, List<Product> list) { this.listener = listener; all = new ProductCollection(list); }

            public ProductCollection products { get { return all; } }

            public void InitiatePurchase(string productId)
            {
                InitiatePurchase(all.WithID(productId) ?? new Product(new ProductDefinition(productId, ProductType.Consumable), false));
            }

            public void InitiatePurchase(Product product)
            {
                bool approve = ApproveAllPurchases;
                Later(() =>
                {
                    if (product == null || !product.availableToPurchase)
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                    else if (!approve)
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    else
                    {
                        product.transactionID = "standin-" + (++transactions);
                        product.receipt = "{\"Store\":\"StandInStore\",\"TransactionID\":\"" + product.transactionID + "\",\"Payload\":\"\"}";
                        listener.ProcessPurchase(new PurchaseEventArgs(product));
                    }
                });
            }

            public void ConfirmPendingPurchase(Product product) { if (product != null) Confirmed.Add(product); }
        }
    }
}
