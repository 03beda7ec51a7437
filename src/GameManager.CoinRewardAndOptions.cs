/*
 * Plays a coin-reward animation that credits coins to a saved total, and applies and saves the
 * cloud, sound, camera-follow and quality-level options through PlayerPrefs. The reward coroutine
 * shows twenty small coin objects, pops them in, waits, pulses the coin display, adds the amount,
 * flies the coins to one point and hides them. Its three waits use the class fields i and rate and
 * expect i to be 0 on entry, which is why each wait resets i afterward. Each option toggle flips
 * or sets a saved integer and updates the matching scene objects and button sprites. Sprite index
 * 0 marks the active choice and index 1 the inactive one. LoadOptions reads the same keys with the
 * same defaults to restore that state at a later point, so keys and defaults must stay matched
 * between the toggles and the loader.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public partial class GameManager : MonoBehaviour
{
	/// <summary>
	/// Coroutine, so it must be run through StartCoroutine. The waits take about 1 s, 1 s and 0.85
	/// s, so the amount is credited roughly two seconds after the start. If the coroutine is
	/// stopped before that point, no coins are added and the small coins stay visible.
	/// </summary>
	private IEnumerator PurchaseAmountOfCoin(int amount)
	{
		// The sound is chosen by size: an amount of 6000 or more plays the big-win sound, so 6000
		// gets it and 5999 gets the normal one.
		if (amount >= 6000)
		{
			winMassiveCoinSound.Play();
		}
		else
		{
			winCoinsSound.Play();
		}

		// The coins are activated before they are positioned and tweened, because components on an
		// inactive object get no updates and the tweens below would not run.
		winsmallCoin1.SetActive(true);
		winsmallCoin2.SetActive(true);
		winsmallCoin3.SetActive(true);
		winsmallCoin4.SetActive(true);
		winsmallCoin5.SetActive(true);
		winsmallCoin6.SetActive(true);
		winsmallCoin7.SetActive(true);
		winsmallCoin8.SetActive(true);
		winsmallCoin9.SetActive(true);
		winsmallCoin10.SetActive(true);
		winsmallCoin11.SetActive(true);
		winsmallCoin12.SetActive(true);
		winsmallCoin13.SetActive(true);
		winsmallCoin14.SetActive(true);
		winsmallCoin15.SetActive(true);
		winsmallCoin16.SetActive(true);
		winsmallCoin17.SetActive(true);
		winsmallCoin18.SetActive(true);
		winsmallCoin19.SetActive(true);
		winsmallCoin20.SetActive(true);
		
		// Each coin is scattered in a box relative to its parent. With integer arguments
		// Random.Range excludes the maximum, so x falls in -150..149 and y in -70..169.
		winsmallCoin1.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin2.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin3.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin4.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin5.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin6.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin7.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin8.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin9.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin10.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin11.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin12.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin13.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin14.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin15.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin16.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin17.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin18.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin19.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));
		winsmallCoin20.GetComponent<RectTransform>().localPosition = new Vector2(Random.Range(-150, 150), Random.Range(-70, 170));

		// This scale is the coins' resting size. It must be set before ScaleFrom, which uses the
		// current scale as the end of its animation.
		winsmallCoin1.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin2.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin3.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin4.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin5.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin6.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin7.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin8.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin9.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin10.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin11.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin12.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin13.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin14.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin15.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin16.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin17.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin18.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin19.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);
		winsmallCoin20.GetComponent<RectTransform>().localScale = new Vector3(0.3f, 0.3f, 1);

		// ScaleFrom jumps each coin to 0.01 and grows it back to the 0.3 set above over 0.75 s,
		// giving a pop-in effect.
		iTween.ScaleFrom(winsmallCoin1, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin2, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin3, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin4, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin5, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin6, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin7, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin8, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin9, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin10, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin11, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin12, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin13, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin14, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin15, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin16, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin17, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin18, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin19, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));
		iTween.ScaleFrom(winsmallCoin20, iTween.Hash("x", 0.01f, "y", 0.01f, "time", 0.75f));

		// Frame-by-frame wait: i grows by deltaTime times rate each frame, so the loop lasts about
		// 1/rate seconds. With rate 1 that is about 1 s, which covers the 0.75 s pop-in.
		rate = 1f;
		while (i < 1)
		{
			i += Time.deltaTime * rate;
			yield return null;
		}
		// The reset is needed here, otherwise the next wait loop would see i already at 1 or more
		// and finish at once.
		i = 0;

		// Both display objects punch by 0.25 for 2 s. The following wait is only about 1 s, so the
		// count changes while the punch is still playing.
		iTween.PunchScale(DisplayCoinShow, new Vector3(0.25f, 0.25f, 0.0f), 2.0f);
		iTween.PunchScale(DisplayCoinImage, new Vector3(0.25f, 0.25f, 0.0f), 2.0f);

		// A second one-second pause before the total is credited.
		rate = 1f;
		while (i < 1)
		{
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;

		// The total is updated in memory, shown on the display text and stored under the "coins"
		// key in one step. Any code reading that key afterward sees the new value.
		coinCount = coinCount + amount;
		DisplayCoinShow.GetComponent<Text>().text = string.Empty + coinCount;
		PlayerPrefs.SetInt("coins", coinCount);

		// All twenty coins fly to the same local point (-145, -280) relative to their parents over
		// 0.75 s, next to the display they are credited to.
		iTween.MoveTo(winsmallCoin1, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin2, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin3, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin4, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin5, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin6, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin7, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin8, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin9, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin10, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin11, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin12, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin13, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin14, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin15, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin16, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin17, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin18, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin19, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		iTween.MoveTo(winsmallCoin20, iTween.Hash("x", -145, "y", -280, "time", 0.75f, "isLocal", true));
		
		// A rate of 1/0.85 makes this wait about 0.85 s, which is 0.1 s longer than the 0.75 s
		// move. The coins therefore reach the target before they are hidden.
		rate = 1f / 0.85f;
		
		while (i < 1)
		{
			i += Time.deltaTime * rate;
			yield return null;
		}
		i = 0;

		// Hiding the coins returns them to their idle state, so the next call can activate and
		// reposition them again.
		winsmallCoin1.SetActive(false);
		winsmallCoin2.SetActive(false);
		winsmallCoin3.SetActive(false);
		winsmallCoin4.SetActive(false);
		winsmallCoin5.SetActive(false);
		winsmallCoin6.SetActive(false);
		winsmallCoin7.SetActive(false);
		winsmallCoin8.SetActive(false);
		winsmallCoin9.SetActive(false);
		winsmallCoin10.SetActive(false);
		winsmallCoin11.SetActive(false);
		winsmallCoin12.SetActive(false);
		winsmallCoin13.SetActive(false);
		winsmallCoin14.SetActive(false);
		winsmallCoin15.SetActive(false);
		winsmallCoin16.SetActive(false);
		winsmallCoin17.SetActive(false);
		winsmallCoin18.SetActive(false);
		winsmallCoin19.SetActive(false);
		winsmallCoin20.SetActive(false);
	}

	/// <summary>
	/// Maps the choices 1, 2 and 3 to quality levels 2, 3 and 4, saves the choice under "shadows"
	/// and highlights the matching one of three buttons. Any other value changes nothing. Passing
	/// false skips the quality changes Unity treats as expensive to apply at runtime.
	/// </summary>
	public void ToggleShadows(int value)
	{
		if (value == 1)
		{
			QualitySettings.SetQualityLevel(2, false);
			PlayerPrefs.SetInt("shadows", 1);
			buttonShadow1.GetComponent<Image>().sprite = buttonShadow1.GetComponent<ChangeTile>().sprites[0];
			buttonShadow2.GetComponent<Image>().sprite = buttonShadow2.GetComponent<ChangeTile>().sprites[1];
			buttonShadow3.GetComponent<Image>().sprite = buttonShadow3.GetComponent<ChangeTile>().sprites[1];
		}
		
		if (value == 2)
		{
			QualitySettings.SetQualityLevel(3, false);
			PlayerPrefs.SetInt("shadows", 2);
			buttonShadow1.GetComponent<Image>().sprite = buttonShadow1.GetComponent<ChangeTile>().sprites[1];
			buttonShadow2.GetComponent<Image>().sprite = buttonShadow2.GetComponent<ChangeTile>().sprites[0];
			buttonShadow3.GetComponent<Image>().sprite = buttonShadow3.GetComponent<ChangeTile>().sprites[1];
		}
		
		if (value == 3)
		{
			QualitySettings.SetQualityLevel(4, false);
			PlayerPrefs.SetInt("shadows", 3);
			buttonShadow1.GetComponent<Image>().sprite = buttonShadow1.GetComponent<ChangeTile>().sprites[1];
			buttonShadow2.GetComponent<Image>().sprite = buttonShadow2.GetComponent<ChangeTile>().sprites[1];
			buttonShadow3.GetComponent<Image>().sprite = buttonShadow3.GetComponent<ChangeTile>().sprites[0];
		}
	}

	/// <summary>
	/// Reads the saved state with a default of 1, so on a fresh install the first call turns the
	/// clouds off. Only the four Renderer components are toggled; the cloud objects stay active.
	/// </summary>
	public void ToggleClouds()
	{
		if(PlayerPrefs.GetInt("clouds", 1) == 1)
		{
			cloud1.GetComponent<Renderer>().enabled = false;
			cloud2.GetComponent<Renderer>().enabled = false;
			cloud3.GetComponent<Renderer>().enabled = false;
			cloud4.GetComponent<Renderer>().enabled = false;
			PlayerPrefs.SetInt("clouds", 0);
			// Sprite 1 and the "OFF" label mark the disabled state, and the else branch uses
			// sprite 0 and "ON".
			buttonCloud.GetComponent<Image>().sprite = buttonCloud.GetComponent<ChangeTile>().sprites[1];
			buttonCloud.GetComponent<ChangeTile>().text.GetComponent<Text>().text = "OFF";
		}
		else
		{
			cloud1.GetComponent<Renderer>().enabled = true;
			cloud2.GetComponent<Renderer>().enabled = true;
			cloud3.GetComponent<Renderer>().enabled = true;
			cloud4.GetComponent<Renderer>().enabled = true;
			PlayerPrefs.SetInt("clouds", 1);
			buttonCloud.GetComponent<Image>().sprite = buttonCloud.GetComponent<ChangeTile>().sprites[0];
			buttonCloud.GetComponent<ChangeTile>().text.GetComponent<Text>().text = "ON";
		}
	}
	
	/// <summary>
	/// Mutes or unmutes all audio through the global AudioListener.volume, setting it to 0 or 1.
	/// The saved default of 1 means the first call on a fresh install mutes the sound.
	/// </summary>
	public void ToggleSounds()
	{
		if(PlayerPrefs.GetInt("sounds", 1) == 1)
		{
			PlayerPrefs.SetInt("sounds", 0);
			buttonSound.GetComponent<Image>().sprite = buttonSound.GetComponent<ChangeTile>().sprites[1];
			buttonSound.GetComponent<ChangeTile>().text.GetComponent<Text>().text = "OFF";
			AudioListener.volume = 0; 
		}
		else
		{
			PlayerPrefs.SetInt("sounds", 1);
			buttonSound.GetComponent<Image>().sprite = buttonSound.GetComponent<ChangeTile>().sprites[0];
			buttonSound.GetComponent<ChangeTile>().text.GetComponent<Text>().text = "ON";
			AudioListener.volume = 1; 
		}
	}

	/// <summary>
	/// Default 1 means camera follow starts on, so the first call turns it off.
	/// </summary>
	public void ToggleCameraFollow()
	{
		if(PlayerPrefs.GetInt("cameraFollow", 1) == 1)
		{
			PlayerPrefs.SetInt("cameraFollow", 0);
			buttonCameraFollow.GetComponent<Image>().sprite = buttonCameraFollow.GetComponent<ChangeTile>().sprites[1];
			// Disabling the follow component stops it from moving the camera. The camera is then
			// given a fixed tilt of 53, 340, 0 degrees; its position is left as it was.
			Camera.main.GetComponent<FollowCurrentChar>().enabled = false;
			Camera.main.transform.localRotation = Quaternion.Euler(new Vector3(53, 340, 00));
		}
		else
		{
			// Turning follow back on sets no rotation here; the re-enabled component takes over
			// from the current view.
			PlayerPrefs.SetInt("cameraFollow", 1);
			buttonCameraFollow.GetComponent<Image>().sprite = buttonCameraFollow.GetComponent<ChangeTile>().sprites[0];
			Camera.main.GetComponent<FollowCurrentChar>().enabled = true;
		}
	}

	/// <summary>
	/// Restores every option from PlayerPrefs using the same keys and defaults as the toggles, but
	/// writes nothing back. Like the toggles, it assumes every button and cloud object has its
	/// components assigned, or the lookups fail.
	/// </summary>
	void LoadOptions()
	{
		// The shadows default here is 2, so a fresh install gets quality level 3 with the middle
		// button highlighted. The three checks re-read the key independently, and at most one of
		// them matches. A stored value outside 1 to 3 leaves the quality level and the buttons
		// unchanged.
		if (PlayerPrefs.GetInt("shadows", 2) == 1)
		{
			QualitySettings.SetQualityLevel(2, false);
			buttonShadow1.GetComponent<Image>().sprite = buttonShadow1.GetComponent<ChangeTile>().sprites[0];
			buttonShadow2.GetComponent<Image>().sprite = buttonShadow2.GetComponent<ChangeTile>().sprites[1];
			buttonShadow3.GetComponent<Image>().sprite = buttonShadow3.GetComponent<ChangeTile>().sprites[1];

		}

		if (PlayerPrefs.GetInt("shadows", 2) == 2)
		{
			QualitySettings.SetQualityLevel(3, false);
			buttonShadow1.GetComponent<Image>().sprite = buttonShadow1.GetComponent<ChangeTile>().sprites[1];
			buttonShadow2.GetComponent<Image>().sprite = buttonShadow2.GetComponent<ChangeTile>().sprites[0];
			buttonShadow3.GetComponent<Image>().sprite = buttonShadow3.GetComponent<ChangeTile>().sprites[1];

		}

		if (PlayerPrefs.GetInt("shadows", 2) == 3)
		{
			QualitySettings.SetQualityLevel(4, false);
			buttonShadow1.GetComponent<Image>().sprite = buttonShadow1.GetComponent<ChangeTile>().sprites[1];
			buttonShadow2.GetComponent<Image>().sprite = buttonShadow2.GetComponent<ChangeTile>().sprites[1];
			buttonShadow3.GetComponent<Image>().sprite = buttonShadow3.GetComponent<ChangeTile>().sprites[0];

		}

		// A missing "clouds" key counts as on, the same default that ToggleClouds uses, so both
		// read a fresh install the same way.
		if (PlayerPrefs.GetInt("clouds", 1) == 1)
		{
			cloud1.GetComponent<Renderer>().enabled = true;
			cloud2.GetComponent<Renderer>().enabled = true;
			cloud3.GetComponent<Renderer>().enabled = true;
			cloud4.GetComponent<Renderer>().enabled = true;
			buttonCloud.GetComponent<Image>().sprite = buttonCloud.GetComponent<ChangeTile>().sprites[0];
			buttonCloud.GetComponent<ChangeTile>().text.GetComponent<Text>().text = "ON";
		}
		else
		{
			cloud1.GetComponent<Renderer>().enabled = false;
			cloud2.GetComponent<Renderer>().enabled = false;
			cloud3.GetComponent<Renderer>().enabled = false;
			cloud4.GetComponent<Renderer>().enabled = false;
			buttonCloud.GetComponent<Image>().sprite = buttonCloud.GetComponent<ChangeTile>().sprites[1];
			buttonCloud.GetComponent<ChangeTile>().text.GetComponent<Text>().text = "OFF";
		}

		// Sets the global volume explicitly in both branches, so a saved mute takes effect as soon
		// as the options load.
		if (PlayerPrefs.GetInt("sounds", 1) == 1)
		{
			buttonSound.GetComponent<Image>().sprite = buttonSound.GetComponent<ChangeTile>().sprites[0];
			buttonSound.GetComponent<ChangeTile>().text.GetComponent<Text>().text = "ON";
			AudioListener.volume = 1; 
		}
		else
		{
			buttonSound.GetComponent<Image>().sprite = buttonSound.GetComponent<ChangeTile>().sprites[1];
			buttonSound.GetComponent<ChangeTile>().text.GetComponent<Text>().text = "OFF";
			AudioListener.volume = 0; 
		}

		// Unlike ToggleCameraFollow, the off branch here only disables the follow component and
		// applies no fixed rotation.
		if(PlayerPrefs.GetInt("cameraFollow", 1) == 1)
		{
			buttonCameraFollow.GetComponent<Image>().sprite = buttonCameraFollow.GetComponent<ChangeTile>().sprites[0];
			Camera.main.GetComponent<FollowCurrentChar>().enabled = true;
		}
		else
		{
			buttonCameraFollow.GetComponent<Image>().sprite = buttonCameraFollow.GetComponent<ChangeTile>().sprites[1];
			Camera.main.GetComponent<FollowCurrentChar>().enabled = false;
		}
	}
}
