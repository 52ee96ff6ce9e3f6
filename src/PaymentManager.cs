/*
 * Runs in-app purchases through the Soomla store, using a lazily created singleton component.
 * Initialization must run before Start, because Start subscribes to store events and then passes
 * the catalog to SoomlaStore.Initialize. BuyCoins stores the caller's callbacks and starts a
 * market purchase. The purchase or cancellation event then invokes one callback and clears both,
 * so only one purchase is tracked at a time.
 */
using System.Collections.Generic;
using UnityEngine;
using Soomla.Store;

public class PaymentManager : MonoBehaviour
{
    private static PaymentManager _instance;
    private AndroidPurchase androidPurch;
    private System.Action<PayItem> successPay;
    private System.Action failPay;
    private List<PayItem> packs;

    public static PaymentManager Instance
    {
        get
        {
            // On first access this creates a GameObject carrying the component. Start later
            // assigns that same instance again.
            if (_instance == null)
            {
                GameObject go = new GameObject();
                _instance = go.AddComponent<PaymentManager>();
                go.name = typeof(PaymentManager).Name;
            }

            return _instance;
        }
    }
    public void Initialization()
    {
        packs = GameRepository.GetPacks();
        string[] pack = new string[packs.Count];
        for (int i = 0; i < packs.Count; i++)
        {
            pack[i] = packs[i].PackName;
        }
        androidPurch = new AndroidPurchase(pack);
    }
    private void Start()
    {
        _instance = this;
        StoreEvents.OnMarketPurchase += FinishBuy;
        StoreEvents.OnSoomlaStoreInitialized += InitizalizationSuccess;
        StoreEvents.OnMarketPurchaseCancelled += CanselPurchase;
        SoomlaStore.Initialize(androidPurch);
    }
    private void OnDestroy()
    {
        StoreEvents.OnMarketPurchase -= FinishBuy;
        StoreEvents.OnSoomlaStoreInitialized -= InitizalizationSuccess;
        StoreEvents.OnMarketPurchaseCancelled -= CanselPurchase;
    }
    public void BuyCoins(int id, System.Action<PayItem> success, System.Action fail) 
    {
        #region GooglePlay
        successPay = success;
        failPay = fail;

        // Packs are found here by numeric id, but purchase events are matched back by PackName.
        PayItem pack = packs.Find(x =>
        {
            return x.Id == id;
        });

        if (pack == null)
        {
            Debug.LogError("[PaymentManager] item not found " + id);
            return;
        }
        Debug.LogError(pack.PackName);
        SoomlaStore.BuyMarketItem(pack.PackName, "access");
        #endregion
    }
    private void InitizalizationSuccess()
    {
        Debug.LogError("[Soomla] Init success");
    }
    private void FinishBuy(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        // Matches the event item's Name against PackName. If no pack matches, the success callback
        // receives null.
        PayItem pack = packs.Find(x =>
        {
            return x.PackName == pvi.Name;
        });

        if (successPay != null)
        {
            successPay(pack);
        }
        // Both callbacks are cleared after each result, so a later event with no new BuyCoins call
        // invokes nothing.
        successPay = null;
        failPay = null;
    }
    private void CanselPurchase(PurchasableVirtualItem pvi)
    {
        if (failPay != null)
        {
            failPay();
        }

        successPay = null;
        failPay = null;
    }
}
