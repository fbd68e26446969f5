// Stand-in for the Heyzap ads SDK (an ad service, not rebuilt here): it shows no ad and logs the call.
using UnityEngine;

public static class HZInterstitialAd
{
	public static void show(string placement)
	{
		Debug.Log("Heyzap interstitial '" + placement + "' asked for; no ad is shown by the stand-in");
	}
}
