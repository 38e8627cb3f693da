// Stand-in for Prime31 Google In-App Billing for Android. There is no store here: every purchase
// answers unpaid. Only a test's own call (AddPurchaseForTest / AllowPurchaseForTest) can make a
// SKU owned or let its next purchase go through. Answers come on a later frame, as in the plug-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public static class GoogleIAB
{
    /// <summary>Google Play's response code for a purchase the user did not pay (USER_CANCELED).</summary>
    const int ResponseUserCanceled = 1;

    static readonly List<GooglePurchase> s_owned = new List<GooglePurchase>();
    static readonly HashSet<string> s_allowed = new HashSet<string>();

    /// <summary>For tests only: the account owns this SKU (queryInventory lists it, consumeProduct can use it up).</summary>
    public static void AddPurchaseForTest(string sku)
    {
        s_owned.Add(new GooglePurchase { productId = sku });
    }

    /// <summary>For tests only: the next purchaseProduct of this SKU is paid and succeeds.</summary>
    public static void AllowPurchaseForTest(string sku)
    {
        s_allowed.Add(sku);
    }

    public static void init(string publicKey)
    {
        Prime31Reports.Post(GoogleIABManager.BillingSupported);
    }

    public static void queryInventory(string[] skus)
    {
        List<GooglePurchase> purchases = new List<GooglePurchase>(s_owned);
        List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
        foreach (string sku in skus)
        {
            infos.Add(new GoogleSkuInfo { productId = sku });
        }
        Prime31Reports.Post(() => GoogleIABManager.QueryInventorySucceeded(purchases, infos));
    }

    public static void purchaseProduct(string sku)
    {
        if (s_allowed.Remove(sku))
        {
            GooglePurchase purchase = new GooglePurchase { productId = sku };
            s_owned.Add(purchase);
            Prime31Reports.Post(() => GoogleIABManager.PurchaseSucceeded(purchase));
        }
        else
        {
            Prime31Reports.Post(() => GoogleIABManager.PurchaseFailed("Purchase of " + sku + " not paid", ResponseUserCanceled));
        }
    }

    public static void consumeProduct(string sku)
    {
        GooglePurchase purchase = s_owned.Find(p => p.productId == sku);
        if (purchase != null)
        {
            s_owned.Remove(purchase);
            Prime31Reports.Post(() => GoogleIABManager.ConsumePurchaseSucceeded(purchase));
        }
        else
        {
            Prime31Reports.Post(() => GoogleIABManager.ConsumePurchaseFailed(sku + " is not owned"));
        }
    }
}

public class GoogleIABManager : MonoBehaviour
{
    public static event Action billingSupportedEvent;

    public static event Action<string> billingNotSupportedEvent;

    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;

    public static event Action<string> queryInventoryFailedEvent;

    public static event Action<GooglePurchase> purchaseSucceededEvent;

    public static event Action<string, int> purchaseFailedEvent;

    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;

    public static event Action<string> consumePurchaseFailedEvent;

    internal static void BillingSupported() { billingSupportedEvent?.Invoke(); }

    internal static void QueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { queryInventorySucceededEvent?.Invoke(purchases, skus); }

    internal static void PurchaseSucceeded(GooglePurchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }

    internal static void PurchaseFailed(string message, int response) { purchaseFailedEvent?.Invoke(message, response); }

    internal static void ConsumePurchaseSucceeded(GooglePurchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }

    internal static void ConsumePurchaseFailed(string message) { consumePurchaseFailedEvent?.Invoke(message); }
}

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
    public string productId;
}
