// Stand-in for the EasyMobile ad plug-in, which is not rebuilt here: there is no ad network, so the ad is only logged.
using UnityEngine;

namespace EasyMobile
{
	public static class AdManager
	{
		public static void ShowInterstitialAd() => Debug.Log("Interstitial ad shows");
	}
}
