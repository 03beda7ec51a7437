/*
 * Runs the spinner's reward animations, the gift-box character unlock and the sliding options menu
 * for GameManager. SetWinGift turns a wheel result into a coin reward handled by
 * PunchOnMoneyDisplay, or for result 9 into the OpenGiftMain sequence, which ends by unlocking a
 * random character and opening the shop. Both coroutines time their pauses with the shared fields
 * i and rate, and reset i to 0 after each wait so the next wait starts from zero. Coins, owned
 * characters, the first-gift flag and the free-spin flag are saved in PlayerPrefs. The menu
 * methods pair mirrored MoveObject calls so that "in" and "out" use the same two points in
 * opposite order.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour {

		/// <summary>
		/// Passes the spinner's back, spin and free-spin buttons' on-screen points as start and
		/// their off-screen points as end to MoveObject, with 0.2 as the last argument.
		/// SetSpinnerButtonsIn makes the same calls with start and end swapped.
		/// </summary>
		public void SetSpinnerButtonsOut()
		{
				StartCoroutine(MoveObject (SpinnerBack.GetComponent<RectTransform> (), new Vector2 (0f, -225f), new Vector2 (0f, -450f), .2f));
				StartCoroutine(MoveObject (SpinnerSpin.GetComponent<RectTransform> (), new Vector2 (60f, -135f), new Vector2 (400f, -135f), .2f));
				StartCoroutine(MoveObject (SpinnerSpinFree.GetComponent<RectTransform> (), new Vector2 (-60f, -135f), new Vector2 (-400f, -135f), .2f));
    		}

		/// <summary>
		/// Mirror of SetSpinnerButtonsOut. PunchOnMoneyDisplay calls it once a coin reward has
		/// finished.
		/// </summary>
		public void SetSpinnerButtonsIn()
		{
				StartCoroutine(MoveObject (SpinnerBack.GetComponent<RectTransform> (), new Vector2 (0f, -450f), new Vector2 (0f, -225f), .2f));
				StartCoroutine(MoveObject (SpinnerSpin.GetComponent<RectTransform> (), new Vector2 (400f, -135f), new Vector2 (60f, -135f), .2f));
				StartCoroutine(MoveObject (SpinnerSpinFree.GetComponent<RectTransform> (), new Vector2 (-400f, -135f), new Vector2 (-60f, -135f), .2f));
		}

		/// <summary>
		/// Results 1 to 8 punch-scale the matching gift object and award coins; 1 and 5 both give
		/// 1000, and 2 and 6 both give 20. Result 9 starts the gift-box sequence instead. Any other
		/// value does nothing.
		/// </summary>
		public void SetWinGift(int giftNumber)
		{
				float punch = 0.5f;
				switch (giftNumber) {
				case 1:
						iTween.PunchScale (Gift1_1000, new Vector3 (punch, punch, 0f), 2f);
						StartCoroutine (PunchOnMoneyDisplay (1000));
						break;
				case 2:
						iTween.PunchScale (Gift2_20, new Vector3 (punch, punch, 0f), 2f);
						StartCoroutine (PunchOnMoneyDisplay (20));
						break;
				case 3:
						iTween.PunchScale (Gift3_200, new Vector3 (punch, punch, 0f), 2f);
						StartCoroutine (PunchOnMoneyDisplay (200));
						break;
				case 4:
						iTween.PunchScale (Gift4_100, new Vector3 (punch, punch, 0f), 2f);
						StartCoroutine (PunchOnMoneyDisplay (100));
						break;
				case 5:
						iTween.PunchScale (Gift5_1000, new Vector3 (punch, punch, 0f), 2f);
						StartCoroutine (PunchOnMoneyDisplay (1000));
						break;
				case 6:
						iTween.PunchScale (Gift6_20, new Vector3 (punch, punch, 0f), 2f);
						StartCoroutine (PunchOnMoneyDisplay (20));
						break;
				case 7:
						iTween.PunchScale (Gift7_500, new Vector3 (punch, punch, 0f), 2f);
						StartCoroutine (PunchOnMoneyDisplay (500));
						break;
				case 8:
						iTween.PunchScale (Gift8_50, new Vector3 (punch, punch, 0f), 2f);
						StartCoroutine (PunchOnMoneyDisplay (50));
						break;
				case 9:
						// Started by its string name, so StopCoroutine("OpenGiftMain") can stop
						// it.
						StartCoroutine ("OpenGiftMain");
						break;
				}
		}

		/// <summary>
		/// Each wait loop adds deltaTime * rate to i until i reaches 1, so a wait lasts about 1 /
		/// rate seconds. For example, rate 2 gives 0.5 s and rate 0.4444 gives 2.25 s. The field i
		/// must be 0 on entry. PunchOnMoneyDisplay uses the same i and rate fields.
		/// </summary>
		IEnumerator OpenGiftMain()
		{				
				// The panel is given y 10 as start and y 620 as end. The three buttons are given
				// their "in" points with a time of 0, the same points SetSpinnerButtonsIn uses.
				StartCoroutine(MoveObject (SpinnerPanel.GetComponent<RectTransform>(), new Vector2 (0f, 10f), new Vector2 (0f, 620f), .2f));
				StartCoroutine(MoveObject (SpinnerBack.GetComponent<RectTransform> (), new Vector2 (0f, -450f), new Vector2 (0f, -225f), .0f));
				StartCoroutine(MoveObject (SpinnerSpin.GetComponent<RectTransform> (), new Vector2 (400f, -135f), new Vector2 (60f, -135f), .0f));
				StartCoroutine(MoveObject (SpinnerSpinFree.GetComponent<RectTransform> (), new Vector2 (-400f, -135f), new Vector2 (-60f, -135f), .0f));
				giftOpenSound.Play();

				rate = 2f;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;

				// After the 0.5 s pause the gift box appears. Part 2 is set to its start point so
				// the later move begins at the same place every time.
				Gift_backgound.SetActive(true);
				Gift_part1.SetActive(true);

				Gift_part2.GetComponent<RectTransform> ().localPosition = new Vector2 (0.5f, 20f);

				rate = 4f;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;

				// The shake lasts 2.5 s and the wait at rate 0.4444 lasts about 2.25 s, so part 2
				// begins to move before the shake ends.
				iTween.ShakePosition (Gift_part1, iTween.Hash ("x", 0.25f, "y", 0.25f, "time", 2.5f));
				rate = 0.44444445f;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;
				// Part 2 is given the start (0.5, 20) and the end (0.5, 70), 50 units higher, with
				// 1.5 as the time. The next wait is only 1 s.
				StartCoroutine(MoveObject (Gift_part2.GetComponent<RectTransform>(), new Vector2 (0.5f, 20f), new Vector2 (0.5f, 70f), 1.5f));

				rate = 1f;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;
				// The fader must be active before SetAlphaTo1 runs on it. It fades in over 0.6 s,
				// and the box is hidden one second later, while the screen is white.
				WhiteFader.SetActive (true);
				StartCoroutine(SetAlphaTo1(WhiteFader, .6f));

				rate = 1f;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;
				Gift_backgound.SetActive(false);
				Gift_part1.SetActive (false);
				StartCoroutine(SetAlphaTo0(WhiteFader, .6f));

				// The int overload of Random.Range excludes its maximum, so this picks a character
				// from 2 to 29.
				characterToUnlock = UnityEngine.Random.Range (2, 30);

				// The key defaults to 1, so the first gift ever draws from 2 to 7. It then stores
				// 0, and later gifts use the full 2 to 29 range.
				if( PlayerPrefs.GetInt("1Spin", 1) == 1 )
				{
						characterToUnlock = UnityEngine.Random.Range (2, 8);
						PlayerPrefs.SetInt ("1Spin", 0);
				}

				// The flag is set before SetShopPanel runs, so the shop panel can tell it was
				// opened by a gift. The unlock then shows its effect over that panel.
				cameFromGift = true;
				SetShopPanel ();
				UnlockCharNumber (characterToUnlock);

				rate = 1f;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;
				WhiteFader.SetActive (false);

				// After a gift from the gift button the free spin is used up and stored as 0, and
				// the countdown image and timer take over from the free image; a paid spin keeps it.
				if( pressTheGift == true )
				{
						pressTheGift = false;
						FreeSpinChange (false);
						PlayerPrefs.SetInt ("hasFreeSpin", 0);
						GiftFreeImage.GetComponent<Image> ().enabled = false;
						GiftTimerImage.GetComponent<Text> ().enabled = true;
						TimerIven.SetActive (true);
						GiftTimerImage.GetComponent<GiftTimer> ().StartTheTimer ();
				}
    		}

		/// <summary>
		/// Hides WaiterShop before the coin purchase coroutine starts.
		/// </summary>
		public void GetCoinsFromSelection(int amount) {

				WaiterShop.SetActive (false);
				StartCoroutine(PurchaseAmountOfCoin(amount));
		}

		/// <summary>
		/// The parameter hides the field of the same name, so only the value passed in is used.
		/// Unlocking saves "has" plus the number, for example "has5" = 1. Calling it again for a
		/// character already owned just writes the same value again.
		/// </summary>
		public void UnlockCharNumber (int characterToUnlock)
		{				
				WaiterShop.SetActive (false);
				unlockCharSound.Play ();
				UnlockEffect.SetActive (true);
				// Characters are placed 2 units apart on x, starting at 126 for character 1. For
				// example, character 5 puts the effect at x = 126 + 4 * 2 = 134.
				UnlockEffect.transform.position = new Vector3 (126f + ((characterToUnlock - 1) * 2), 0.5f, 6f);
				UnlockEffect.GetComponent<ParticleSystem> ().Play ();
				PlayerPrefs.SetInt ("has" + characterToUnlock, 1);

				// Switches the shop to its play state by hiding all three buy options. It also
				// refreshes the coin text from coinCount.
				ShopPlay.SetActive (true);
				BuyWithCoin.SetActive (false);
				BuyWithMoney.SetActive (false);
				BuyCoinsWithMoney.SetActive (false);
				DisplayCoinShow.GetComponent<Text> ().text = "" + coinCount;
				// A white material colour drops any tint, so the unlocked character's model shows
				// its normal colours.
				ReturnCharFromNumber (characterToUnlock).renderer.material.color = new Color (1f, 1f, 1f);

				// Character 17 also tints handPumpGUI grey, with 94/255 for each channel.
				if (characterToUnlock == 17) {
						handPumpGUI.renderer.material.color = new Color (94f / 255f, 94f / 255f, 94f / 255f);
				}
		}

		/// <summary>
		/// Runs the same effect placement as UnlockCharNumber, but without the sound, the saved
		/// flag or any shop changes.
		/// </summary>
		private void SetUnlockEffect (int characterToUnlock)
		{
				UnlockEffect.SetActive (true);
				UnlockEffect.transform.position = new Vector3 (126f + ((characterToUnlock - 1) * 2), 0.5f, 6f);
				UnlockEffect.GetComponent<ParticleSystem> ().Play ();
		}

		/// <summary>
		/// Shows the amount won and bursts ten small coins, then flies them away. The amount is
		/// added to coinCount and saved, and the spinner buttons return. The waits run at rates
		/// 0.5556, 1.25, 4 and 0.6667, which gives about 1.8 s, 0.8 s, 0.25 s and 1.5 s.
		/// </summary>
		IEnumerator PunchOnMoneyDisplay(int moneyToAdd)
		{
				winCoin.SetActive (true);
				// Resetting the scale to 1 first gives ScaleFrom a fixed target. The label then
				// grows from 0.3 back to full size, even after the previous reward's ScaleTo left
				// it at 0.
				winCoin.GetComponent<Text> ().text = "" + moneyToAdd;
				winCoin.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
				iTween.ScaleFrom (winCoin, iTween.Hash ("x", 0.3f, "y", 0.3f, "time", 1f));

				winsmallCoin1.SetActive (true);
				winsmallCoin2.SetActive (true);
				winsmallCoin3.SetActive (true);
				winsmallCoin4.SetActive (true);
				winsmallCoin5.SetActive (true);
				winsmallCoin6.SetActive (true);
				winsmallCoin7.SetActive (true);
				winsmallCoin8.SetActive (true);
				winsmallCoin9.SetActive (true);
				winsmallCoin10.SetActive (true);
				// Random.Range with ints excludes its maximum. Coins 1 to 3 land in x -150 to -86
				// on the left and coins 8 to 10 in x 85 to 149 on the right, both with y -180 to
				// -66. Coins 4 and 5 go in a middle band at y -90 to -71, and coins 6 and 7 in a
				// lower band at y -165 to -146.
				winsmallCoin1.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (-150, -85), UnityEngine.Random.Range (-180, -65));
				winsmallCoin2.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (-150, -85), UnityEngine.Random.Range (-180, -65));
				winsmallCoin3.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (-150, -85), UnityEngine.Random.Range (-180, -65));
				winsmallCoin4.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (-60, 60), UnityEngine.Random.Range (-90, -70));
				winsmallCoin5.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (-60, 60), UnityEngine.Random.Range (-90, -70));
				winsmallCoin6.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (-60, 60), UnityEngine.Random.Range (-165, -145));
				winsmallCoin7.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (-60, 60), UnityEngine.Random.Range (-165, -145));
				winsmallCoin8.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (85, 150), UnityEngine.Random.Range (-180, -65));
				winsmallCoin9.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (85, 150), UnityEngine.Random.Range (-180, -65));
				winsmallCoin10.GetComponent<RectTransform> ().localPosition = new Vector2 (UnityEngine.Random.Range (85, 150), UnityEngine.Random.Range (-180, -65));

				// Every small coin rests at scale 0.3. The ScaleFrom calls below grow each one
				// from 0.01 to that size over 0.75 s.
				winsmallCoin1.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin2.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin3.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin4.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin5.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin6.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin7.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin8.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin9.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);
				winsmallCoin10.GetComponent<RectTransform> ().localScale = new Vector3 (0.3f, 0.3f, 1f);

				iTween.ScaleFrom (winsmallCoin1, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin2, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin3, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin4, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin5, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin6, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin7, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin8, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin9, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));
				iTween.ScaleFrom (winsmallCoin10, iTween.Hash ("x", .01f, "y", .01f, "time", .75f));

				winCoinsSound.Play ();

				rate = 0.5555556f;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;

				// After the 1.8 s wait, the coin counter and its icon punch, before the total
				// changes.
				iTween.PunchScale (DisplayCoinShow, new Vector3 (.25f, .25f, 0f), 2f);
				iTween.PunchScale (DisplayCoinImage, new Vector3 (.25f, .25f, .0f), 2f);

				rate = 1.25F;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;

				rate = 4F;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				i = 0.0f;

				// All ten small coins head for the same local point (-145, -280) over 0.75 s while
				// the big label shrinks to zero.
				iTween.ScaleTo (winCoin, iTween.Hash ("x", 0f, "y", 0f, "time", 1f)); 
				iTween.MoveTo(winsmallCoin1, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin2, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin3, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin4, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin5, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin6, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin7, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin8, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin9, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));
				iTween.MoveTo(winsmallCoin10, iTween.Hash("x",-145,"y",-280,"time",0.75f,"isLocal",true));

				// The total is added and saved only once the coins start flying. The on-screen
				// count changes at that moment, not when the reward begins.
				coinCount += moneyToAdd;
				PlayerPrefs.SetInt ("coins", coinCount);
				DisplayCoinShow.GetComponent<Text> ().text = "" + coinCount;

				rate = 0.6666667f;
				while( i < 1 )
				{
						i += Time.deltaTime * rate;
						yield return null;
				}

				// After the final 1.5 s wait the flying coins are hidden, and the spinner buttons
				// slide back in.
				i = 0.0f;
				winCoin.SetActive (false);
				winsmallCoin1.SetActive (false);
				winsmallCoin2.SetActive (false);
				winsmallCoin3.SetActive (false);
				winsmallCoin4.SetActive (false);
				winsmallCoin5.SetActive (false);
				winsmallCoin6.SetActive (false);
				winsmallCoin7.SetActive (false);
				winsmallCoin8.SetActive (false);
				winsmallCoin9.SetActive (false);
				winsmallCoin10.SetActive (false);

				SetSpinnerButtonsIn ();

				// Uses the same free-spin handling as the end of OpenGiftMain, so a coin prize
				// also uses up the free gift.
				if( pressTheGift == true )
				{
						pressTheGift = false;
						FreeSpinChange (false);
						PlayerPrefs.SetInt ("hasFreeSpin", 0);
						GiftFreeImage.GetComponent<Image> ().enabled = false;
						GiftTimerImage.GetComponent<Text> ().enabled = true;
						TimerIven.SetActive (true);
						GiftTimerImage.GetComponent<GiftTimer> ().StartTheTimer ();
				}
    		}

		/// <summary>
		/// Returns the coinCount field as held in memory, not the value read from PlayerPrefs.
		/// </summary>
		public int GetCoins()
		{
				return coinCount;
		}

		/// <summary>
		/// Numbers 1 to 30 set a character's display name, and -1 and 0 clear the text. Any other
		/// number leaves the previous name on screen.
		/// </summary>
		void SetCharName(int charNumb)
		{
				switch (charNumb) {
				case -1:
						CharacterName.GetComponent<Text> ().text = "";
						break;
				case 0:
						CharacterName.GetComponent<Text> ().text = "";
						break;
				case 1:
						CharacterName.GetComponent<Text> ().text = "Mine Kart";
						break;
				case 2:
						CharacterName.GetComponent<Text> ().text = "Steam Locomotive";
						break;
				case 3:
						CharacterName.GetComponent<Text> ().text = "The Lovebug";
						break;
				case 4:
						CharacterName.GetComponent<Text> ().text = "Vintage F1";
						break;
				case 5:
						CharacterName.GetComponent<Text> ().text = "Toy Train";
						break;
				case 6:
						CharacterName.GetComponent<Text> ().text = "The Trip";
						break;
				case 7:
						CharacterName.GetComponent<Text> ().text = "Happy Sails";
						break;
				case 8:
						CharacterName.GetComponent<Text> ().text = "Nod Train";
						break;
				case 9:
						CharacterName.GetComponent<Text> ().text = "BLT";
						break;
				case 10:
						CharacterName.GetComponent<Text> ().text = "TGV";
						break;
				case 11:
						CharacterName.GetComponent<Text> ().text = "Jaws";
						break;
				case 12:
						CharacterName.GetComponent<Text> ().text = "Bon Voyage!";
						break;
				case 13:
						CharacterName.GetComponent<Text> ().text = "Rail Buggy";
						break;
				case 14:
						CharacterName.GetComponent<Text> ().text = "Kart West";
						break;
				case 15:
						CharacterName.GetComponent<Text> ().text = "Batrain";
						break;
				case 16:
						CharacterName.GetComponent<Text> ().text = "Soda Pop";
						break;
				case 17:
						CharacterName.GetComponent<Text> ().text = "Handcar";
						break;
				case 18:
						CharacterName.GetComponent<Text> ().text = "Speedy Getaway";
						break;
				case 19:
						CharacterName.GetComponent<Text> ().text = "Rainbow Train";
						break;
				case 20:
						CharacterName.GetComponent<Text> ().text = "Angry Tank";
						break;
				case 21:
						CharacterName.GetComponent<Text> ().text = "Teleporter";
						break;
				case 22:
						CharacterName.GetComponent<Text> ().text = "Maglev";
						break;
				case 23:
						CharacterName.GetComponent<Text> ().text = "Turbo Train";
						break;
				case 24:
						CharacterName.GetComponent<Text> ().text = "TIE Train";
						break;
				case 25:
						CharacterName.GetComponent<Text> ().text = "The Industrial";
						break;
				case 26:
						CharacterName.GetComponent<Text> ().text = "Tomorrow's Tricycle";
						break;
				case 27:
						CharacterName.GetComponent<Text> ().text = "Stone Age Train";
						break;
				case 28:
						CharacterName.GetComponent<Text> ().text = "Halloween";
						break;
				case 29:
						CharacterName.GetComponent<Text> ().text = "Minecart";
						break;
				case 30:
						CharacterName.GetComponent<Text> ().text = "Sally";
						break;
				}
		}

		/// <summary>
		/// Item 1 sits alone at the top centre, and items 2 to 5 form a two-column grid at x ±65
		/// with rows at y 50 and -40. Their off-screen points are the same positions shifted 400
		/// units left. The back button uses the same two points as the spinner back button.
		/// </summary>
		public void SetOptionsMenuIn()
		{
				StartCoroutine(MoveObject(OptionsMenuItem1.GetComponent<RectTransform>(), new Vector2(-400f, 140f), new Vector2(0f, 140f), .2f));
				StartCoroutine(MoveObject(OptionsMenuItem2.GetComponent<RectTransform>(), new Vector2(-465f, 50f), new Vector2(-65f, 50f), .2f));
				StartCoroutine(MoveObject(OptionsMenuItem3.GetComponent<RectTransform>(), new Vector2(-335, 50f), new Vector2(65f, 50f), .2f));
				StartCoroutine(MoveObject(OptionsMenuItem4.GetComponent<RectTransform>(), new Vector2(-465f, -40f), new Vector2(-65f, -40f), .2f));
				StartCoroutine(MoveObject(OptionsMenuItem5.GetComponent<RectTransform>(), new Vector2(-335f, -40f), new Vector2(65f, -40f), .2f));
				StartCoroutine(MoveObject(OptionsMenuBack.GetComponent<RectTransform>(), new Vector2(0f, -450f), new Vector2(0f, -225f), .2f));
		}

		/// <summary>
		/// Mirror of SetOptionsMenuIn, with each item's start and end points swapped.
		/// </summary>
		public void SetOptionsMenuOut()
		{
				StartCoroutine(MoveObject(OptionsMenuItem1.GetComponent<RectTransform>(), new Vector2(0f, 140f), new Vector2(-400f, 140f), .2f));
				StartCoroutine(MoveObject(OptionsMenuItem2.GetComponent<RectTransform>(), new Vector2(-65f, 50f), new Vector2(-465f, 50f), .2f));
				StartCoroutine(MoveObject(OptionsMenuItem3.GetComponent<RectTransform>(), new Vector2(65, 50f), new Vector2(-335f, 50f), .2f));
				StartCoroutine(MoveObject(OptionsMenuItem4.GetComponent<RectTransform>(), new Vector2(-65f, -40f), new Vector2(-465f, -40f), .2f));
				StartCoroutine(MoveObject(OptionsMenuItem5.GetComponent<RectTransform>(), new Vector2(65f, -40f), new Vector2(-335f, -40f), .2f));
				StartCoroutine(MoveObject(OptionsMenuBack.GetComponent<RectTransform>(), new Vector2(0f, -225f), new Vector2(0f, -450f), .2f));
		}

		/// <summary>
		/// The main-menu variant moves only the play, options and leaderboard items, because the
		/// four numbered lose-menu items belong to the in-game screen.
		/// </summary>
		public void SetOptionsFromMainMenu()
		{
				SetOptionsMenuIn();
				SetLoseMenuItemPlayOut ();
				SetLoseMenuItemOptionsOut ();
				SetLoseMenuItemLeaderboardOut();
		}

		/// <summary>
		/// From a game, the four numbered lose-menu items are also slid out.
		/// </summary>
		public void SetOptionsFromGame()
		{
				SetOptionsMenuIn();
				SetLoseMenuItemPlayOut ();
				SetLoseMenuItemOptionsOut ();
				SetLoseMenuItemLeaderboardOut();
				SetLoseMenuItem1Out();
				SetLoseMenuItem2Out();
				SetLoseMenuItem3Out();
				SetLoseMenuItem4Out();
		}

		/// <summary>
		/// Undoes SetOptionsFromGame, bringing back all seven lose-menu items.
		/// </summary>
		public void SetBackFromOptions()
		{	
				SetOptionsMenuOut();
				SetLoseMenuItemPlay ();
				SetLoseMenuItemOptions();
				SetLoseMenuItemLeaderboard();
				SetLoseMenuItem1 ();
				SetLoseMenuItem2 ();
				SetLoseMenuItem3 ();
				SetLoseMenuItem4 ();
		}

		/// <summary>
		/// Undoes SetOptionsFromMainMenu, bringing back only the three main-menu items.
		/// </summary>
		public void SetBackFromOptionsMainMenu()
		{	
				SetOptionsMenuOut();
				SetLoseMenuItemPlay ();
				SetLoseMenuItemOptions();
				SetLoseMenuItemLeaderboard();
		}

		/// <summary>
		/// Reverses the free-spin handling of the reward coroutines: the flag is saved as 1, the
		/// free image comes back, and the timer text and TimerIven are hidden. It also activates
		/// GiftMain and deactivates Gift5_1000.
		/// </summary>
		public void EnableGiftButton()
		{
				FreeSpinChange (true);
				PlayerPrefs.SetInt ("hasFreeSpin", 1);
				GiftMain.SetActive (true);
				Gift5_1000.SetActive (false);
				GiftFreeImage.GetComponent<Image> ().enabled = true;
				GiftTimerImage.GetComponent<Text> ().enabled = false;
				TimerIven.SetActive (false);
		}

		/// <summary>
		/// Coin amounts passed to PurchaseAmountOfCoin: 50 here, 250 for the social reward and 50
		/// for sharing.
		/// </summary>
		public void FreeCoinsFromV4VC()
		{
				StartCoroutine (PurchaseAmountOfCoin (50));
		}

		public void FreeCoinsFromSocial()
		{
				StartCoroutine (PurchaseAmountOfCoin (250));
		}

		public void FreeCoinsFromShare()
		{
				StartCoroutine (PurchaseAmountOfCoin (50));
		}
}
