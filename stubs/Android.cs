// Stand-ins for the Android plug-ins, written from the calls that the scripts make, reached through
// SA_Singleton<T>.instance: the AdMob ad service (banners), the in-app billing service (products with
// their prices; it answers every purchase unpaid, unless a test's own call says to pay), local
// notifications and the share intent. None of these services is here: each prints what it is asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T current;

	public static T instance
	{
		get
		{
			if (current == null) current = new GameObject(typeof(T).Name).AddComponent<T>();
			return current;
		}
	}
}

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdBanner
{
	public bool IsLoaded { get; internal set; }
	public bool IsOnScreen { get; private set; }

	public void Show()
	{
		IsOnScreen = true;
		Engine.Log("[ads] banner shown");
	}

	public void Hide()
	{
		IsOnScreen = false;
		Engine.Log("[ads] banner hidden");
	}
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	public void Init(string bannerUnitId) { Engine.Log("[ads] ad service started for " + bannerUnitId); }

	// The banner loads on the next frame and then shows itself.
	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner();
		Engine.Log("[ads] banner created");
		Engine.NextFrame(() =>
		{
			banner.IsLoaded = true;
			banner.Show();
		});
		return banner;
	}
}

public class ProductDetails
{
	public string price, currency;
}

public class BillingInventory
{
	internal readonly Dictionary<string, ProductDetails> products = new Dictionary<string, ProductDetails>();
	internal readonly HashSet<string> owned = new HashSet<string>();

	public ProductDetails GetProductDetails(string sku) { return products[sku]; }
	public bool IsOwned(string sku) { return owned.Contains(sku); }
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public readonly BillingInventory inventory = new BillingInventory();
	bool pays;

	// Each product gets its price in the order it is registered: 0.99, 1.99, 2.99 and so on.
	public void AddProduct(string sku)
	{
		string price = (inventory.products.Count + 0.99).ToString("0.00", CultureInfo.InvariantCulture);
		inventory.products[sku] = new ProductDetails { price = "$" + price, currency = "USD" };
	}

	public void Connect(Action<BillingInventory> inventoryLoaded)
	{
		Engine.Log("[billing] connected, " + inventory.products.Count + " products");
		inventoryLoaded(inventory);
	}

	// The store is not here, so no payment can be made: every purchase is answered unpaid.
	public void Purchase(string sku, Action<string, bool> answered)
	{
		bool paid = pays && inventory.products.ContainsKey(sku);
		Engine.Log("[billing] purchase " + sku + ": " + (paid ? "paid" : "not paid"));
		if (paid && sku.StartsWith("char")) inventory.owned.Add(sku);
		answered(sku, paid);
	}

	// For tests only: the next purchases are answered as paid.
	public void AnswerPaidForTests() { pays = true; }
}

public class AndroidNotificationManager : SA_Singleton<AndroidNotificationManager>
{
	int lastId;

	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		Engine.Log("[notification] in " + seconds + " s: " + title + ": " + message);
		return ++lastId;
	}
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D image, string packageNamePattern)
	{
		Engine.Log("[share] " + caption + " | " + message.Replace("\n", " ") + " | image " + image.width + "x" + image.height + " | " + packageNamePattern);
	}
}
