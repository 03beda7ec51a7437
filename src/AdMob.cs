/*
 * Drives one AdMob banner. Awake initialises the Android AdMob controller with the banner unit id,
 * and Start creates a smart banner anchored at the upper left. The public methods then hide or
 * show that banner. Each step is gated on the hasAds preference, which counts as 1 when unset.
 */
using UnityEngine;

using UnityEngine.UI;


public class AdMob : MonoBehaviour
{
    #region AdMob API integration
    private const string BannersUnityId = "YOUR_ADMOB_BANNER_UNIT_ID";
    private	GoogleMobileAdBanner banner;
    #endregion

    #region Unity lifecycle

    public void DisableBanner()
    {
        if( banner != null ) banner.Hide();
    }






    void Awake() 
	{
		SA_Singleton<AndroidAdMobController>.instance.Init(BannersUnityId);
    }

	void Start ()
	{    
		ShowBanner();
	}

	public void ShowBanner()
	{
		if(PlayerPrefs.GetInt("hasAds",1)==1)
			banner = SA_Singleton<AndroidAdMobController>.instance.CreateAdBanner(TextAnchor.UpperLeft,  GADBannerSize.SMART_BANNER);
	}

	public void HideBanner()
	{
		// Hides the banner only if it exists, has loaded and is currently on screen.
		if(banner!=null)
			if(banner.IsLoaded)
				if(banner.IsOnScreen)
					if(PlayerPrefs.GetInt("hasAds",1)==1)
						banner.Hide();
	}

	public void DisplayBanner()
	{
		if(banner!=null)
			if(banner.IsLoaded)
				if(!banner.IsOnScreen)
					if(PlayerPrefs.GetInt("hasAds",1)==1)
						banner.Show();
	}

    #endregion
}
