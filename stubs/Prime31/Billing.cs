// Stand-in for Prime31's Google Play billing plugin: the store isn't here, so it answers unpaid.
// Only a test's own call (testPurchase) marks a product bought.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GoogleIAB {
	static List<string> bought = new List<string>();

	public static void testPurchase(string productId) => bought.Add(productId);

	public static void init(string publicKey) => Debug.Log("billing: init");

	public static void queryInventory(string[] skus) {
		Debug.Log("billing: inventory of " + string.Join(", ", skus));
		var purchases = skus.Where(bought.Contains).Select(sku => new GooglePurchase { productId = sku }).ToList();
		// Answers inside this call, where the plugin answers later from the store.
		GoogleIABManager.queryInventorySucceededEvent?.Invoke(purchases, skus.Select(sku => new GoogleSkuInfo { productId = sku }).ToList());
	}

	public static void purchaseProduct(string sku, string developerPayload) {
		// No store screen opens: an sku not given to testPurchase fails at once.
		if (bought.Contains(sku)) {
			GoogleIABManager.purchaseSucceededEvent?.Invoke(new GooglePurchase { productId = sku });
			return;
		}
		Debug.Log("billing: " + sku + " not paid");
		GoogleIABManager.purchaseFailedEvent?.Invoke("not paid", 1);
	}
}

public static class GoogleIABManager {
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
}

public class GooglePurchase {
	public string productId;

	public override string ToString() => productId;
}

public class GoogleSkuInfo {
	public string productId;

	public override string ToString() => productId;
}

namespace Prime31 {
	public static class Utils {
		public static void logObject(object obj) =>
			Debug.Log(obj is IEnumerable list ? "[" + string.Join(", ", list.Cast<object>()) + "]" : obj);
	}
}
