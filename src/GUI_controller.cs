/*
 * Connects UI button events to a GameManager found by the "manager" tag. Most handlers play its
 * select sound and then call one GameManager method, and the lookup is repeated on every use, so a
 * tagged manager must exist whenever a button fires. Coroutines handle the steps that must wait.
 * The screenshot share waits for the end of the frame before reading the screen, the prize wheel
 * waits out its eight-second tween before reading its angle, and the social reward waits about one
 * second before giving coins. PlayerPrefs flags make sure the share reward and each social link
 * reward are given only once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// GUI_controller.cs
/// Handles the GUI action, where some effects are kept at other GUI Scripts.
/// </summary>
public class GUI_controller : MonoBehaviour {

	/// <summary>
	/// Pressed feedback over 0.5 s. Objects tagged "buttonop" grow to 1.6 wide and 1.1 high. Other
	/// objects grow evenly to 1.1. This call also sets z scale to 0.
	/// </summary>
	public void TouchDown(){
		if(this.tag=="buttonop"){
			iTween.ScaleTo(this.gameObject, new Vector3(1.6f, 1.1f, 0f), 0.5f);
		}else{
			iTween.ScaleTo(this.gameObject, new Vector3(1.1f, 1.1f, 0f), 0.5f);
		}

	}

	/// <summary>
	/// Returns to the rest size. For "buttonop" that is 1.5 by 1, so those buttons rest wider than
	/// tall. For others it is 1 by 1.
	/// </summary>
	public void TouchUp(){
		if(this.tag=="buttonop"){
			// The hash form sets only x and y, so z keeps whatever TouchDown left it at.
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.5f, "y", 1f, "time", 0.5f));
		}else{
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", 1.0f, "y", 1f, "time", 0.5f));
		}
	}

	// Touch on the Facebook Button
	public void TouchFacebookButton(){

	}

	/// <summary>
	/// Runs as a coroutine because the capture needs timed waits and an end-of-frame yield, which a
	/// plain method cannot do.
	/// </summary>
	public void ShareScreehshot(){
		StartCoroutine(PostFBScreenshot());
	}

	/**
	  * Generates a Screenshot and adds, asynchronously, the share panel for user writing
	  */
	IEnumerator PostFBScreenshot(){
		// The manager sets up the share panel and turns on the game name object before the
		// capture. The one-second wait that follows gives them time to show on screen.
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetSharePanelForScreenshot();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GameName.SetActive(true) ;
		yield return new WaitForSeconds (1f);
		// The screen can only be read once the frame is drawn.
		yield return new WaitForEndOfFrame ();

		// The capture covers the full current screen. RGB24 stores no alpha, and false turns off
		// mipmaps.
		int width = Screen.width;
		int height = Screen.height;
		var tex = new Texture2D( width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);

		// Sends the share title, a message built with the manager's current distance, and the
		// captured texture to an Android share intent. The last argument is the package name.
		AndroidSocialGate.StartShareIntent("Share my best!","My Rail Riders best distance:"+ GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetDistance()+"\nhttps://goo.gl/example",tex,"facebook.katana");
		
		// The texture is destroyed as soon as the share call returns.
		Destroy(tex);
		
		yield return new WaitForSeconds (1f);

		// One more second passes before the manager removes the share panel.
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetSharePanelOutAfterScreenshot();

		// The first-share reward runs only while "hasShare" is 0, which is its default. The flag
		// is set to 1 before the two-second wait, so a second share started in that window skips
		// this block. Before the coins arrive, the label changes and the coin icon is hidden.
		if(PlayerPrefs.GetInt("hasShare",0)==0){
			PlayerPrefs.SetInt("hasShare",1);
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().textShare.GetComponent<Text>().text="SHARE YOUR NEW BEST";
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().coinShare.SetActive(false);
			yield return new WaitForSeconds (2f);
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().FreeCoinsFromShare();
		}
	}

	/**
	  * When the player starts the Game (Tap)
	  */
	public void TouchThePlayButton(){
		// The banner is hidden whether or not a game actually starts.
		GameObject.FindGameObjectWithTag("aux").GetComponent<AdMob>().HideBanner();
		// On the first play the game is started and the first-play state is updated. Otherwise a
		// restart happens only while GetCanPlayAgain is true. It is then set to false, so repeated
		// taps cannot restart twice.
		if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetFirstPlay()==true){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().StartGame();
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetFirstPlay();
		}else{
			if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetCanPlayAgain()==true){
				GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
				GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().RestartGame();
				GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetCanPlayAgain(false);
			}
		}
	}
	
	/**
	  * When the player touches the "Back" button of the options Screen
	  */
	public void TouchBackButtonFromOptions(){
		// GetFirstPlay picks which screen to return to. True leads back to the main menu, false
		// back to the game.
		if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetFirstPlay()==true){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetBackFromOptionsMainMenu();
		}else{
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetBackFromOptions();
		}
	}

	/**
	  * When the user touches the Options Button
	  */
	public void TouchOptionsButton(){
		// Options opens from the main menu or from the game, depending on GetFirstPlay. The
		// in-game branch also hides the newRecord object.
		if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetFirstPlay()==true){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetOptionsFromMainMenu();
		}else{
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetOptionsFromGame();
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().newRecord.SetActive(false);

		}
	}

	/**
	  * When the user touches the Gift System (Top left) AKA Spinner
	  */
	public void TouchGiftButton(){
		// Opens the spinner panel and hides the newRecord object.
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetSpinnerPanel();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().newRecord.SetActive(false);

	}

	/**
	  * When the user touches "BACK" button from the Spinner Screen
	  */
	public void TouchSpinnerBack(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetSpinnerPanelOut();
	}

	/**
	  * When the user wants to enter the Shop (Store)
	  */
	public void TouchShopButton(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetShopPanel();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().newRecord.SetActive(false);
	}

	/**
	  * When the user touches "Back" button from the Store
	  */
	public void TouchShopBackButton(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetShopPanelOut();
	}

	/**
	  * When the user tries a unlocked Character, it touches "Next" button
	  */
	public void TouchShopNextButton(){
		// Hides WaiterShop and the ad banner, then continues with the selected character through
		// SetNextWithCharacter.
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().WaiterShop.SetActive(false);
		GameObject.FindGameObjectWithTag("aux").GetComponent<AdMob>().HideBanner();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetNextWithCharacter();
	}

	/**
	  * When the users wants to buy a char with Coins
	  */
	public void TouchShopBuyWithCoinButton(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetBuyWithCoin();
	}

	/**
	  * When the users wants to buy a char with Money (USD - Purchasing)
	  */
	public void TouchShopBuyWithMoneyButton(){		
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetBuyWithMoney();
	}

	/**
	  * When the user wants to set the money frame
	  */
	public void TouchMoneyButton(){		
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetMoneyButton();
	}


	/**
	  * Call the routine to rotate the Spinner.
	  */
	public void SpinTreasure(){		
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		// The spin happens only when HasFreeSpin is true. Otherwise the tap just plays the sound,
		// with no reminder and no spin.
		bool hasGift = GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().HasFreeSpin();
		if(hasGift){
			// Schedules a local reminder notification, with the title and text given here, each
			// time a free spin starts.
			SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification("Rail Riders","Don't forget to get your free Gift!",21300);
			// The spin is marked as coming from the gift button. The free spin itself is used up
			// only once its prize is given, so SpinRoda still reads it at its start.
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().PressedTheGift(true);
			StartCoroutine("SpinRoda");
		}
			

	}
	
	/**
	  * Rotates the Spinner and establish the Wheel treasure that player gets
	  */
	IEnumerator SpinRoda(){
		// Shared by free and paid spins. The sound plays and the spinner buttons are removed
		// before the wheel moves.
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSpinnerSound().Play();
		// HasFreeSpin is read here at the start and kept. The gift object swap at the end depends
		// on this value, not on whatever the state is after the prize is given.
		bool hasGift = GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().HasFreeSpin();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetSpinnerButtonsOut();
		// Both bounds are ints, so the int overload returns a whole number from 1440 to 2519
		// degrees, that is four to just under seven turns. Only the value modulo 360 decides the
		// sector.
		float number = Random.Range(360*4, 360*7);

		// While "1Spin" is 1, which is its default, the target is fixed at 1620 degrees. Since
		// 1620 − 1440 = 180, the wheel stops in the sector from 157.5 to 202.5, so the prize is 9
		// with a free spin and 5 without.
		if(PlayerPrefs.GetInt("1Spin",1)==1){
			number = 360*4.5f;
		}
		

		// The wheel eases to the absolute z angle over 8 seconds with easeOutCubic.
		iTween.RotateTo(GameObject.FindGameObjectWithTag("spinner"),iTween.Hash("z",number,"EaseType","easeOutCubic","time",8));

		// Adding deltaTime/8 each frame makes count reach 1 after about 8 seconds, matching the
		// tween time. The angle is therefore read only after the wheel stops. At 60 fps that is
		// about 480 frames.
		double count = 0;
		float rate = 1.0f / 8.0f;
		
		while  (count < 1.0)
		{
			count += Time.deltaTime * rate;
			yield return null;
		}

		CheckForTreasure();
		yield return null;
		
		// For a free spin, GiftMain is hidden and Gift5_1000 is shown after the prize is decided.
		if(hasGift){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GiftMain.SetActive(false);
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().Gift5_1000.SetActive(true);
		}
	}

	public void SpinTreasureWithMoney(){
		// A balance of exactly 500 is enough. The coins are taken before the spin starts. This
		// path does not check HasFreeSpin, but SpinRoda still reads it, so the free-spin branches
		// apply if one is pending.
		if(GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetCoins()>=500){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetCorrentMoneyAfter(500);
			StartCoroutine("SpinRoda");
		}else{
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetNoMoneyAction();
		}
	}

	/**
	  * Calculates with wheel is with the indicator.
	  */
	public void CheckForTreasure(){
		// Like SpinRoda, reads HasFreeSpin here, and uses it to choose between prizes 9 and 5.
		bool hasGift = GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().HasFreeSpin();
		// eulerAngles.z falls in [0, 360). The wheel has eight 45-degree sectors centred on
		// multiples of 45, with half-open edges, so each angle matches exactly one SetWinGift
		// call.
		float currentZ = GameObject.FindGameObjectWithTag("spinner").transform.rotation.eulerAngles.z;
		// Sector 1 wraps past zero and covers [337.5, 360) together with [0, 22.5).
		if(currentZ<22.5 || currentZ>=(360-22.5f)){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(1) ;
		}

		// Example: a target of 1500 leaves 1500 − 1440 = 60 degrees, which falls in [22.5, 67.5)
		// and gives prize 2.
		if(currentZ>=22.5 && currentZ<(45+22.5f)){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(2) ;
		}
		
		if(currentZ>=(45+22.5f) && currentZ<(90+22.5f)){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(3) ;
		}
		
		if(currentZ>=(90+22.5f) && currentZ<(135+22.5f)){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(4) ;
		}
		
		// The sector centred on 180 is the only one that depends on the free spin. A target of
		// 2000 leaves 200 degrees and lands here too.
		if(currentZ>=(135+22.5f) && currentZ<(180+22.5f)){
			if(hasGift){
				GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(9) ;
			}else{
				GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(5) ;
			}
		}
		if(currentZ>=(180+22.5f) && currentZ<(225+22.5f)){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(6) ;
		}
		
		if(currentZ>=(225+22.5f) && currentZ<(270+22.5f)){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(7) ;
		}
		
		if(currentZ>=(270+22.5f) && currentZ<(315+22.5f)){
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetWinGift(8) ;
		}
		
		
	}

	/**
	  * When the user wants to Turn ON/OFF the WORLD shadows
	  */
	public void TouchShadowButton(int value){
		// The value passed in goes straight to ToggleShadows.
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().ToggleShadows(value);
	}
	
	/**
	  * When the user wants to Turn ON/OFF the VOLUMETRIC clouds
	  */
	public void TouchCloudsButton(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().ToggleClouds();
	}
	
	/**
	  * When the user wants to Turn ON/OFF the Sounds
	  */
	public void TouchSoundsButton(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().ToggleSounds();
	}

	public void TouchCameraFollowButton(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().ToggleCameraFollow();
	}

	public void TouchBuyCharButton(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().TryToBuyCharNumber();
	}

	/**
	  * When the user wants to Share or Follow any of the studio's Social Media
	  */
	public void TouchButtonShare(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		// Each tap opens the first social link in the order Facebook, Twitter, YouTube whose flag
		// is still 0. It then sets that flag, changes the button to point at the next link, and
		// starts the reward. Once all three flags are 1, a tap only plays the sound.
		if(PlayerPrefs.GetInt("facebook",0)==0){
			Application.OpenURL("https://www.facebook.com/pages/ExampleStudio/000000000000000");
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().facebook_button.GetComponent<Image>().enabled=false;
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().twitter_button.GetComponent<Image>().enabled=true;
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().button4_text.GetComponent<Text>().text="FOLLOW\n=";
			PlayerPrefs.SetInt("facebook",1);
			StartCoroutine("SetMoneyFromSocial");
		}else{
			if(PlayerPrefs.GetInt("twitter",0)==0){
				Application.OpenURL("https://twitter.com/ExampleStudio");
				GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().twitter_button.GetComponent<Image>().enabled=false;
				GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().youtube_button.GetComponent<Image>().enabled=true;
				GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().button4_text.GetComponent<Text>().text="SUBSCRIBE\n=";
				PlayerPrefs.SetInt("twitter",1);
				StartCoroutine("SetMoneyFromSocial");
			}else{
				if(PlayerPrefs.GetInt("youtube",0)==0){
					Application.OpenURL("https://www.youtube.com/user/ExampleStudio");
					// After the last link, the menu item is removed instead of being pointed at
					// another link.
					GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetLoseMenuItem4Out();
					PlayerPrefs.SetInt("youtube",1);
					StartCoroutine("SetMoneyFromSocial");
				}
			}
		}
	}

	/// <summary>
	/// The flag is saved before this wait begins. After about one second, with rate 1, the manager
	/// gives the social coins.
	/// </summary>
	IEnumerator SetMoneyFromSocial(){
		
		double count = 0;
		float rate = 1.0f;
		
		while  (count < 1.0)
		{
			count += Time.deltaTime * rate;
			yield return null;
		}
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().FreeCoinsFromSocial();
	}

	/**
	  * When the user wants to see the Leaderboards
	  */
	public void TouchLeaderboardButton(){
		// Leaderboard display goes through the PlayLeaderBoard component on the "aux" object, not
		// through the manager.
		GameObject.FindGameObjectWithTag("aux").GetComponent<PlayLeaderBoard>().TryToShowLeaderboard();
	}   

	// PlayGames Login
	void ProcessAuthentication(bool sucess) {
		// Only logs the sign-in result and changes no state.
		if (sucess) {
			// Signed in!
			Debug.Log("Authentication sucess!");

		} else {
			// Failed.
			Debug.Log("Authentication failure!");
		}
	}

	/**
	  * Talk YES - Yes, sure! -> Ratebox
	  */
	public void TouchRateYes(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().OpenRate();

	}


	/**
	  * Talk NO - not now
	  */
	public void TouchRateNo(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		// Dismisses the rate panel through SetAwayRatePanelForever. TouchRateLater uses
		// SetAwayRatePanel instead.
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetAwayRatePanelForever();
	}


	/**
	  * Talk LATER - Maybe later
	  */
	public void TouchRateLater(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetAwayRatePanel();
	}

	public void TouchShareBack(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().SetSharePanelOut();
	}

	/// <summary>
	/// Plays the sound, then runs the same screenshot share used elsewhere.
	/// </summary>
	public void TouchShareButton(){
		GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().GetSelectSound().Play();
		ShareScreehshot();
	}

	public void TouchRestoreButton(){
		// Calls the static GoogleBilling restore with no sound and no manager lookup.
		GoogleBilling.RestoreAllPurchasesNOW();
	}

}
