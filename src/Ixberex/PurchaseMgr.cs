using Store;
using SydaTia.Game;

namespace Ixberex
{
    /// <summary>
    /// In-app purchases over the billing store. Only a paid purchase grants its product.
    /// </summary>
    public class PurchaseMgr : TMonoSingleton<PurchaseMgr>
    {
        /// <summary>
        /// Every platform this game runs on has a billing store.
        /// </summary>
        public bool IsSupportPurchase
        {
            get { return true; }
        }

        /// <summary>
        /// True once the store has taken the product list.
        /// </summary>
        public bool IsPurchaseReady { get; private set; }

        /// <summary>
        /// Offers the products of the purchase table to the store; sends OnPurchaseInitSuccess when it
        /// is ready.
        /// </summary>
        public void Init()
        {
            BillingStore.Initialize(TDPurchaseTable.dataList.ConvertAll(d => d.id), OnStoreInit);
        }

        private void OnStoreInit(bool isReady)
        {
            IsPurchaseReady = isReady;
            if (isReady)
            {
                TSingleton<EventSystem>.S.Send(SDKEventID.OnPurchaseInitSuccess);
            }
        }

        public void DoPurchase(TDPurchase data)
        {
            BillingStore.Purchase(data.id, paid => OnPurchaseFinish(data, paid));
        }

        private void OnPurchaseFinish(TDPurchase data, bool paid)
        {
            if (!paid)
            {
                Log.w("Purchase not paid: " + data.id);
                return;
            }
            if (data.itemNum > 0)
            {
                DataClassHandler<ItemDB>.data.AddGoldCount(data.itemNum);
            }
            if (!string.IsNullOrEmpty(data.serviceMethod))
            {
                TSingleton<PurchaseModule>.S.PurchaseService(data.serviceClass, data.serviceMethod, null);
            }
        }
    }
}
