/*
 * Raises a static flag while the special offer object is enabled, asks the store for the single
 * offer SKU on start, and writes the returned price into the offer's price label. The inventory
 * event is subscribed only from OnEnable to OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class SpecialOfferManager : MonoBehaviour {
	public static bool isSpecialOffer = false;
	string[] skus = new string[]{AppConfig.PackageName+".specialoffer1"};

	void OnEnable()
	{
		GoogleIABManager.queryInventorySucceededEvent += inventorySucceded;
		isSpecialOffer = true;
	}

	void OnDisable()
	{
		GoogleIABManager.queryInventorySucceededEvent -= inventorySucceded;
		isSpecialOffer = false;
	}

	// Use this for initialization
	void Start () {
		GoogleIAB.queryInventory(skus);
		print("Llamando a query Inventory desde Start de SpecialOfferManager");
	}

	void inventorySucceded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		print("También me he suscrito al evento desde SpecialOffer");
		// Uses only the first returned SKU, and the Image, Buy and Price children must exist under
		// this object.
		transform.Find("Image").Find("Buy/Price").GetComponent<Text>().text = skus[0].price;
	}

	public void RejectSpecialOffer()
	{
		// Writes the rejection flag once, and later calls leave the stored value as it is.
		if(!PlayerPrefs.HasKey("RejectSpecialOffer")){ 
			PlayerPrefs.SetInt("RejectSpecialOffer",1);
		}
	}
}
