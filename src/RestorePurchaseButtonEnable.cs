/*
 * RestorePurchases passes straight through to RestorePurchases on the shared IAPManager.iapManager
 * instance.
 */
using UnityEngine;

public class RestorePurchaseButtonEnable : MonoBehaviour
{
    
    public void RestorePurchases()
    {
        IAPManager.iapManager.RestorePurchases();
    }
}
