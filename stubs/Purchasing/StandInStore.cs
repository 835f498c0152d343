// Stand-in for the platform store behind Unity IAP (billing stand-in): initializes with the products given and answers every purchase unpaid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    // Every answer reaches the listener on the next frame (EngineHost.OnFrame), as a real store
    // answers later. A purchase fails with PaymentDeclined, unless a test has set
    // ApproveAllPurchases before starting it: then it goes to ProcessPurchase. ConfirmPendingPurchase only records the product in Confirmed.
    public static class StandInStore
    {
        internal static bool ApproveAllPurchases; // only tests set this (internal: visible to the tests' assembly alone)
        public static readonly List<Product> Confirmed = new List<Product>();
        static readonly List<Action> queue = new List<Action>();
        static bool hooked;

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
            readonly List<Product> all;

            public Controller(IStoreListener listener, List<Product> list) { this.listener = listener; all = list; }

            public void InitiatePurchase(string productId)
            {
                Product product = all.Find(p => p.definition.id == productId) ?? new Product(new ProductDefinition(productId, ProductType.Consumable), false);
                bool approve = ApproveAllPurchases;
                Later(() =>
                {
                    if (!product.availableToPurchase)
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable);
                    else if (!approve)
                        listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                    else
                        listener.ProcessPurchase(new PurchaseEventArgs(product));
                });
            }

            public void ConfirmPendingPurchase(Product product) { if (product != null) Confirmed.Add(product); }
        }
    }
}
