using UnityEngine;

//this class connects the shop to the billing service: products, prices, purchases and restore
public static class GoogleBilling {

	private const string Coins6000 = "coin6000";
	private const string Coins15000 = "coin15000";

	static GameManager Manager()
	{
		return GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>();
	}

	static AndroidInAppPurchaseManager Billing()
	{
		return SA_Singleton<AndroidInAppPurchaseManager>.instance;
	}

	public static void init()
	{
		Billing().AddProduct(Coins6000);
		Billing().AddProduct(Coins15000);
		for(int n = 2; n <= 30; n++)
		{
			Billing().AddProduct("char" + n);
		}
		Billing().Connect(OnInventoryLoaded);
	}

	// Product N of GameManager's list is vehicle N's price, taken from the loaded inventory.
	static void OnInventoryLoaded(BillingInventory inventory)
	{
		Tuple[] products = Manager().GetProducts();
		for(int n = 2; n <= 30; n++)
		{
			ProductDetails details = inventory.GetProductDetails("char" + n);
			products[n] = new Tuple(details.price, details.currency);
		}
		Manager().CanPutRealProductPrices();
	}

	public static void purchase(string sku)
	{
		Billing().Purchase(sku, OnPurchaseAnswered);
	}

	static void OnPurchaseAnswered(string sku, bool paid)
	{
		if(!paid)
		{
			Manager().WaiterShop.SetActive(false);
		}
		else if(sku == Coins6000)
		{
			Manager().GetCoinsFromSelection(6000);
		}
		else if(sku == Coins15000)
		{
			Manager().GetCoinsFromSelection(15000);
		}
		else
		{
			Manager().UnlockCharNumber(int.Parse(sku.Substring("char".Length)));
		}
	}

	// UnlockCharNumber also turns the shop's buttons to Play, which is right only for the vehicle
	// on screen: for any other, the buttons are put back as they were.
	public static void RestoreAllPurchasesNOW()
	{
		GameManager manager = Manager();
		GameObject[] buttons = {manager.ShopPlay, manager.BuyWithCoin, manager.BuyWithMoney, manager.BuyCoinsWithMoney};
		for(int n = 2; n <= 30; n++)
		{
			if(Billing().inventory.IsOwned("char" + n))
			{
				bool[] shown = System.Array.ConvertAll(buttons, button => button.activeSelf);
				manager.UnlockCharNumber(n);
				if(n != manager.GetCharacterNumberShop())
				{
					for(int k = 0; k < buttons.Length; k++)
					{
						buttons[k].SetActive(shown[k]);
					}
				}
			}
		}
	}
}
