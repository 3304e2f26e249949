// Stand-in for the ad services (AdMob, Unity Ads), which are not rebuilt here: it shows no ad, it
// prints one line an ad and counts the ads shown.
using System;

public class AdManager
{
	public static int adMobAds;
	public static int unityAds;

	public static void showAdMobAd()
	{
		adMobAds++;
		Console.WriteLine("AdMob ad shown");
	}

	public static void showUnityAd()
	{
		unityAds++;
		Console.WriteLine("Unity ad shown");
	}
}
