// Stand-in for the Soomla store (Soomla.Store): there is no app store here, so it answers unpaid.
// BuyItem completes no purchase and every balance is 0; only a test's own GiveItem gives an item.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets { }

	public class PurchasableVirtualItem
	{
		public string ItemId;
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
	}

	public static class SoomlaStore
	{
		public static bool Initialized { get; internal set; }

		public static void Initialize(IStoreAssets storeAssets)
		{
			Initialized = true;
			StoreEvents.OnSoomlaStoreInitialized();
		}
	}

	public static class StoreInventory
	{
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		public static void BuyItem(string itemId)
		{
			Debug.Log("store: purchase of " + itemId + " not completed (unpaid)");
		}

		public static int GetItemBalance(string itemId)
		{
			int balance;
			balances.TryGetValue(itemId, out balance);
			return balance;
		}

		public static void GiveItem(string itemId, int amount)
		{
			balances[itemId] = GetItemBalance(itemId) + amount;
		}
	}
}
