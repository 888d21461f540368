// Stand-in for the ad networks (AdMob, Heyzap, AppLovin, Unity Ads, StartApp) and the project's
// AdsManager that fronts them: no ad is shown here, each call only logs the ad asked for.
using UnityEngine;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowAdmobInterstitial()
	{
		Debug.Log("AdMob interstitial asked for");
	}

	public void ShowHeyzapInterstitial()
	{
		Debug.Log("Heyzap interstitial asked for");
	}

	public void ShowAppLovinInterstitial()
	{
		Debug.Log("AppLovin interstitial asked for");
	}

	public void ShowUnityAds()
	{
		Debug.Log("Unity Ads video asked for");
	}

	public void ShowStartAppSplash()
	{
		Debug.Log("StartApp splash asked for");
	}
}

namespace StartApp
{
	/// <summary>Stand-in for the StartApp SDK: one ad can be loaded, and the back key shows it.</summary>
	public static class StartAppWrapper
	{
		static bool loaded;

		public static void loadAd()
		{
			loaded = true;
		}

		/// <summary>Shows the loaded ad and returns true, or returns false when none is loaded.</summary>
		public static bool onBackPressed(string gameObjectName)
		{
			if (!loaded)
				return false;
			loaded = false;
			Debug.Log("StartApp ad shown on back (" + gameObjectName + ")");
			return true;
		}
	}
}
