// Stand-in for the Prime31 Google Play billing plugin (not available here; billing is not rebuilt).
// It answers unpaid: a query succeeds with no purchases and the products asked for, and a purchase
// fails. The key is not checked, and nothing here can turn it to paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {

	public class GooglePurchase {
		public string productId;
	}

	public class GoogleSkuInfo {
		public string productId;

		public override string ToString() {
			return productId;
		}
	}

	public static class GoogleIABManager {
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;

		internal static void PurchaseFailed(string error, int errorCode) {
			purchaseFailedEvent?.Invoke(error, errorCode);
		}

		internal static void InventoryQueried(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
			queryInventorySucceededEvent?.Invoke(purchases, skus);
		}
	}

	public static class GoogleIAB {
		public static void init(string publicKey) {
			Debug.Log("billing: init");
		}

		public static void queryInventory(string[] skus) {
			Debug.Log("billing: query inventory of " + skus.Length + " products");
			GoogleIABManager.InventoryQueried(new List<GooglePurchase>(), skus.Select(s => new GoogleSkuInfo { productId = s }).ToList());
		}

		public static void purchaseProduct(string sku) {
			Debug.Log("billing: purchase of " + sku + " failed, unpaid");
			GoogleIABManager.PurchaseFailed("unpaid", 1);
		}
	}

	public static class Utils {
		public static void logObject(object obj) {
			Debug.Log(obj is IEnumerable list ? string.Join(", ", list.Cast<object>()) : obj);
		}
	}
}
