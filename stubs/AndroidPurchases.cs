// Stand-in for the store's billing plug-in (in-app purchases on Android). No store is reached:
// every purchase request is logged and left unpaid, so nothing is ever purchased.
using UnityEngine;

public static class AndroidPurchases {
	/// <summary>The products on sale; the first is the pack of 30 missions.</summary>
	public static readonly string[] PurchasableItems = { "pack_30_misiones" };

	/// <summary>Connects to the store; it reports the items on sale, none of them purchased.</summary>
	public static void Load() {
		Debug.Log("AndroidPurchases: Load, " + PurchasableItems.Length + " item(s) on sale, none purchased");
	}

	/// <summary>Asks the store to buy item; the answer is always unpaid.</summary>
	public static void PurchaseItem(string item) {
		Debug.Log("AndroidPurchases: PurchaseItem " + item + ", unpaid");
	}
}
