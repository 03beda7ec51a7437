/*
 * Shows store prices and starts purchases for the two coin packs and the vehicles, and drives the
 * rate and share panels that sit over the lose menu. Prices are read by product id from the
 * Android in-app purchase manager's inventory and written into TextPriceOfCoins or
 * TextPriceForChars, while TryToBuyCharNumber sends the id for the current characterNumber to
 * GoogleBilling. The rate and share methods start MoveObject coroutines on PanelRate or
 * PanelShare, and each method that takes a panel away then calls the same seven SetLoseMenuItem
 * methods. The rate exits also store a "timelost" value in PlayerPrefs: 0 from SetAwayRatePanel,
 * 11 from OpenRate and SetAwayRatePanelForever.
 */
using UnityEngine;
using UnityEngine.UI;
//IAP INTEGRATION  
public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Writes the store price of one product into its label: -1 and 0 are the coin packs and fill
	/// TextPriceOfCoins, vehicle numbers fill TextPriceForChars. The price is read from the
	/// inventory on every call. When canPutRealPrices is false, or the shifted number matches no
	/// case, no label changes.
	/// </summary>
	private void PutProductPrice (int productNumber)
	{
		if (canPutRealPrices) {
			// Vehicle N sells as "charN", and the vehicle cases below start at case 1 for vehicle 2.
			switch (productNumber > 1 ? productNumber - 1 : productNumber) {
			// Case -1 is the coin6000 pack and case 0 the coin15000 pack, and both write only to
			// the coin label. The leading "" + turns the price into a string for the Text
			// component.
			case (-1):
				TextPriceOfCoins.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("coin6000").price;
				
				break;
			case (0):
				TextPriceOfCoins.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("coin15000").price;
				
				break;
			// From here on, each case value is one less than the number in its product id because
			// of the shift in the switch expression. A new vehicle needs a case here and a
			// matching case in TryToBuyCharNumber, which does not shift.
			case (1):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char2").price;
				
				
				break;
			case (2):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char3").price;
				break;
			case (3):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char4").price;
				break;
			case (4):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char5").price;
				break;
			case (5):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char6").price;
				break;
			case (6):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char7").price;   
				break;
			case (7):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char8").price;  
				break;
			case (8):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char9").price;  
				break;
			case (9):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char10").price;   
				break;
			case (10):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char11").price;    
				break;
			case (11):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char12").price;    
				break;
			case (12):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char13").price;    
				break;
			case (13):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char14").price;    
				break;
			case (14):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char15").price;    
				break;
			case (15):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char16").price;    
				break;
			case (16):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char17").price;    
				break;
			case (17):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char18").price; 
				break;
			case (18):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char19").price;    
				break;
			case (19):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char20").price;    
				break;
			case (20):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char21").price;    
				break;
			case (21):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char22").price;    
				break;
			case (22):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char23").price; 
				break;
			case (23):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char24").price; 
				break;
			case (24):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char25").price;   
				break;
			case (25):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char26").price;  
				break;
			case (26):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char27").price; 
				break;
			case (27):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char28").price; 
				break;
			case (28):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char29").price; 
				break;
			case (29):
				TextPriceForChars.GetComponent<Text> ().text = "" + SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.GetProductDetails ("char30").price; 
				break;			
			}
		} else {
		}
	}

	/// <summary>
	/// Starts a purchase for the item in characterNumber, used as it is: -1 buys "coin6000", 0 buys
	/// "coin15000", and 2 to 30 buy "char2" to "char30", so characterNumber 7 sends "char7".
	/// Numbers outside these cases send nothing.
	/// </summary>
	public void TryToBuyCharNumber ()
	{
		// WaiterShop is set active before any product is chosen, whatever characterNumber holds,
		// and nothing in this method turns it off again.
		WaiterShop.SetActive (true);
		switch (characterNumber) {
		case (-1):
			GoogleBilling.purchase ("coin6000");
			break;
		case (0):
			GoogleBilling.purchase ("coin15000");
			break;
		case (1):
		//nothing for the first one
			break;
		case (2):
			GoogleBilling.purchase ("char2");
			break;
		case (3):
			GoogleBilling.purchase ("char3");
			break;
		case (4):
			GoogleBilling.purchase ("char4");
			break;
		case (5):
			GoogleBilling.purchase ("char5");
			break;
		case (6):
			GoogleBilling.purchase ("char6");
			break;
		case (7):
			GoogleBilling.purchase ("char7");
			break;
		case (8):
			GoogleBilling.purchase ("char8");
			break;
		case (9):
			GoogleBilling.purchase ("char9");
			break;
		case (10):
			GoogleBilling.purchase ("char10");
			break;
		case (11):
			GoogleBilling.purchase ("char11");
			break;
		case (12):
			GoogleBilling.purchase ("char12");
			break;
		case (13):
			GoogleBilling.purchase ("char13");
			break;
		case (14):
			GoogleBilling.purchase ("char14");
			break;
		case (15):
			GoogleBilling.purchase ("char15");
			break;
		case (16):
			GoogleBilling.purchase ("char16");
			break;
		case (17):
			GoogleBilling.purchase ("char17");
			break;
		case (18):
			GoogleBilling.purchase ("char18");
			break;
		case (19):
			GoogleBilling.purchase ("char19");
			break;
		case (20):
			GoogleBilling.purchase ("char20");
			break;
		case (21):
			GoogleBilling.purchase ("char21");
			break;
		case (22):
			GoogleBilling.purchase ("char22");
			break;
		case (23):
			GoogleBilling.purchase ("char23");
			break;
		case (24):
			GoogleBilling.purchase ("char24");
			break;
		case (25):
			GoogleBilling.purchase ("char25");
			break;
		case (26):
			GoogleBilling.purchase ("char26");
			break;
		case (27):
			GoogleBilling.purchase ("char27");
			break;
		case (28):
			GoogleBilling.purchase ("char28");
			break;
		case (29):
			GoogleBilling.purchase ("char29");
			break;
		case (30):
			GoogleBilling.purchase ("char30");
			break;

		}
	}
   
	public void RestorePurchases ()
	{
	}
  
	/// <summary>
	/// Hands MoveObject the PanelRate RectTransform with (0, 500) first, (0, 60) second and a
	/// duration of 0.2f. SetAwayRatePanel, OpenRate and SetAwayRatePanelForever pass the same pair
	/// in the opposite order, so each of them reverses this move.
	/// </summary>
	public void SetRatePanel ()
	{
		StartCoroutine (MoveObject (PanelRate.GetComponent<RectTransform> (), new Vector2 (0, 500), new Vector2 (0, 60), 0.2f));
	}

	/// <summary>
	/// Reverses SetRatePanel's positions without opening any page, restores the lose menu through
	/// the seven SetLoseMenuItem calls, and then records the exit in PlayerPrefs.
	/// </summary>
	public void SetAwayRatePanel ()
	{
		StartCoroutine (MoveObject (PanelRate.GetComponent<RectTransform> (), new Vector2 (0, 60), new Vector2 (0, 500), 0.2f));
        
		SetLoseMenuItem1 ();
		SetLoseMenuItem2 ();
		SetLoseMenuItem3 ();
		SetLoseMenuItem4 ();
        
		SetLoseMenuItemPlay ();
		SetLoseMenuItemOptions ();
		SetLoseMenuItemLeaderboard ();

		// 0 differs from the 11 stored by OpenRate and SetAwayRatePanelForever, so the saved
		// "timelost" value tells the two kinds of exit apart.
		PlayerPrefs.SetInt ("timelost", 0);
	}

	public void OpenRate ()
	{
		// The store page is opened first. The panel move, the lose menu refresh and the "timelost"
		// write that follow are the same steps as SetAwayRatePanelForever, so the two methods
		// differ only in this call.
		Application.OpenURL ("market://details?id=com.pelrorex.minecart");
		StartCoroutine (MoveObject (PanelRate.GetComponent<RectTransform> (), new Vector2 (0, 60), new Vector2 (0, 500), 0.2f));

		SetLoseMenuItem1 ();
		SetLoseMenuItem2 ();
		SetLoseMenuItem3 ();
		SetLoseMenuItem4 ();

		SetLoseMenuItemPlay ();
		SetLoseMenuItemOptions ();
		SetLoseMenuItemLeaderboard ();

		PlayerPrefs.SetInt ("timelost", 11);
	}

	public void SetAwayRatePanelForever ()
	{
		// Same steps as OpenRate without opening the store page, so it also leaves "timelost" at
		// 11.
		StartCoroutine (MoveObject (PanelRate.GetComponent<RectTransform> (), new Vector2 (0, 60), new Vector2 (0, 500), 0.2f));

		SetLoseMenuItem1 ();
		SetLoseMenuItem2 ();
		SetLoseMenuItem3 ();
		SetLoseMenuItem4 ();

		SetLoseMenuItemPlay ();
		SetLoseMenuItemOptions ();
		SetLoseMenuItemLeaderboard ();
       
		PlayerPrefs.SetInt ("timelost", 11);
        
	}

	public void SetSharePanel ()
	{
		// PanelShare moves along x where PanelRate moves along y. Here it goes from (450, 92) to
		// (0, 92), and SetSharePanelOut takes it back, with y fixed at 92 throughout.
		StartCoroutine (MoveObject (PanelShare.GetComponent<RectTransform> (), new Vector2 (450, 92), new Vector2 (0, 92), 0.2f));
	}

	/// <summary>
	/// Reverses SetSharePanel's move and restores the lose menu items. Unlike the rate exits, it
	/// writes nothing to PlayerPrefs.
	/// </summary>
	public void SetSharePanelOut ()
	{
		StartCoroutine (MoveObject (PanelShare.GetComponent<RectTransform> (), new Vector2 (0, 92), new Vector2 (450, 92), 0.2f));
        
		SetLoseMenuItem1 ();
		SetLoseMenuItem2 ();
		SetLoseMenuItem3 ();
		SetLoseMenuItem4 ();

		SetLoseMenuItemPlay ();
		SetLoseMenuItemOptions ();
		SetLoseMenuItemLeaderboard ();
	}

	public void SetSharePanelForScreenshot ()
	{
		// Sets the position directly instead of starting MoveObject, so PanelShare is at (450,
		// 92), where SetSharePanelOut ends, at once and without the 0.2 transition.
		PanelShare.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (450, 92);
	}

	public void SetSharePanelOutAfterScreenshot ()
	{
		// PanelShare is not moved here and stays wherever SetSharePanelForScreenshot or an earlier
		// move left it. This method only hides GameName and restores the same seven lose menu
		// items as the other exits.
		GameName.SetActive (false);

		SetLoseMenuItem1 ();
		SetLoseMenuItem2 ();
		SetLoseMenuItem3 ();
		SetLoseMenuItem4 ();

		SetLoseMenuItemPlay ();
		SetLoseMenuItemOptions ();
		SetLoseMenuItemLeaderboard ();
        
	}
}
