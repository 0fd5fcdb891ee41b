// Stand-in for Prime31's Google Play billing plug-in. There is no store here: it answers unpaid.
// Only a test's own call puts a product in TestOwnedProducts; then it is bought and listed as owned.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;

        public override string ToString() { return "GooglePurchase " + productId; }
    }

    public class GoogleSkuInfo
    {
        public string productId;

        public override string ToString() { return "GoogleSkuInfo " + productId; }
    }

    public static class GoogleIABManager
    {
        public static event Action billingSupportedEvent;
        public static event Action<string> billingNotSupportedEvent;
        public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
        public static event Action<string> queryInventoryFailedEvent;
        public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
        public static event Action<GooglePurchase> purchaseSucceededEvent;
        public static event Action<string> purchaseFailedEvent;
        public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
        public static event Action<string> consumePurchaseFailedEvent;

        internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }

        internal static void Purchased(string sku)
        {
            if (GoogleIAB.TestOwnedProducts.Contains(sku))
                purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
            else
                purchaseFailedEvent?.Invoke("not paid: " + sku);
        }

        internal static void Inventory(string[] skus)
        {
            queryInventorySucceededEvent?.Invoke(
                skus.Where(GoogleIAB.TestOwnedProducts.Contains).Select(s => new GooglePurchase { productId = s }).ToList(),
                skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
        }
    }

    public static class GoogleIAB
    {
        public static readonly HashSet<string> TestOwnedProducts = new HashSet<string>();

        /// <summary>
        /// The key is ignored, and every call here answers at once by raising the manager's events
        /// inside the call; the real plug-in answers later, when the store replies, so only in this
        /// stub do the handlers run before these methods return.
        /// </summary>
        public static void init(string publicKey) { GoogleIABManager.BillingSupported(); }
        public static void purchaseProduct(string sku) { GoogleIABManager.Purchased(sku); }
        public static void queryInventory(string[] skus) { GoogleIABManager.Inventory(skus); }
    }

    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(obj is IEnumerable list ? "[" + string.Join(", ", list.Cast<object>()) + "]" : obj);
        }
    }
}
