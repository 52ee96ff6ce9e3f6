/*
 * Describes the catalog handed to the Soomla store: one virtual currency and one currency pack per
 * product name given to the constructor, with no goods or categories. The pack list is built once
 * and copied into a new array on each request.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// Ресурсы магазина для покупки внутренней валюты
/// </summary>
public class AndroidPurchase : IStoreAssets
{
    private VirtualCurrency key;
    private List<VirtualCurrencyPack> keyPacks = new List<VirtualCurrencyPack>();

    public AndroidPurchase(string[] data)
    {
        key = new VirtualCurrency("Ruby", string.Empty, "com.iapobeda");

        for (int i = 0; i < data.Length; i++)
        {
            // Each name is lower-cased and used as the pack name, the item id and the market
            // product id. Each pack grants 1 unit and is priced at 20.
            VirtualCurrencyPack pack = new VirtualCurrencyPack(data[i].ToLower(), "Test", data[i].ToLower(), 1, "com.iapobeda", new PurchaseWithMarket(data[i].ToLower(), 20));
            keyPacks.Add(pack);
        }
    }

    /// <summary>
    /// Версия ресурсов
    /// </summary>
    public int GetVersion()
    {
        return 1;
    }
    /// <summary>
    /// Валюты
    /// </summary>
    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[] { key };
    }
    /// <summary>
    /// Товары для покупки
    /// </summary>
    public VirtualGood[] GetGoods()
    {
        return new VirtualGood[0];
    }
    /// <summary>
    /// Список товаров для покупки
    /// </summary>
    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return keyPacks.ToArray();
    }
    /// <summary>
    /// Категория
    /// </summary>
    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[0];
    }
}
