/*
 * Forwards UI button presses to the shared IAPManager instance, with one public method per
 * purchasable pack plus a restore action.
 */
using UnityEngine;

public class PurchaseButtonScript : MonoBehaviour {

    public int purchaseScreenValue;


    //Purchase Normal Puzzle Packs

    public void BuyPack2 () {

        // Reads the static IAPManager.iapManager, which is null until an IAPManager has run Awake,
        // so pressing a button before then throws.
        IAPManager.iapManager.BuyPack2();

    }



    public void BuyPack3 () {

        IAPManager.iapManager.BuyPack3();

    }




    public void BuyPack4 () {

        IAPManager.iapManager.BuyPack4();

    }



    public void BuyPack5 () {

        IAPManager.iapManager.BuyPack5();

    }



    public void BuyPack6 () {

        IAPManager.iapManager.BuyPack6();

    }


    public void BuyPack7 () {

        IAPManager.iapManager.BuyPack7();

    }



    public void BuyPack9 () {

        IAPManager.iapManager.BuyPack9();

    }



	// Restore all purchases
	public void RestorePurchases()
	{
		IAPManager.iapManager.RestorePurchases();
	}
}
