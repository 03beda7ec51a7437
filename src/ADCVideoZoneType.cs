using UnityEngine;

/// <summary>
/// VideoZone type.
/// </summary>
public enum ADCVideoZoneType
{
		/// <summary>
		/// None. Useless value that is a placeholder. Use this property if
		/// you are not using the VideoZone to display an advertisement.
		/// </summary>
		None,
		/// <summary>
		/// Interstitial. Default prototype for showing video ads.
		/// </summary>
		Interstitial,
		/// <summary>
		/// V4VC. Video for virtual currency ads.
		/// </summary>
		V4VC
}
