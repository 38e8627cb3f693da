/*
 * Wraps the GoogleIAB plugin in a one-request-at-a-time state machine for Google Play billing,
 * covering two permanent unlocks and three repeatable donation tiers. Initial subscribes static
 * handlers to the GoogleIABManager events once and starts an inventory query. Each public entry
 * point stores the caller's result delegate, claims m_currentAction and starts a plugin call. The
 * plugin answers later through the On...Event handlers, which read m_currentAction to pick the
 * next step (consume, purchase) or to report a result, resetting it to None when the request ends.
 */
using UnityEngine;
using System.Collections.Generic;

public static class LorratoStoreAndroid  {
	/// <summary>
	/// Names the pending request; None means idle. Every plugin event arrives at the same handler
	/// whatever started it, so the handlers branch on this value to know which request the event
	/// belongs to.
	/// </summary>
	private enum Action
	{
		None,
		QueryInventory,
		PurchaseStoryLevels,
		PurchaseAdvanceLevels,
		RestoreCompletedTransactions,
		DonateL1,
		DonateL2,
		DonateL3,
	}
	/// <summary>
	/// Receives true when the purchase completes (or, for the unlocks, the product is already
	/// owned). Receives false when the call is rejected or any plugin step fails.
	/// </summary>
	public delegate void ActionResultDelegate(bool success);
	/// <summary>
	/// Each delegate field is overwritten at the top of its entry point, before the init and idle
	/// checks, so even a rejected call replaces the delegate held for a pending request of the same
	/// kind.
	/// </summary>
	public static ActionResultDelegate m_purchaseStoryLevelsResultDelegate = null;
	public static ActionResultDelegate m_purchaseAdvanceLevelsResultDelegate = null;
	public static ActionResultDelegate m_DonateL1ResultDelegate = null;
	public static ActionResultDelegate m_DonateL2ResultDelegate = null;
	public static ActionResultDelegate m_DonateL3ResultDelegate = null;

	/// <summary>
	/// Set once by Initial. Until then the handlers are not subscribed, and the entry points either
	/// report false or only log.
	/// </summary>
	private static bool m_initialed = false;
	/// <summary>
	/// Reset to None when a request ends with a result. The inventory-success branches for
	/// purchases and donations leave it set, because a purchase or consume call is still
	/// outstanding.
	/// </summary>
	private static Action m_currentAction = Action.None;

	/// <summary>
	/// Replaced only by a successful inventory query; OnPurchaseSucceededEvent does not add to it,
	/// so the ownership checks in the entry points reflect the last query.
	/// </summary>
	private static List<GooglePurchase> m_purchases = new List<GooglePurchase>();
	/// <summary>
	/// Only its Count is read: a non-empty list means an inventory query has already succeeded,
	/// which lets the unlock purchases skip a fresh query.
	/// </summary>
	private static List<GoogleSkuInfo> m_skuses = new List<GoogleSkuInfo>();

	/// <summary>
	/// These IDs must match the literals in every skuList array below, which repeat all five.
	/// </summary>
	private static string m_unlockAllStoryLevelsSkus = "lorrato.unlock.allstorylevels";
	private static string m_unlockAllSAdvanceLevelsSkus = "lorrato.unlock.alladvancelevels";

	private static string m_donateL1Skus = "lorrato.donate.l1";
	private static string m_donateL2Skus = "lorrato.donate.l2";
	private static string m_donateL3Skus = "lorrato.donate.l3";

	/// <summary>
	/// Later calls do nothing. Handlers are attached before init and before the first query, so the
	/// results of that query have a receiver.
	/// </summary>
	public static void Initial()
	{
		if(!m_initialed)
		{
		Console.Out("[Initial]");
		GoogleIABManager.billingSupportedEvent += OnBillingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += OnBillingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailedEvent;
		GoogleIABManager.purchaseSucceededEvent += OnPurchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += OnPurchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += OnConsumePurchaseFailedEvent;
		var base64EncodedPublicKey = 
			"YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";

		GoogleIAB.init(base64EncodedPublicKey);
			// The flag must be set first, because QueryInventory refuses to run while it is false.
			m_initialed = true;
			LorratoStoreAndroid.QueryInventory ();
		}
	}

	/// <summary>
	/// Refreshes the purchase cache and, through the success handler, the saved story-level flag.
	/// Unlike the purchase and donate entry points, it sets m_currentAction without checking that
	/// the state is None.
	/// </summary>
	public static void QueryInventory()
	{
		if(m_initialed)
		{
		Console.Out("QueryInventory..");
		m_currentAction = Action.QueryInventory;
		var skuList = new [] {"lorrato.unlock.allstorylevels", "lorrato.unlock.alladvancelevels", "lorrato.donate.l1", "lorrato.donate.l2", "lorrato.donate.l3"};
		GoogleIAB.queryInventory(skuList);
		}
		else
		{
			Console.Out("Not initialized. Can't query.");
		}
	}

	/// <summary>
	/// Reports false at once if not initialised or if another request is pending. With a cached
	/// inventory it reports true when the unlock is already owned, or else buys it. With no cache
	/// it queries first, and OnQueryInventorySucceededEvent makes the same decision using the fresh
	/// list.
	/// </summary>
	public static void PurchaseStoryLevels(ActionResultDelegate purchaseStoryLevelsResultDelegate)
	{
		m_purchaseStoryLevelsResultDelegate = purchaseStoryLevelsResultDelegate;
		if(m_initialed)
		{
			if(m_currentAction == Action.None)
			{
				m_currentAction = Action.PurchaseStoryLevels;
				if(m_skuses.Count > 0)
				{
					foreach(var purchase in m_purchases)
					{
						if(purchase.productId == m_unlockAllStoryLevelsSkus)
						{
							// The state is cleared before the callback runs, so the callback can
							// start another request immediately.
							m_currentAction = Action.None;
							m_purchaseStoryLevelsResultDelegate.Invoke(true);
							return;
						}
					}
					GoogleIAB.purchaseProduct(m_unlockAllStoryLevelsSkus);
				}
				else
				{
					var skuList = new [] {"lorrato.unlock.allstorylevels", "lorrato.unlock.alladvancelevels", "lorrato.donate.l1", "lorrato.donate.l2", "lorrato.donate.l3"};
					GoogleIAB.queryInventory(skuList);
				}
			}
			else
			{
				m_purchaseStoryLevelsResultDelegate.Invoke(false);
			}
		}
		else
		{
			m_purchaseStoryLevelsResultDelegate.Invoke(false);
		}
	}

	/// <summary>
	/// Same flow as PurchaseStoryLevels for the advanced-levels unlock; only the product ID and the
	/// delegate differ.
	/// </summary>
	public static void PurchaseAdvanceLevels(ActionResultDelegate purchaseAdvanceLevelsResultDelegate)
	{
		m_purchaseAdvanceLevelsResultDelegate = purchaseAdvanceLevelsResultDelegate;
		if(m_initialed)
		{
			if(m_currentAction == Action.None)
			{
				m_currentAction = Action.PurchaseAdvanceLevels;
				if(m_skuses.Count > 0)
				{
					foreach(var purchase in m_purchases)
					{
						if(purchase.productId == m_unlockAllSAdvanceLevelsSkus)
						{
							m_currentAction = Action.None;
							m_purchaseAdvanceLevelsResultDelegate.Invoke(true);
							return;
						}
					}
					GoogleIAB.purchaseProduct(m_unlockAllSAdvanceLevelsSkus);
				}
				else
				{
					var skuList = new [] {"lorrato.unlock.allstorylevels", "lorrato.unlock.alladvancelevels", "lorrato.donate.l1", "lorrato.donate.l2", "lorrato.donate.l3"};
					GoogleIAB.queryInventory(skuList);
				}
			}
			else
			{
				m_purchaseAdvanceLevelsResultDelegate.Invoke(false);
			}
		}
		else
		{
			m_purchaseAdvanceLevelsResultDelegate.Invoke(false);
		}
	}

	/// <summary>
	/// Donations always query first, even when a cache exists. An unconsumed earlier donation of
	/// the same product has to be consumed before it can be bought again, and
	/// OnQueryInventorySucceededEvent decides between consume and purchase.
	/// </summary>
	public static void DonateL1(ActionResultDelegate DonateL1ResultDelegate)
	{
		m_DonateL1ResultDelegate = DonateL1ResultDelegate;
		if(m_initialed)
		{
			if(m_currentAction == Action.None)
			{
				m_currentAction = Action.DonateL1;
				var skuList = new [] {"lorrato.unlock.allstorylevels", "lorrato.unlock.alladvancelevels", "lorrato.donate.l1", "lorrato.donate.l2", "lorrato.donate.l3"};
				GoogleIAB.queryInventory(skuList);
			}
			else
			{
				m_DonateL1ResultDelegate.Invoke(false);
			}
		}
		else
		{
			m_DonateL1ResultDelegate.Invoke(false);
		}
	}

	/// <summary>
	/// Same flow as DonateL1 for the second tier.
	/// </summary>
	public static void DonateL2(ActionResultDelegate DonateL2ResultDelegate)
	{
		m_DonateL2ResultDelegate = DonateL2ResultDelegate;
		if(m_initialed)
		{
			if(m_currentAction == Action.None)
			{
				m_currentAction = Action.DonateL2;
				var skuList = new [] {"lorrato.unlock.allstorylevels", "lorrato.unlock.alladvancelevels", "lorrato.donate.l1", "lorrato.donate.l2", "lorrato.donate.l3"};
				GoogleIAB.queryInventory(skuList);
			}
			else
			{
				m_DonateL2ResultDelegate.Invoke(false);
			}
		}
		else
		{
			m_DonateL2ResultDelegate.Invoke(false);
		}
	}

	/// <summary>
	/// Same flow as DonateL1 for the third tier.
	/// </summary>
	public static void DonateL3(ActionResultDelegate DonateL3ResultDelegate)
	{
		m_DonateL3ResultDelegate = DonateL3ResultDelegate;
		if(m_initialed)
		{
			if(m_currentAction == Action.None)
			{
				m_currentAction = Action.DonateL3;
				var skuList = new [] {"lorrato.unlock.allstorylevels", "lorrato.unlock.alladvancelevels", "lorrato.donate.l1", "lorrato.donate.l2", "lorrato.donate.l3"};
				GoogleIAB.queryInventory(skuList);
			}
			else
			{
				m_DonateL3ResultDelegate.Invoke(false);
			}
		}
		else
		{
			m_DonateL3ResultDelegate.Invoke(false);
		}
	}

	/// <summary>
	/// Billing support results are only logged; they change neither m_initialed nor the pending
	/// state.
	/// </summary>
	private static void OnBillingSupportedEvent()
	{
		Console.Out("[Yup]: Billing supported.");
	}
	
	private static void OnBillingNotSupportedEvent( string msg )
	{
		Console.Out("[Nope]: " + msg);
	}

	/// <summary>
	/// The lists are cached first whatever the state, and then the pending action picks the next
	/// step. Example: with DonateL2 pending and lorrato.donate.l2 among the purchases,
	/// consumeProduct runs, and OnConsumePurchaseSucceededEvent then buys it again; without it,
	/// purchaseProduct runs directly.
	/// </summary>
	private static void OnQueryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		foreach(var purchase in purchases)
		{
			Console.Out("[Query]: Got puchease: "+purchase.productId);
		}
		foreach (var sku in skus)
		{
			Console.Out("[Query]: Got sku: " + sku.productId);
		}

		Console.Out ("[Yup]: Query success | purchases count = " + purchases.Count + " | skus count = " + skus.Count);
		m_purchases = purchases;
		m_skuses = skus;

		// Startup or refresh query: ownership of the story unlock is mirrored into the save. The
		// advanced-levels unlock is not written to the save anywhere in this class.
		if(m_currentAction == Action.QueryInventory)
		{
			m_currentAction = Action.None;
			
			foreach(var purchase in m_purchases)
			{
				if(purchase.productId == m_unlockAllStoryLevelsSkus)
				{
					SLWiz.GetSave().SetStoryLevelsPurchased();
					return;
				}
			}
			// Reached only when no purchase matches, so the saved flag is cleared whenever the
			// queried account lacks the unlock.
			SLWiz.GetSave().UnPurchaseStoryLevels();
		}
		else if(m_currentAction == Action.PurchaseStoryLevels)
		{
			foreach(var purchase in purchases)
			{
				if(purchase.productId == m_unlockAllStoryLevelsSkus)
				{
					m_currentAction = Action.None;
					m_purchaseStoryLevelsResultDelegate.Invoke(true);
					return;
				}
			}
			// The state stays PurchaseStoryLevels; the outcome arrives through
			// OnPurchaseSucceededEvent or OnPurchaseFailedEvent.
			GoogleIAB.purchaseProduct(m_unlockAllStoryLevelsSkus);
		}
		else if(m_currentAction == Action.PurchaseAdvanceLevels)
		{
			foreach(var purchase in purchases)
			{
				if(purchase.productId == m_unlockAllSAdvanceLevelsSkus)
				{
					m_currentAction = Action.None;
					m_purchaseAdvanceLevelsResultDelegate.Invoke(true);
					return;
				}
			}
			GoogleIAB.purchaseProduct(m_unlockAllSAdvanceLevelsSkus);
		}
		else if(m_currentAction == Action.DonateL1)
		{
			foreach(var purchase in purchases)
			{
				if(purchase.productId == m_donateL1Skus)
				{
					// A leftover donation of this tier is consumed first; the purchase follows in
					// OnConsumePurchaseSucceededEvent.
					GoogleIAB.consumeProduct(m_donateL1Skus);
					return;
				}
			}
			GoogleIAB.purchaseProduct(m_donateL1Skus);
		}
		else if(m_currentAction == Action.DonateL2)
		{
			foreach(var purchase in purchases)
			{
				if(purchase.productId == m_donateL2Skus)
				{
					GoogleIAB.consumeProduct(m_donateL2Skus);
					return;
				}
			}
			GoogleIAB.purchaseProduct(m_donateL2Skus);
		}
		else if(m_currentAction == Action.DonateL3)
		{
			foreach(var purchase in purchases)
			{
				if(purchase.productId == m_donateL3Skus)
				{
					GoogleIAB.consumeProduct(m_donateL3Skus);
					return;
				}
			}
			GoogleIAB.purchaseProduct(m_donateL3Skus);
		}
		else
		{
			// Reached with None, e.g. a result arriving while idle; the cache has still been
			// replaced above.
			Console.Out("Got OnQueryInventorySucceededEvent in wrong state. This is a serious problem.");
		}
	}
	
	/// <summary>
	/// Ends any pending request with false. A failed startup query simply returns to idle, leaving
	/// the cache and the save as they were.
	/// </summary>
	private static void OnQueryInventoryFailedEvent( string msg )
	{
		Console.Out("[Nope]: " + msg );
		
		if(m_currentAction == Action.QueryInventory)
		{
			m_currentAction = Action.None;
		}
		else if(m_currentAction == Action.PurchaseStoryLevels)
		{
			m_currentAction = Action.None;
		m_purchaseStoryLevelsResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.PurchaseAdvanceLevels)
		{
			m_currentAction = Action.None;
			m_purchaseAdvanceLevelsResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.DonateL1)
		{
			m_currentAction = Action.None;
			m_DonateL1ResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.DonateL2)
		{
			m_currentAction = Action.None;
			m_DonateL2ResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.DonateL3)
		{
			m_currentAction = Action.None;
			m_DonateL3ResultDelegate.Invoke(false);
		}
		else
		{
			Console.Out("Got OnProductListReceive in wrong state. This is a serious problem.");
		}
	}
	
	/// <summary>
	/// Routed by m_currentAction, not by purchase.productId, which is only logged.
	/// </summary>
	private static void OnPurchaseSucceededEvent(GooglePurchase purchase)
	{
		Console.Out ("[Yup]: " + purchase.productId + " purchase success!");
		if(m_currentAction == Action.PurchaseStoryLevels)
		{
			m_currentAction = Action.None;
			m_purchaseStoryLevelsResultDelegate.Invoke(true);
		}
		else if(m_currentAction == Action.PurchaseAdvanceLevels)
		{
			m_currentAction = Action.None;
			m_purchaseAdvanceLevelsResultDelegate.Invoke(true);
		}
		else if(m_currentAction == Action.DonateL1)
		{
			m_currentAction = Action.None;
			m_DonateL1ResultDelegate.Invoke(true);
		}
		else if(m_currentAction == Action.DonateL2)
		{
			m_currentAction = Action.None;
			m_DonateL2ResultDelegate.Invoke(true);
		}
		else if(m_currentAction == Action.DonateL3)
		{
			m_currentAction = Action.None;
			m_DonateL3ResultDelegate.Invoke(true);
		}
		else
		{
			Console.Out("Got OnPurchaseSuccess in wrong state. This is a serious problem.");
		}
	}
	
	/// <summary>
	/// The response code is not inspected; every failure ends the pending request with false.
	/// </summary>
	private static void OnPurchaseFailedEvent( string msg, int response )
	{
		Console.Out("[Nope]: " + msg );
		Console.Out("Purchase failed: "+msg+" in action: " + m_currentAction);
		if(m_currentAction == Action.PurchaseStoryLevels)
		{
			m_currentAction = Action.None;
			m_purchaseStoryLevelsResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.PurchaseAdvanceLevels)
		{
			m_currentAction = Action.None;
			m_purchaseAdvanceLevelsResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.DonateL1)
		{
			m_currentAction = Action.None;
			m_DonateL1ResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.DonateL2)
		{
			m_currentAction = Action.None;
			m_DonateL2ResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.DonateL3)
		{
			m_currentAction = Action.None;
			m_DonateL3ResultDelegate.Invoke(false);
		}
		else
		{
			Console.Out("Got OnPurchaseFailed in wrong state. This is a serious problem.");
		}
	}

	/// <summary>
	/// The consume only clears the earlier donation. The state is kept so that the result of the
	/// purchase it starts can be routed.
	/// </summary>
	private static void OnConsumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Console.Out ("[OnConsumePurchaseSucceededEvent]: " + purchase.productId + " consume purchase success!");
		if(m_currentAction == Action.DonateL1)
		{
			GoogleIAB.purchaseProduct(m_donateL1Skus);
		}
		else if(m_currentAction == Action.DonateL2)
		{
			GoogleIAB.purchaseProduct(m_donateL2Skus);
		}
		else if(m_currentAction == Action.DonateL3)
		{
			GoogleIAB.purchaseProduct(m_donateL3Skus);
		}
		else
		{
			Console.Out("Got OnConsumePurchaseSucceededEvent in wrong state. This is a serious problem.");
		}
	}

	/// <summary>
	/// A failed consume ends the donation with false and no purchase is attempted. The parameter
	/// holds the plugin's message and is only logged.
	/// </summary>
	private static void OnConsumePurchaseFailedEvent( string purchase )
	{
		Console.Out ("[OnConsumePurchaseFailedEvent]: " + purchase);
		if(m_currentAction == Action.DonateL1)
		{
			m_currentAction = Action.None;
			m_DonateL1ResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.DonateL2)
		{
			m_currentAction = Action.None;
			m_DonateL2ResultDelegate.Invoke(false);
		}
		else if(m_currentAction == Action.DonateL3)
		{
			m_currentAction = Action.None;
			m_DonateL3ResultDelegate.Invoke(false);
		}
		else
		{
			Console.Out("Got OnConsumePurchaseFailedEvent in wrong state. This is a serious problem.");
		}
	}
}
