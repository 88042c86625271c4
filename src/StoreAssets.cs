/*
 * The store catalog: no currencies, goods, packs or categories, and one non-consumable that
 * unlocks everything, bought through the market.
 */
using UnityEngine;
using Soomla.Store;

public class storeAssets : IStoreAssets {

	/// <summary>
	/// Built when the class is first used, so its title and description take whatever language
	/// LocalizedText.GetInstance picks at that moment.
	/// </summary>
	public static NonConsumableItem UNLOCK_EVERYTHING = new NonConsumableItem(
		LocalizedText.GetInstance().Translate("shop-unlock-title"),
		LocalizedText.GetInstance ().Translate("shop-unlock-description"),
		"com.solvira.amy.g1.full",
		new PurchaseWithMarket("com.solvira.amy.g1.full", 8.99)
	);

	public int GetVersion() {
		return 6;
	}

	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[] {};
	}

	public VirtualGood[] GetGoods() {
		return new VirtualGood[] {};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] {};
	}

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[] {};
	}

	public NonConsumableItem [] GetNonConsumableItems() {
		return new NonConsumableItem[] { UNLOCK_EVERYTHING };
	}
}
