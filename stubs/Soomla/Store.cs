// Stand-in for the Soomla in-app billing plug-in (Soomla.Store). There is no store here: every
// purchase answers as not paid (cancelled). Only a test's own call may set Paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class VirtualItem
    {
        /// <summary>
        /// Description and itemId are dropped in this stub; Soomla's VirtualItem keeps them as
        /// Description and ItemId.
        /// </summary>
        public VirtualItem(string name, string description, string itemId)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class PurchaseWithMarket
    {
        /// <summary>
        /// The price is dropped here, while Soomla keeps it on the market item.
        /// </summary>
        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
        }

        public string ProductId { get; private set; }
    }

    public class PurchasableVirtualItem : VirtualItem
    {
        public PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }

        public PurchaseWithMarket PurchaseType { get; private set; }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        /// <summary>
        /// currencyAmount and currencyItemId are dropped here; Soomla's pack keeps them.
        /// </summary>
        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualGood { }

    public class VirtualCategory { }

    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
        public static Action OnSoomlaStoreInitialized = delegate { };
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
    }

    public static class SoomlaStore
    {
        static IStoreAssets assets;

        // No store answers paid; a test alone may set this.
        internal static bool Paid;

        public static void Initialize(IStoreAssets storeAssets)
        {
            assets = storeAssets;
            StoreEvents.OnSoomlaStoreInitialized();
        }

        public static void BuyMarketItem(string productId, string payload)
        {
            VirtualCurrencyPack pack = assets == null ? null : assets.GetCurrencyPacks().FirstOrDefault(p => p.PurchaseType.ProductId == productId);
            if (pack == null)
            {
                Debug.LogError("[SoomlaStore] unknown product " + productId);
                return;
            }
            if (Paid) StoreEvents.OnMarketPurchase(pack, payload, new Dictionary<string, string>());
            else StoreEvents.OnMarketPurchaseCancelled(pack);
        }
    }
}
