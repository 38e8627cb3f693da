using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

public static class GoogleIAB
{
    public static void init(string publicKey)
    {
        throw new System.NotImplementedException();
    }

    public static void queryInventory(string[] skus)
    {
        throw new System.NotImplementedException();
    }

    public static void purchaseProduct(string sku)
    {
        throw new System.NotImplementedException();
    }

    public static void consumeProduct(string sku)
    {
        throw new System.NotImplementedException();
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
}

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
    public string productId;
}

