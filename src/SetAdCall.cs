using UnityEngine;

public class SetAdCall : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
	{
		// Each flag is cleared before its call, so one request shows one ad.
		if(LapTimer.isUAdShow)
		{
			LapTimer.isUAdShow = false;
			AdManager.showUnityAd();
		}
		if(LapTimer.isAdShow)
		{
			LapTimer.isAdShow = false;
			AdManager.showAdMobAd();
		}
	}
}
