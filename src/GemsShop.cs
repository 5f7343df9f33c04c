/*
 * On every enable, shows the global loading overlay and queries store inventory.
 */
using UnityEngine;

public class GemsShop : MonoBehaviour {

    void OnEnable()
    {
        IAPManager IAP = GameObject.FindObjectOfType<IAPManager>();

        GameObject.Find("CanvasGlobal").transform.Find("Loading").gameObject.SetActive(true);
        // Without an IAPManager, the overlay still shows but no query runs.
        if (IAP != null)
        {
            IAP.QueryInventory();
        }
    }
}
