/*
 * Initializes Google in-app billing on Start, asks it once for the five configured products, and
 * hides the "Loading" panel under CanvasGlobal when the inventory arrives. The static IAPObtained
 * flag records that success, so later QueryInventory calls skip the query and only deactivate the
 * object tagged "Loading".
 */
using UnityEngine;
using System.Collections.Generic;

public class IAPManager : MonoBehaviour {

    public static bool IAPObtained = false;

    string[] skus = new string[] { AppConfig.PackageName + ".starterpack1", AppConfig.PackageName + ".deliciouspack", 
        AppConfig.PackageName + ".sweetpack", AppConfig.PackageName + ".tastypack", AppConfig.PackageName + ".exquisitepack" };

    void OnEnable()
    {
        // The handler is attached in OnEnable and detached in OnDisable, so a disabled manager
        // stops receiving the static billing event.
        GoogleIABManager.queryInventorySucceededEvent += inventorySucceded;
    }

    void OnDisable()
    {
        GoogleIABManager.queryInventorySucceededEvent -= inventorySucceded;
    }

    void inventorySucceded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        IAPObtained = true;
        GameObject.Find("CanvasGlobal").transform.Find("Loading").gameObject.SetActive(false);
    }

    void Start()
    {
        GoogleIAB.init(AppConfig.APPKEY);
    }

    public void QueryInventory()
    {
        if(!IAPObtained)
            GoogleIAB.queryInventory(skus);
        else
            GameObject.FindGameObjectWithTag("Loading").SetActive(false);
    }

    public void purchaseItem(string sku)
    {
        GoogleIAB.purchaseProduct(sku);
    }

    public void showStore()
    {
        GameObject.Find("CanvasGlobal").transform.Find("GemsShop").gameObject.SetActive(true);
    }
}
