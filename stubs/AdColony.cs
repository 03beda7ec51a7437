// Stand-in for the AdColony video-ad service, written from the calls that the scripts make: a video
// is available in each configured zone; showing one prints it, and on the next frame the result
// comes back as a success through OnV4VCResult.
using System.Collections.Generic;
using UnityEngine;

public static class AdColony
{
	public delegate void AdAvailabilityChangeHandler(bool available, string zoneId);
	public delegate void V4VCResultHandler(bool success, string currencyName, int currencyAwarded);

	public static AdAvailabilityChangeHandler OnAdAvailabilityChange;
	public static V4VCResultHandler OnV4VCResult;
	static readonly HashSet<string> zones = new HashSet<string>();

	internal static void Reset()
	{
		zones.Clear();
		OnAdAvailabilityChange = null;
		OnV4VCResult = null;
	}

	public static void Configure(string appVersion, string appId, params string[] zoneIds)
	{
		zones.UnionWith(zoneIds);
		Engine.Log("[adcolony] configured " + string.Join(", ", zoneIds));
	}

	public static bool IsVideoAvailable(string zoneId) { return zones.Contains(zoneId); }

	public static bool ShowV4VC(bool popup, string zoneId)
	{
		if (!IsVideoAvailable(zoneId)) return false;
		Engine.Log("[adcolony] video shown in " + zoneId);
		Engine.NextFrame(() =>
		{
			if (OnV4VCResult != null) OnV4VCResult(true, "coins", 1);
		});
		return true;
	}
}
