// Stand-in for the Google in-app billing plugin: no store and no payment. It answers unpaid: no
// purchase is ever returned and purchaseProduct is refused. Inventory answers come, as the plugin's
// do, through the GoogleIABManager in the scene, on its next Update.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase { }

public class GoogleSkuInfo
{
    public string productId;
    public string price;
}

public static class GoogleIAB
{
    /// <summary>The store's products, sku to price, as a test or the host fills them.</summary>
    public static readonly Dictionary<string, string> products = new Dictionary<string, string>();

    public static void init(string publicKey) => Debug.Log("GoogleIAB.init");

    public static void queryInventory(string[] skus)
    {
        Debug.Log("GoogleIAB.queryInventory " + string.Join(",", skus));
        var found = skus.Where(products.ContainsKey).Select(sku => new GoogleSkuInfo { productId = sku, price = products[sku] }).ToList();
        GoogleIABManager.answers.Enqueue(found);
    }

    public static void purchaseProduct(string sku) => Debug.Log("GoogleIAB.purchaseProduct " + sku + ": refused, unpaid");
}

public class GoogleIABManager : MonoBehaviour
{
    internal static readonly Queue<List<GoogleSkuInfo>> answers = new Queue<List<GoogleSkuInfo>>();

    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

    void Update()
    {
        while (answers.Count > 0)
            queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), answers.Dequeue());
    }
}
