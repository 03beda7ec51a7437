/*
 * Runs the vehicle shop and decides which of 30 vehicles is in play. SetShopPanel slides the shop
 * in and starts Set3dCharactersGUI, which points a 3D preview camera at the selected vehicle.
 * SetPreviousCharacter and SetNextCharacter step the shared characterNumber and swap which buy or
 * play buttons are shown. Ownership lives in PlayerPrefs keys "has"+number and the balance in
 * "coins"; a coin purchase deducts first and then marks ownership through AllowCharacterBuy.
 * SetNextWithCharacter commits a choice by clearing every vehicle's scene changes in
 * DisableCurrentCharacter before EnableCurrentCharacter applies the chosen one's, and
 * LoadGameStats restores the saved vehicle, locked tints and coins.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Opens the shop for the current characterNumber. The money button slides from x -500 to -90.2
	/// when the number is 2 or more and slides back off otherwise, and MoneyButtonIsThere is kept
	/// in step so the step methods know whether it still needs moving. Only an owned vehicle
	/// numbered above 0 is switched to the play button here; every other case keeps the button
	/// state it already had.
	/// </summary>
	public void SetShopPanel()
	{
		if(characterNumber >= 2)
		{
			MoneyButtonIsThere = true;
			StartCoroutine(MoveObject(MoneyButton.GetComponent<RectTransform>(),new Vector2(-500f,-225f),new Vector2(-90.2f,-225f),0.2f));		
		}
		else
		{
			MoneyButtonIsThere = false;
			StartCoroutine(MoveObject(MoneyButton.GetComponent<RectTransform>(),new Vector2(-90.2f,-225f),new Vector2(-500f,-225f),0.2f));		
		}
		if(characterNumber > 0)
		{
			if(CheckHasCharacterNumber(characterNumber))
			{
				ShopPlay.SetActive(true);
				BuyWithCoin.SetActive(false);
				BuyWithMoney.SetActive(false);
				BuyCoinsWithMoney.SetActive(false);
			}
		}
		// Slides the shop panel from y 620 down to y 10 over 0.2 seconds while each lose-menu item
		// is sent off screen.
		StartCoroutine(MoveObject(ShopPanel.GetComponent<RectTransform>(),new Vector2(0.0f,620.0f),new Vector2(0f,10f),0.2f));
		SetLoseMenuItemPlayOut();
		SetLoseMenuItemOptionsOut();
		SetLoseMenuItemLeaderboardOut();
		SetLoseMenuItem1Out();
		SetLoseMenuItem2Out();
		SetLoseMenuItem3Out();
		SetLoseMenuItem4Out();
		// The preview labels, camera and rotation are set up by this coroutine after a short wait,
		// while the panel is still sliding in.
		StartCoroutine("Set3dCharactersGUI");
	}
	/// <summary>
	/// Steps the selection down by one, with no lower limit here. Entries 0 and -1 are coin packs
	/// rather than vehicles. Example: from 2 the number becomes 1, the money button slides off
	/// because 1 is below 2, and the vehicle branch shows "1/30" with buy or play buttons chosen by
	/// the "has1" key.
	/// </summary>
	public void SetPreviousCharacter()
	{
		characterNumber--;
		if(characterNumber<2)
		{
			// The flag stops the button from being animated off a second time when it is already
			// off screen.
			if(MoneyButtonIsThere)
			{
				MoneyButtonIsThere = false;
				StartCoroutine(MoveObject(MoneyButton.GetComponent<RectTransform>(),new Vector2(-90.2f,-225f),new Vector2(-500f,-225f),0.2f));	
			}
		}
		// For 0 and -1 the label shows a coin amount instead of "n/30" and only the coin-buying
		// button is visible; a value below -1 changes nothing in this branch.
		if (characterNumber <= 0)
		{
			if (characterNumber == 0) {
                ShopPlay.SetActive (false);
                BuyWithCoin.SetActive (false);
                BuyWithMoney.SetActive (false);
                BuyCoinsWithMoney.SetActive (true);
                CharacterNumberDisplay.GetComponent<Text> ().text = "15000 COINS"; 
                SetCharName (characterNumber);
                PutProductPrice (characterNumber);
                }  
			if (characterNumber == -1) {
                ShopPlay.SetActive (false);
                BuyWithCoin.SetActive (false);
                BuyWithMoney.SetActive (false);
                BuyCoinsWithMoney.SetActive (true);
                CharacterNumberDisplay.GetComponent<Text> ().text = "6000 COINS";
                SetCharName (characterNumber);
                PutProductPrice (characterNumber);
            }
		}
		else
		{
			CharacterNumberDisplay.GetComponent<Text>().enabled = true;
			CharacterNumberDisplay.GetComponent<Text>().text = "" + characterNumber +"/30";
			SetCharName(characterNumber);
			// An unowned vehicle shows its price and both purchase buttons; an owned one shows
			// only the play button.
			if(!CheckHasCharacterNumber(characterNumber))
			{
				PutProductPrice(characterNumber);
				ShopPlay.SetActive(false);
				BuyWithCoin.SetActive(true);
				BuyWithMoney.SetActive(true);
				BuyCoinsWithMoney.SetActive(false);
			}
			else
			{
				ShopPlay.SetActive(true);
				BuyWithCoin.SetActive(false);
				BuyWithMoney.SetActive(false);
				BuyCoinsWithMoney.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Jumps straight to entry 0, the 15000-coin pack, giving the same buttons and label as
	/// stepping onto 0.
	/// </summary>
	public void SetMoneyButton()
	{
		characterNumber = 0;
		ShopPlay.SetActive (false);
		BuyWithCoin.SetActive (false);
		BuyWithMoney.SetActive (false);
		BuyCoinsWithMoney.SetActive (true); 
		CharacterNumberDisplay.GetComponent<Text> ().text = "15000 COINS";
		SetCharName (characterNumber);
		PutProductPrice (characterNumber);
		// Preview slots are 2 units apart with vehicle 1 at x 126, so entry 0 gives 126 + (0 - 1)
		// * 2 = 124, one slot before the first vehicle.
		Camera3dGUI.transform.position = new Vector3 (126 + ((characterNumber-1) * 2), Camera3dGUI.transform.position.y, Camera3dGUI.transform.position.z); 
	}
	/// <summary>
	/// Steps the selection up by one, with no upper limit here. Moving from 1 to 2 slides the money
	/// button in, and the flag keeps it from being animated again on later steps.
	/// </summary>
	public void SetNextCharacter()
	{
		characterNumber++;
		if(characterNumber>=2)
		{
			if(!MoneyButtonIsThere)
			{
				MoneyButtonIsThere = true;
				StartCoroutine(MoveObject(MoneyButton.GetComponent<RectTransform>(),new Vector2(-500f,-225f),new Vector2(-90.2f,-225f),0.2f));	
			}
		}
		// After an increment, 0 is reached only from -1, so this branch matters mostly when
		// walking back up from the coin packs.
		if (characterNumber <= 0)
		{
			if (characterNumber == 0) {
				ShopPlay.SetActive (false);
				BuyWithCoin.SetActive (false);
				BuyWithMoney.SetActive (false);
				BuyCoinsWithMoney.SetActive (true);
				CharacterNumberDisplay.GetComponent<Text> ().text = "15000 COINS";
				SetCharName (characterNumber);
				PutProductPrice (characterNumber);
			}  
			if (characterNumber == -1) {
				ShopPlay.SetActive (false);
				BuyWithCoin.SetActive (false);
				BuyWithMoney.SetActive (false);
				BuyCoinsWithMoney.SetActive (true);
				CharacterNumberDisplay.GetComponent<Text> ().text = "6000 COINS";
				SetCharName (characterNumber);
				PutProductPrice (characterNumber);
			}
		}
		else
		{
			CharacterNumberDisplay.GetComponent<Text>().enabled = true;
			CharacterNumberDisplay.GetComponent<Text>().text = "" + characterNumber +"/30";
			SetCharName(characterNumber);
			if(!CheckHasCharacterNumber(characterNumber))
			{
				PutProductPrice(characterNumber);
				ShopPlay.SetActive(false);
				BuyWithCoin.SetActive(true);
				BuyWithMoney.SetActive(true);
				BuyCoinsWithMoney.SetActive(false);
			}
			else
			{
				ShopPlay.SetActive(true);
				BuyWithCoin.SetActive(false);
				BuyWithMoney.SetActive(false);
				BuyCoinsWithMoney.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Fills the number, name and price labels, waits briefly, then turns on the preview camera and
	/// moves it to a vehicle. When cameFromGift is set, characterToUnlock takes the place of the
	/// current selection for both labels and camera.
	/// </summary>
	IEnumerator Set3dCharactersGUI()
	{
		if(cameFromGift)
		{
			characterNumber = characterToUnlock;
			CharacterNumberDisplay.GetComponent<Text>().text = "" + characterNumber +"/30";
			SetCharName(characterNumber);
			PutProductPrice(characterNumber);
		}
		else
		{
			CharacterNumberDisplay.GetComponent<Text>().text = "" + characterNumber +"/30";
			SetCharName(characterNumber);
			PutProductPrice(characterNumber);
		}
		// The wait uses the shared fields rate and i: at rate 4, i reaches 1 after about a quarter
		// of a second of frames.
		rate = 4.0f;
		while (i < 1.0)
		{
			i += Time.deltaTime * rate;
			yield return 0;
		}
		// i is put back to 0 so the next wait that uses the shared field starts from the
		// beginning.
		i = 0;
		Camera3dGUI.SetActive(true);
		if(cameFromGift)
		{
			// Clearing the flag here means the next time the shop opens it follows the normal
			// path.
			cameFromGift = false;
			// Vehicle n sits at x = 126 + (n - 1) * 2, so vehicle 5 puts the camera at 126 + 8 =
			// 134.
			Camera3dGUI.transform.position = new Vector3(126 + ((characterToUnlock-1)*2),Camera3dGUI.transform.position.y,Camera3dGUI.transform.position.z);
			CharacterNumberDisplay.GetComponent<Text>().text = "" + characterToUnlock +"/30";
			SetCharName(characterToUnlock);
			PutProductPrice(characterToUnlock);
		}
		else
		{
			Camera3dGUI.transform.position = new Vector3(126 + ((currentCharacterInUse-1)*2),Camera3dGUI.transform.position.y,Camera3dGUI.transform.position.z);
		}
		// Swiping in the preview is enabled, and then every one of the 30 preview models starts
		// rotating.
		Camera3dGUI.GetComponent<SwipeCamera3d>().EnableShop(true);
		Char1Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char2Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char3Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char4Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char5Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char6Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char7Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char8Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char9Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char10Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char11Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char12Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char13Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char14Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char15Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char16Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char17Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char18Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char19Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char20Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char21Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char22Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char23Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char24Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char25Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char26Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char27Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char28Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char29Display.GetComponent<RotateSelfTransform>().StartRotating();
		Char30Display.GetComponent<RotateSelfTransform>().StartRotating();
	}
	
	/// <summary>
	/// A vehicle counts as owned only when its "has"+number key holds 1; a missing key reads as 0,
	/// which means not owned.
	/// </summary>
	bool CheckHasCharacterNumber(int charNumber)
	{
		if(PlayerPrefs.GetInt("has"+charNumber,0) == 1)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Plays the pickup particles at the collider's local position and hides the coin from the pool
	/// the collider reports (1 or 2), at the index it gives. Any other pool number does nothing.
	/// The coin object stays in its pool array with only its renderer turned off.
	/// </summary>
	public void DoStuffFromCoinCollider(GameObject other)
	{
		int poolNumberToUse = other.GetComponent<CoinColliderStats>().GetPool();
		if(poolNumberToUse == 1)
		{
			coinEffectPickUp.transform.localPosition = other.transform.localPosition;
			coinEffectPickUp.GetComponent<ParticleSystem>().Play();
			PoolOfCoins1[other.GetComponent<CoinColliderStats>().GetPosition()].renderer.enabled = false;
		}
		if(poolNumberToUse==2)
		{		
			coinEffectPickUp.transform.localPosition = other.transform.localPosition;
			coinEffectPickUp.GetComponent<ParticleSystem>().Play();
			PoolOfCoins2[other.GetComponent<CoinColliderStats>().GetPosition()].renderer.enabled = false;
		}
	}
	/// <summary>
	/// Subtracts the amount, writes the new balance to "coins" straight away and refreshes the
	/// on-screen count.
	/// </summary>
	public void SetCorrentMoneyAfter(int amountToTake)
	{
		coinCount-=amountToTake;
		PlayerPrefs.SetInt("coins",coinCount);
		DisplayCoinShow.GetComponent<Text>().text = ""+coinCount;
	}
	public void SetBuyWithCoin()
	{
		// Every vehicle costs a flat priceChar coins here, whatever its number. The balance is
		// checked before deducting because SetCorrentMoneyAfter does no check of its own.
		if (coinCount >= priceChar) {
			SetCorrentMoneyAfter (priceChar);
			AllowCharacterBuy ();
		} else {
			// On a shortfall nothing is deducted or unlocked; the coin display flashes red and
			// shakes instead.
			StartCoroutine ("NoMoneyAction");
		} 
	}
	/// <summary>
	/// The real-money purchase is handed to TryToBuyCharNumber, and no result from it is handled
	/// here.
	/// </summary>
	public void SetBuyWithMoney()
	{
		TryToBuyCharNumber();
    }
	/// <summary>
	/// Commits the previewed vehicle: it becomes the current one, its scene changes replace the old
	/// ones, the choice is saved under "currentChar", and the game starts from the shop.
	/// DisableCurrentCharacter must run before EnableCurrentCharacter, because it resets the
	/// lighting, ground colour, trees and sounds that the chosen vehicle may then override.
	/// </summary>
	public void SetNextWithCharacter()
	{
		currentCharacterInUse = characterNumber;
		DisableCurrentCharacter();
		EnableCurrentCharacter(characterNumber);
		PlayerPrefs.SetInt("currentChar",characterNumber);
		SetNextFromShopAndStartGame();
		UnlockEffect.SetActive(false);
	}
	
	public int GetCurrentCharacterInUseNumber()
	{
		return currentCharacterInUse;
	}
	
	/// <summary>
	/// Puts the scene back to its base state: every vehicle is hidden, camera effects are off, the
	/// light is white, the ground planes get their default colour, the trees are shown, and every
	/// vehicle sound stops.
	/// </summary>
	void DisableCurrentCharacter()
	{
		Char1.SetActive(false);
		Char2.SetActive(false);
		Char3.SetActive(false);
		Char4.SetActive(false);
		Char5.SetActive(false);
		Char6.SetActive(false);
		Char7.SetActive(false);
		Char8.SetActive(false);
		Char9.SetActive(false);
		Char10.SetActive(false);
		Char11.SetActive(false);
		Char12.SetActive(false);
		Char13.SetActive(false);
		Char14.SetActive(false);
		Char15.SetActive(false);
		Char16.SetActive(false);
		Char17.SetActive(false);
		Char18.SetActive(false);
		Char19.SetActive(false);
		Char20.SetActive(false);
		Char21.SetActive(false);
		Char22.SetActive(false);
		Char23.SetActive(false);
		Char24.SetActive(false);
		Char25.SetActive(false);
		Char26.SetActive(false);
		Char27.SetActive(false);
		Char28.SetActive(false);
		Char29.SetActive(false);
		Char30.SetActive(false);
		Camera.main.GetComponent<TwirlEffect>().enabled = false;
		GameObject.FindGameObjectWithTag("mainlight").GetComponent<Light>().color = new Color(1f,1f,1f);
		Camera.main.GetComponent<VortexEffect>().enabled= false;
		Plane1.renderer.material.color = new Color(0.33333334f,0.5137255f,0.22745098f);
		Plane2.renderer.material.color = new Color(0.33333334f,0.5137255f,0.22745098f);
		cactuMode = false;
		bulletTank.SetActive(false);
		tree1.SetActive(true);
		tree2.SetActive(true);
		tree3.SetActive(true);
		tree4.SetActive(true);
		tree5.SetActive(true);
		tree6.SetActive(true);
		tree7.SetActive(true);
		tree8.SetActive(true);
		// Stopping by name works here because the sound loop is always started by name as well.
		StopCoroutine("StartToyTrainSound");
        steamIndustrialSound.Stop();
		smilerSound.Stop();
		turboTrainSound.Stop();
		maglevSound.Stop();
		sailBoatSound.Stop();
		tomorrowCycleSound.Stop();
		TGVSound.Stop();
		halloweenSound.Stop();
	}
	/// <summary>
	/// Every 8 to 17 seconds (the integer Range excludes 18) this plays a sound for vehicle 5 or 27
	/// while canPlayAgain is false, then starts a new copy of itself. It keeps going until
	/// DisableCurrentCharacter stops it by name.
	/// </summary>
	IEnumerator StartToyTrainSound()
	{
		int rander = UnityEngine.Random.Range(8,18);
		yield return new WaitForSeconds(rander);
		if(!canPlayAgain)
		{
			if(currentCharacterInUse==5)
			{
				toyTrainSound.Play();
			}
			if(currentCharacterInUse==27)
			{
				stoneAgeTrainSound.Play();
			}
		}
		StartCoroutine("StartToyTrainSound");	
	}
	/// <summary>
	/// Makes the main camera's follow script track the given transform.
	/// </summary>
	void SetCameraToChar(Transform myTransform)
	{
		Camera.main.GetComponent<FollowCurrentChar>().target = myTransform;
	}
	
	/// <summary>
	/// Activates the vehicle with this number, records it as currentCharacter and points the follow
	/// camera at it, then makes any scene changes that belong to that vehicle. It assumes
	/// DisableCurrentCharacter has already reset the scene. For 0 or any number outside 1 to 30,
	/// nothing happens and currentCharacter keeps its old value.
	/// </summary>
	void EnableCurrentCharacter(int toEnable)
	{
		switch(toEnable)
		{
			case 0:
			break;
			case 1:
				Char1.SetActive(true);
				currentCharacter = Char1;
				SetCameraToChar(Char1.transform);		
			break;
			case 2:
				Char2.SetActive(true);
				currentCharacter = Char2;
				SetCameraToChar(Char2.transform);		
			break;
			case 3: 
				Char3.SetActive(true);
				currentCharacter = Char3;
				SetCameraToChar(Char3.transform);		
			break;
			case 4:
				Char4.SetActive(true);
				currentCharacter = Char4;
				SetCameraToChar(Char4.transform);
			break;
			case 5:
				Char5.SetActive(true);
				currentCharacter = Char5;
				SetCameraToChar(Char5.transform);
				// Vehicles 5 and 27 start the random-interval sound loop, which chooses which
				// sound to play from currentCharacterInUse.
				StartCoroutine("StartToyTrainSound");
			break;
			case 6:
				Char6.SetActive(true);
				currentCharacter = Char6;
				SetCameraToChar(Char6.transform);
				Camera.main.GetComponent<TwirlEffect>().enabled = true;
			break;
			case 7:
				Char7.SetActive(true);
				currentCharacter = Char7;
				SetCameraToChar(Char7.transform);
			break;
			case 8:
				Char8.SetActive(true);
				currentCharacter = Char8;
				SetCameraToChar(Char8.transform);
				GameObject.FindGameObjectWithTag("mainlight").GetComponent<Light>().color = new Color(0.141f,0.204f,1.0f);
			break;
			case 9:
				Char9.SetActive(true);
				currentCharacter = Char9;
				SetCameraToChar(Char9.transform);
			break;
			case 10:
				Char10.SetActive(true);
				currentCharacter =  Char10;
				SetCameraToChar(Char10.transform);
				GameObject.FindGameObjectWithTag("mainlight").GetComponent<Light>().color = new Color(1.0f,0.5f,0.5f);
				TGVSound.Play();
			break;
			case 11:
				Char11.SetActive(true);
				currentCharacter = Char11;
				SetCameraToChar(Char11.transform);
				Camera.main.GetComponent<VortexEffect>().enabled= true;		
			break;
			case 12:
				Char12.SetActive(true);
				currentCharacter = Char12;
				SetCameraToChar(Char12.transform);		
			break;
			case 13:
				Char13.SetActive(true);
				currentCharacter = Char13;
				SetCameraToChar(Char13.transform);		
			break;
			case 14:
				Char14.SetActive(true);
				currentCharacter = Char14;
				SetCameraToChar(Char14.transform);
				// Vehicle 14 recolours both ground planes, sets cactuMode and hides all eight
				// trees; DisableCurrentCharacter undoes each of these.
				Plane1.renderer.material.color = new Color(147f/255f,94f/255f,45f/255f);
				Plane2.renderer.material.color = new Color(147f/255f,94f/255f,45f/255f);
				cactuMode = true;
				tree1.SetActive(false);
				tree2.SetActive(false);
				tree3.SetActive(false);
				tree4.SetActive(false);
				tree5.SetActive(false);
				tree6.SetActive(false);
				tree7.SetActive(false);
				tree8.SetActive(false);
			break;
			case 15:
				Char15.SetActive(true);
				currentCharacter = Char15;
				SetCameraToChar(Char15.transform);
				GameObject.FindGameObjectWithTag("mainlight").GetComponent<Light>().color = new Color(0.141f,0.204f,1.0f);
			break;
			case 16:
				Char16.SetActive(true);
				currentCharacter = Char16;
				SetCameraToChar(Char16.transform);		
			break;
			case 17:
				Char17.SetActive(true);
				currentCharacter = Char17;
				SetCameraToChar(Char17.transform);		
			break;
			case 18:
				Char18.SetActive(true);
				currentCharacter = Char18;
				SetCameraToChar(Char18.transform);		
			break;
			case 19:
				Char19.SetActive(true);
				currentCharacter = Char19;
				SetCameraToChar(Char19.transform);		
			break;
			case 20:
				Char20.SetActive(true);
				currentCharacter = Char20;
				SetCameraToChar(Char20.transform);
				bulletTank.SetActive(true);
			break;
			case 21:
				Char21.SetActive(true);
				currentCharacter = Char21;
				SetCameraToChar(Char21.transform);		
			break;
			case 22:
				Char22.SetActive(true);
				currentCharacter = Char22;
				SetCameraToChar(Char22.transform);
				Plane1.renderer.material.color = new Color(129f/255f,122f/255f,66f/255f);
				Plane2.renderer.material.color = new Color(129f/255f,122f/255f,66f/255f);
				maglevSound.Play();
			break;
			case 23:
				Char23.SetActive(true);
				currentCharacter = Char23;
				SetCameraToChar(Char23.transform);		
				Plane1.renderer.material.color = new Color(81f/255f,92f/255f,80f/255f);
				Plane2.renderer.material.color = new Color(81f/255f,92f/255f,80f/255f);
				turboTrainSound.Play();
			break;
			case 24:
				Char24.SetActive(true);
				currentCharacter = Char24;
				SetCameraToChar(Char24.transform);
				Plane1.renderer.material.color = new Color(81f/255f,92f/255f,80f/255f);
				Plane2.renderer.material.color = new Color(81f/255f,92f/255f,80f/255f);
			break;
			case 25:
				Char25.SetActive(true);
				currentCharacter = Char25;
				SetCameraToChar(Char25.transform);		
			break;
			case 26:
				Char26.SetActive(true);
				currentCharacter = Char26;
				SetCameraToChar(Char26.transform);		
			break;
			case 27:
				Char27.SetActive(true);
				currentCharacter = Char27;
				SetCameraToChar(Char27.transform);
				StartCoroutine("StartToyTrainSound");
				Plane1.renderer.material.color = new Color(98f/255f,126f/255f,58f/255f);
				Plane2.renderer.material.color = new Color(98f/255f,126f/255f,58f/255f);
			break;
			case 28:
				Char28.SetActive(true);
				currentCharacter = Char28;
				SetCameraToChar(Char28.transform);
				GameObject.FindGameObjectWithTag("mainlight").GetComponent<Light>().color = new Color(0.0f,21f/255f,182f/255f);
			break;
			case 29:
				Char29.SetActive(true);
				currentCharacter = Char29;
				SetCameraToChar(Char29.transform);
				Plane1.renderer.material.color = new Color(48f/255f,152f/255f,36f/255f);
				Plane2.renderer.material.color = new Color(48f/255f,152f/255f,36f/255f);
			break;
			case 30:
				Char30.SetActive(true);
				currentCharacter = Char30;
				SetCameraToChar(Char30.transform);
				GameObject.FindGameObjectWithTag("mainlight").GetComponent<Light>().color = new Color(226f/255f,0.0f,0.0f);
			break;
			default:
			break;
		}
	}
	
	/// <summary>
	/// A public wrapper, so the same warning can be started from outside the coin-purchase path.
	/// </summary>
	public void SetNoMoneyAction()
	{
		StartCoroutine("NoMoneyAction");
	}
	
	/// <summary>
	/// Turns the coin label red, shakes the label, the coin image and the money button, waits, then
	/// sets the label back to white.
	/// </summary>
	IEnumerator NoMoneyAction()
	{
		DisplayCoinShow.GetComponent<Text>().color =  new Color(1.0f,0.0f,0.0f);
		iTween.ShakePosition(DisplayCoinShow,new Vector3(0.05f,0.15f,0.0f),0.85f);
		iTween.ShakePosition(DisplayCoinImage,new Vector3(0.05f,0.15f,0.0f),0.85f);
		iTween.ShakePosition(MoneyButton,new Vector3(0.05f,0.15f,0.0f),0.85f);
		float i = 0f;
		// 1.1764705 is about 1 / 0.85, so i reaches 1 after roughly 0.85 seconds, the same length
		// as the shakes. These locals hide the fields of the same names, so this wait does not
		// disturb the wait in Set3dCharactersGUI.
		float rate = 1.1764705f;
		while (i < 1.0)
		{
			i += Time.deltaTime * rate;
			yield return 0;
		}
		DisplayCoinShow.GetComponent<Text>().color =  new Color(1.0f,1.0f,1.0f);
	}
	/// <summary>
	/// Marks characterNumber as owned, switches to the play button, refreshes the coin label and
	/// tints its preview model white, undoing the black tint LoadGameStats gives locked vehicles.
	/// It does not deduct coins; SetBuyWithCoin does that before calling it.
	/// </summary>
	public void AllowCharacterBuy()
	{
		unlockCharSound.Play();
		PlayerPrefs.SetInt("has"+characterNumber,1);
		ShopPlay.SetActive(true);
		BuyWithCoin.SetActive(false);
		BuyWithMoney.SetActive(false);
		BuyCoinsWithMoney.SetActive(false);
		DisplayCoinShow.GetComponent<Text>().text = ""+coinCount;
		ReturnCharFromNumber(characterNumber).renderer.material.color = new Color(1f,1f,1f);
		// Vehicle 17 has an extra preview part that is tinted along with it, both here and when
		// locked.
		if(characterNumber==17)
		{
			handPumpGUI.renderer.material.color = new Color(94f/255f,94f/255f,94f/255f);
		}
		SetUnlockEffect(characterNumber);
	}
	/// <summary>
	/// Maps a number from 1 to 30 to that vehicle's preview model in the shop.
	/// </summary>
	GameObject ReturnCharFromNumber(int charNumber)
	{
		switch (charNumber)
		{
			case 1:
			return Char1Display;
			case 2:
			return Char2Display;
			case 3:
			return Char3Display;
			case 4:
			return Char4Display;
			case 5:
			return Char5Display;
			case 6:
			return Char6Display;
			case 7:
			return Char7Display;
			case 8:
			return Char8Display;
			case 9:
			return Char9Display;
			case 10:
			return Char10Display;
			case 11:
			return Char11Display;
			case 12:
			return Char12Display;
			case 13:
			return Char13Display;
			case 14:
			return Char14Display;
			case 15:
			return Char15Display;
			case 16:
			return Char16Display;
			case 17:
			return Char17Display;
			case 18:
			return Char18Display;
			case 19:
			return Char19Display;
			case 20: 
			return Char20Display;
			case 21:
			return Char21Display;
			case 22:
			return Char22Display;
			case 23:
			return Char23Display;
			case 24:
			return Char24Display;
			case 25:
			return Char25Display;
			case 26:
			return Char26Display;
			case 27:
			return Char27Display;
			case 28:
			return Char28Display;
			case 29:
			return Char29Display;
			case 30:
			return Char30Display;
			default:
			return Char1;
		}
	}
	void Set3dCameraGUI()
	{
	}
	/// <summary>
	/// Restores saved state at start: the share text, the options, the vehicle in use (1 if none
	/// was saved), the locked tints, the coin balance (500 if none was saved) and the best score.
	/// </summary>
	void LoadGameStats()
	{
		if(PlayerPrefs.GetInt("hasShare",0)==1)
		{
			textShare.GetComponent<Text>().text = "SHARE YOUR NEW BEST";
			coinShare.SetActive(false);		
		}
		LoadOptions();
		currentCharacterInUse = PlayerPrefs.GetInt("currentChar",1);
		characterNumber = currentCharacterInUse;
		CharacterNumberDisplay.GetComponent<Text>().text = ""+characterNumber+"/30";
		EnableCurrentCharacter(currentCharacterInUse);
		// Vehicle 1 is always marked as owned before the locked vehicles are looked up.
		PlayerPrefs.SetInt("has1",1);
		// Any vehicle whose "has" key is still 0 gets its preview model tinted black, so the shop
		// shows it as locked.
		for (int i = 1; i <= 30; i++)
		{
			if(PlayerPrefs.GetInt("has"+i,0) == 0)
			{
				ReturnCharFromNumber(i).renderer.material.color = new Color(0f,0f,0f);
				if(i == 17)
				{
					handPumpGUI.renderer.material.color = new Color(0f,0f,0f);
				}
			}
		}
		coinCount = PlayerPrefs.GetInt("coins",500);
		GameObject.FindGameObjectWithTag("bestscore").GetComponent<Text>().text = "BEST\n"+PlayerPrefs.GetInt("score",0);
	}
	/// <summary>
	/// Places the second particle effect x1 units to the side of the current vehicle and 0.5 ahead,
	/// then plays it; a vehicle must already have been enabled so that currentCharacter is set.
	/// </summary>
	public void SetPreChar21EffectTeletransport2(float x1)
	{
		Char21Effect2.transform.position = new Vector3(currentCharacter.transform.position.x+x1,currentCharacter.transform.position.y,currentCharacter.transform.position.z+0.5f);
		Char21Effect2.GetComponent<ParticleSystem>().Play();
	}
	public void SetChar21EffectTeletransport()
	{
		Char21Effect.transform.position = new Vector3(currentCharacter.transform.position.x,currentCharacter.transform.position.y,currentCharacter.transform.position.z+0.5f);
		Char21Effect.GetComponent<ParticleSystem>().Play();
	}
	/// <summary>
	/// Scatters all 25 vegetation objects at height 0.23. The integer Range overload excludes its
	/// maximum, so x is a whole number from -5 to 4 and z from 9 to 39.
	/// </summary>
	void ResetAllVegetations()
	{
		veg1.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg2.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg3.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg4.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg5.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg6.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg7.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg8.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg9.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg10.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg11.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg12.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg13.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg14.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg15.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg16.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg17.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg18.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg19.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg20.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg21.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg22.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg23.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg24.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
		veg25.transform.position = new Vector3(UnityEngine.Random.Range(-5,5),0.23f,UnityEngine.Random.Range(9,40));
	}
}
