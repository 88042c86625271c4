// Stand-in for the Soomla store plugin (in-app billing). Nothing is charged: a purchase answers
// unpaid (cancelled) and a restore finishes with nothing restored, unless a test marked the item paid.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
        NonConsumableItem[] GetNonConsumableItems();
    }

    public class VirtualCurrency { }
    public class VirtualGood { }
    public class VirtualCurrencyPack { }
    public class VirtualCategory { }

    public class PurchaseWithMarket
    {
        public string ProductId;
        /// <summary>
        /// The price is dropped here, while Soomla's PurchaseWithMarket keeps it in its market
        /// item.
        /// </summary>
        public PurchaseWithMarket(string productId, double price) { ProductId = productId; }
    }

    public class PurchasableVirtualItem
    {
        public string ItemId;
        public PurchaseWithMarket PurchaseType;
    }

    public class NonConsumableItem : PurchasableVirtualItem
    {
        public string Name, Description;

        public NonConsumableItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public static class StoreEvents
    {
        public static Action<string> OnUnexpectedErrorInStore;
        public static Action<PurchasableVirtualItem, string> OnItemPurchased;
        public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
        public static Action<bool> OnRestoreTransactionsFinished;
    }

    public static class StoreInventory
    {
        static readonly HashSet<string> paid = new HashSet<string>();

        public static bool NonConsumableItemExists(string itemId) => paid.Contains(itemId);

        // Test-only: nothing in the game, the example or the stand-ins calls it.
        public static void SetPaidForTest(string itemId) => paid.Add(itemId);
    }

    public static class SoomlaStore
    {
        static NonConsumableItem[] items = new NonConsumableItem[0];

        /// <summary>
        /// Only the non-consumable items are taken from the assets; the currencies, goods, packs
        /// and categories that Soomla also registers are never read.
        /// </summary>
        public static void Initialize(IStoreAssets assets) { items = assets.GetNonConsumableItems(); }

        public static void BuyMarketItem(string productId, string payload)
        {
            NonConsumableItem item = Array.Find(items, i => i.ItemId == productId || i.PurchaseType.ProductId == productId);
            if (item == null)
                StoreEvents.OnUnexpectedErrorInStore?.Invoke("no item " + productId);
            else if (StoreInventory.NonConsumableItemExists(item.ItemId))
                StoreEvents.OnItemPurchased?.Invoke(item, payload);
            else
                StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
        }

        public static void RestoreTransactions() { StoreEvents.OnRestoreTransactionsFinished?.Invoke(true); }
    }
}
