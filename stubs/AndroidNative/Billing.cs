// Stand-in for Stan's Assets Android Native billing (not Stan's code, no store): loadStore finishes a frame
// later with one product per added SKU (title the SKU, a fixed placeholder price) and no purchases. Every
// purchase answers unpaid, a failed result naming the SKU; only a test's own call to PayNextPurchaseInTest
// makes the next one succeed. Each act prints a "[billing] ..." line.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchaseTemplate
{
	public string SKU;
	public string orderId;
}

public class GoogleProductTemplate
{
	public string SKU;
	public string title;
	public string price;
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	public List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();
}

public class BillingResult
{
	public const int RESPONSE_OK = 0;
	public const int RESPONSE_NOT_PAID = 1;

	public readonly int response;
	public readonly string message;
	public readonly GooglePurchaseTemplate purchase;

	public BillingResult(int response_p, string message_p, GooglePurchaseTemplate purchase_p = null)
	{
		response = response_p;
		message = message_p;
		purchase = purchase_p;
	}

	public bool isSuccess { get { return response == RESPONSE_OK; } }
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public const string PLACEHOLDER_PRICE = "$0.99";

	public static Action<BillingResult> ActionProductPurchased;
	public static Action<BillingResult> ActionProductConsumed;
	public static Action<BillingResult> ActionBillingSetupFinished;
	public static Action<BillingResult> ActionRetrieveProducsFinished;

	static bool _isNextPurchasePaid;
	static int _orderCount;

	readonly List<string> _skus = new List<string>();
	public AndroidInventory inventory = new AndroidInventory();

	public bool IsInventoryLoaded { get; private set; }

	static AndroidInAppPurchaseManager()
	{
		EngineHost.resetting += () => {
			ActionProductPurchased = null;
			ActionProductConsumed = null;
			ActionBillingSetupFinished = null;
			ActionRetrieveProducsFinished = null;
			_isNextPurchasePaid = false;
		};
	}

	/// <summary>for tests only: the next purchase is paid</summary>
	public static void PayNextPurchaseInTest()
	{
		_isNextPurchasePaid = true;
	}

	public void addProduct(string sku_p)
	{
		_skus.Add(sku_p);
	}

	public void loadStore()
	{
		Console.WriteLine("[billing] connecting to the store");
		StartCoroutine(Later(() => {
			inventory.products.Clear();
			foreach (string sku in _skus) {
				inventory.products.Add(new GoogleProductTemplate { SKU = sku, title = sku, price = PLACEHOLDER_PRICE });
			}
			IsInventoryLoaded = true;
			Console.WriteLine("[billing] store loaded: " + inventory.products.Count + " products, " + inventory.purchases.Count + " purchases");
			ActionBillingSetupFinished?.Invoke(new BillingResult(BillingResult.RESPONSE_OK, "Setup successful."));
		}));
	}

	/// <summary>
	/// Reports success a frame later without touching the inventory or any store, whereas the real
	/// plugin fetches product details from Google Play.
	/// </summary>
	public void retrieveProducDetails()
	{
		StartCoroutine(Later(() => ActionRetrieveProducsFinished?.Invoke(new BillingResult(BillingResult.RESPONSE_OK, "Products retrieved."))));
	}

	public void purchase(string sku_p)
	{
		Console.WriteLine("[billing] purchase " + sku_p);
		bool isPaid = _isNextPurchasePaid;
		_isNextPurchasePaid = false;
		StartCoroutine(Later(() => {
			GooglePurchaseTemplate bought = new GooglePurchaseTemplate { SKU = sku_p, orderId = "order." + (++_orderCount) };
			if (isPaid) {
				inventory.purchases.Add(bought);
				Console.WriteLine("[billing] " + sku_p + " paid");
				ActionProductPurchased?.Invoke(new BillingResult(BillingResult.RESPONSE_OK, "Purchase successful.", bought));
			}
			else {
				Console.WriteLine("[billing] " + sku_p + " not paid");
				ActionProductPurchased?.Invoke(new BillingResult(BillingResult.RESPONSE_NOT_PAID, sku_p + " was not paid", bought));
			}
		}));
	}

	public void consume(string sku_p)
	{
		GooglePurchaseTemplate owned = inventory.purchases.Find(p => p.SKU == sku_p);
		StartCoroutine(Later(() => {
			if (owned == null) {
				ActionProductConsumed?.Invoke(new BillingResult(BillingResult.RESPONSE_NOT_PAID, sku_p + " is not owned", new GooglePurchaseTemplate { SKU = sku_p }));
				return;
			}
			inventory.purchases.Remove(owned);
			Console.WriteLine("[billing] " + sku_p + " consumed");
			ActionProductConsumed?.Invoke(new BillingResult(BillingResult.RESPONSE_OK, "Consumed.", owned));
		}));
	}

	static IEnumerator Later(Action action_p)
	{
		yield return null;
		action_p();
	}
}
