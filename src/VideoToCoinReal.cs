using UnityEngine;

/// <summary>
/// [BASE CLASS - Extension of V4VC.cs]This is the Extended Class for V4VC.cs. You would use this script to attach to the button that will also
/// play the ad, the exact same logic from V4VCAd.cs which is the Base Class. 
/// </summary>
public class VideoToCoinReal : V4VC
{
	//String declarations. You have to get this data from your Account Settings found at http://adc.adcolony.com
	private string appVersion = "1.0";
	private string appId = "YOUR_ADCOLONY_APP_ID";
	public const string zoneId = "YOUR_ADCOLONY_ZONE_ID";
	
	
	public override void Start ()
	{
		base.Start();
		
		//To Configure this script, all we do is use AdColony.Configure again based on the declarations above
		//but this time, we register this script with an additional delegate function that comes from this script.
		AdColony.Configure(appVersion, appId, zoneId);
		// These are plain assignments, so any other handler set on AdColony earlier is replaced by
		// this one.
		AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
		
		//Now we have broadcast to AdColony to let all our scripts know to listen for when the OnV4VCResult Event
		//is fired. This also lets AdColony tell this script we are ready to listen for that event as well.
		AdColony.OnV4VCResult = UpdateCurrencyText;
		//You are now ready to use this script to play video on a button selection.
	}
	/// <summary>
	/// Configures again and sets the handlers back to this script, for cases where other code has
	/// replaced AdColony's callbacks.
	/// </summary>
	public void Remake()
	{
		AdColony.Configure(appVersion, appId, zoneId);
		AdColony.OnAdAvailabilityChange = OnAdAvailabilityChange;
		AdColony.OnV4VCResult = UpdateCurrencyText;
	}
	public void OnAdAvailabilityChange( bool available, string zoneIdChanged)
	{
		if ( available ) {
			// Perhaps update your app to play ads for the specified zone here.
		} else {
			if ( zoneId == zoneIdChanged ) {
				// Perhaps update your app to stop playing ads for the specified zone here.
			}
		}
	}
	
	// This code here will take the Incoming V4VC data and
	// grant the reward from AdColony Servers
	public void UpdateCurrencyText( bool success, string currencyName, int currencyAwarded )
	{
		// Volume is restored from the saved sound setting, defaulting to on, because the video
		// start set it to zero.
		if(PlayerPrefs.GetInt("sounds", 1) == 1)
		{
			AudioListener.volume = 1;
		}
		else
		{
			AudioListener.volume = 0;	
		}
		//Just a little log message for debugging purposes. You should turn this logging off in your final version.
		Debug.Log ("OnV4VCResult WAS JUST TRIGGERED.");
		Debug.Log ("Was Successful: " + success);
		Debug.Log ("--------------------------------");
		
		//This is what actually grants the coins if the transaction was a success.
		if(success)
		{
			// Coins are only given when AdColony reports success; a skipped or failed view only
			// gets its volume restored.
			GameObject.FindGameObjectWithTag("manager").GetComponent<GameManager>().FreeCoinsFromV4VC();
		}
	}
	
	//This code triggers a Video ad to play if the video ad is available to play.
	public override void PerformButtonPressLogic()
	{
		//This is exclusively used for this button type script.
		if (AdColony.IsVideoAvailable(zoneId))
		{
			//Just an on-screen message to confirm in your debugger that the code was successful.
			Debug.Log ( this.gameObject.name + " triggered playing a video ad." );
			
			//This method now calls attention to the Start method, because this method allows the audio to pause or not and
			//gives a reference to the zones you have setup for Shown for Currency, just be sure your zoneId is correct.
			AdColony.ShowV4VC(true, zoneId);
			// The game is muted while the ad plays and unmuted in UpdateCurrencyText, so muting
			// depends on that result callback arriving.
			AudioListener.volume = 0;

		}
		else
		{
			//On-Screen Debug message to assist you in your debugger window if you want to know if this failed to turn off.
			Debug.Log (this.gameObject.name + " tried to trigger playing an ad, but the video is not available yet.");
		}
		
	}
}
