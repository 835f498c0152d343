using UnityEngine;
using UnityEngine.Purchasing;

namespace UI
{
    /// <summary>
    /// In-app purchases through Unity IAP. Results reach scripts as notices: IAPInitOK,
    /// IAPInitFailure (the reason), IAPBuyOK (the product, still pending until confirmed) and
    /// IAPBuyFailure (the reason).
    /// </summary>
    public class InAppPurchasing : MonoBehaviour, IStoreListener
    {
        public static InAppPurchasing instance;

        private IStoreController m_StoreController;

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// ids[i] is registered with the product type types[i].
        /// </summary>
        public void InitUnityPurchase(int[] ids, int[] types)
        {
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            for (int i = 0; i < ids.Length; i++)
            {
                builder.AddProduct(ids[i].ToString(), (ProductType)types[i]);
            }
            UnityPurchasing.Initialize(this, builder);
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            m_StoreController = controller;
            AppFacade.getInstance().Notice(Const.IAPInitOK);
        }

        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.LogError("IAP init failed: " + error);
            AppFacade.getInstance().Notice(Const.IAPInitFailure, error);
        }

        /// <summary>
        /// Before the store is ready the purchase fails at once as unavailable.
        /// </summary>
        public void OnPurchaseClicked(string productId)
        {
            if (m_StoreController == null)
            {
                OnPurchaseFailed(null, PurchaseFailureReason.PurchasingUnavailable);
                return;
            }
            m_StoreController.InitiatePurchase(productId);
        }

        /// <summary>
        /// Left pending until the script calls ConfirmPendingPurchase.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
        {
            AppFacade.getInstance().Notice(Const.IAPBuyOK, e.purchasedProduct);
            return PurchaseProcessingResult.Pending;
        }

        public void ConfirmPendingPurchase(Product product)
        {
            if (m_StoreController != null)
            {
                m_StoreController.ConfirmPendingPurchase(product);
            }
        }

        public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
        {
            Debug.Log("IAP buy failed: " + reason);
            AppFacade.getInstance().Notice(Const.IAPBuyFailure, reason);
        }
    }
}
