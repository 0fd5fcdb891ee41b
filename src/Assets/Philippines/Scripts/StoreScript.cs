/*
 * Connects the game to Google Play in-app billing through Prime31's GoogleIAB. OnEnable
 * initializes billing with AdNetworkID_Android.INAPP_ID and subscribes handlers to the
 * GoogleIABManager events, and OnDisable removes the same handlers. PurchaseProduct starts a
 * purchase, and RestoreProduct queries inventory for the ad-free product; results come back later
 * through the handlers. The purchase-success and inventory-success handlers raise
 * SuccessfullPurchase_Event with the product id when it matches the ad-free id, and the other
 * handlers only log. The inventory path also requires the id to be a key in table, which Start
 * fills with one entry.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Prime31;

public class StoreScript : MonoBehaviour
{

    /// <summary>
    /// Lookup of product ids that the inventory handler accepts; Start adds only "unlock_all", and
    /// its value is never read here.
    /// </summary>
    System.Collections.Hashtable table;
    /// <summary>
    /// Raised with the product id when a purchase or inventory item for the ad-free product is
    /// recognized; subscribers must be attached before billing callbacks arrive.
    /// </summary>
    public event Action<string> SuccessfullPurchase_Event;
    bool showUnlockAllButton;

    private bool enableGUI = true;

    void OnEnable()
    {
        // Billing has to be initialized before purchaseProduct or queryInventory is called;
        // outcomes arrive through the handlers subscribed below.
        GoogleIAB.init(AdNetworkID_Android.INAPP_ID);

        // Each += here is matched by a -= in OnDisable, so a disabled component gets no billing
        // callbacks and re-enabling does not subscribe twice.
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void Start()
    {
        table = new System.Collections.Hashtable();
        table.Add("unlock_all", -1);
    }

    void OnDisable()
    {
        // Must mirror the OnEnable list exactly, or the static manager keeps calling this
        // component after it is disabled.
        GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
        GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void billingSupportedEvent()
    {
        Debug.Log(" *** billingSupportedEvent");
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log(" *** billingNotSupportedEvent  " + error);
    }

    /// <summary>
    /// Arrives after RestoreProduct. Each purchase whose id is both in table and equal to the
    /// ad-free id raises SuccessfullPurchase_Event, once per matching record; an empty purchases
    /// list raises nothing.
    /// </summary>
    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("  ***  queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        for (int i = 0; i < purchases.Count; i++)
        {
            if (table.Contains(purchases[i].productId))
            {
                if (purchases[i].productId == AdNetworkID_Android.AD_FREE_INAPP_ID)
                {
                    if (SuccessfullPurchase_Event != null)
                        SuccessfullPurchase_Event(purchases[i].productId);
                }
            }
        }
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log(" *** queryInventoryFailedEvent  " + error);
    }

    void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
    {
        Debug.Log(" *** purchaseCompleteAwaitingVerificationEvent. purchaseData  " + purchaseData + ", signature  " + signature);
    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log(" ***---- purchaseSucceededEvent  " + purchase);
        // Trim ignores surrounding whitespace in the returned id, though the untrimmed id is what
        // the event receives; the inventory path compares without trimming.
        if (purchase.productId.Trim() == AdNetworkID_Android.AD_FREE_INAPP_ID)
        {
            if (SuccessfullPurchase_Event != null)
                SuccessfullPurchase_Event(purchase.productId);
        }
    }

    void purchaseFailedEvent(string error)
    {
        Debug.Log(" *** purchaseFailedEvent  " + error);
    }

    void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {
        Debug.Log(" ***----- consumePurchaseSucceededEvent  " + purchase);
    }


    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log(" *** consumePurchaseFailedEvent  " + error);
    }

    #region Store Purchase methods

    /// <summary>
    /// Result is not returned here; it arrives later through purchaseSucceededEvent or
    /// purchaseFailedEvent.
    /// </summary>
    public void PurchaseProduct(string sku)
    {
        GoogleIAB.purchaseProduct(sku);
    }

    public void RestoreProduct()
    {
        // Queries only the ad-free SKU; owned purchases come back through
        // queryInventorySucceededEvent.
        GoogleIAB.queryInventory(new string[] { AdNetworkID_Android.AD_FREE_INAPP_ID });
    }

    void MarkAppAdFree()
    {

    }

    /// <summary>
    /// Sets PlayerPrefs "weapon1" through "weapon4" and "unlock_all" to 1; Save writes them to disk
    /// immediately.
    /// </summary>
    void UnlockAll()
    {
        for (int i = 1; i <= 4; i++)
            PlayerPrefs.SetInt("weapon" + i, 1);
        PlayerPrefs.SetInt("unlock_all", 1);
        PlayerPrefs.Save();
    }

    public bool isInternetConnected()
    {
        // Wi-Fi/LAN or mobile data both count as connected, and NotReachable gives false; this
        // reports reachability only, not that a request will succeed.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
                Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            return true;
        return false;
    }
    #endregion
}
