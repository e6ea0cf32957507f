// Stand-in for the Soomla store (Soomla.Store): the types a store definition builds, the store's
// entry that takes it, and an inventory in which nothing is bought. Only a test's own call to
// StoreInventory.GiveItem marks an item bought.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	// Only named by a store definition; this store sells non-consumable items alone.
	public class VirtualCurrency { }
	public class VirtualGood { }
	public class VirtualCurrencyPack { }
	public class VirtualCategory { }

	public class MarketItem
	{
		public enum Consumable
		{
			NONCONSUMABLE
		}

		public string ProductId { get; private set; }
		public Consumable consumable { get; private set; }
		public double Price { get; private set; }

		public MarketItem(string productId, Consumable consumable, double price)
		{
			ProductId = productId;
			this.consumable = consumable;
			Price = price;
		}
	}

	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem { get; private set; }

		public PurchaseWithMarket(MarketItem marketItem)
		{
			MarketItem = marketItem;
		}
	}

	public class NonConsumableItem
	{
		public string Name { get; private set; }
		public string Description { get; private set; }
		public string ItemId { get; private set; }
		public PurchaseType PurchaseType { get; private set; }

		public NonConsumableItem(string name, string description, string itemId, PurchaseType purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		NonConsumableItem[] GetNonConsumableItems();
	}

	public static class SoomlaStore
	{
		public static bool Initialized { get; private set; }

		// Reads the items on sale from the store definition; a later call replaces them.
		public static void Initialize(IStoreAssets storeAssets)
		{
			if (storeAssets == null) throw new ArgumentNullException("storeAssets");
			StoreInfo.Load(storeAssets);
			Initialized = true;
		}
	}

	public static class StoreInfo
	{
		static readonly List<NonConsumableItem> nonConsumableItems = new List<NonConsumableItem>();

		// The non-consumable items of the store definition last given to SoomlaStore.Initialize.
		public static IReadOnlyList<NonConsumableItem> NonConsumableItems
		{
			get { return nonConsumableItems; }
		}

		internal static NonConsumableItem GetItemByItemId(string itemId)
		{
			foreach (NonConsumableItem item in nonConsumableItems)
				if (item.ItemId == itemId) return item;
			return null;
		}

		internal static void Load(IStoreAssets storeAssets)
		{
			nonConsumableItems.Clear();
			NonConsumableItem[] items = storeAssets.GetNonConsumableItems();
			if (items != null) nonConsumableItems.AddRange(items);
		}
	}

	public static class StoreInventory
	{
		static readonly HashSet<string> bought = new HashSet<string>();

		// Whether the item with this item ID has been bought; nothing is, unless a test said so.
		public static bool NonConsumableItemExists(string itemId)
		{
			return itemId != null && bought.Contains(itemId);
		}

		// Only for tests: marks the store's item with this item ID bought. The store has no
		// billing here, so nothing else ever marks an item bought.
		public static void GiveItem(string itemId)
		{
			if (StoreInfo.GetItemByItemId(itemId) == null)
				throw new ArgumentException("The store sells no item with item ID \"" + itemId + "\".", "itemId");
			bought.Add(itemId);
		}
	}
}
