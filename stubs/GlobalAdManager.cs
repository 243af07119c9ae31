// Stand-in for the ad network: no ad is shown. A ready video counts as watched to its end.
using System;
using UnityEngine;

public class GlobalAdManager : MonoBehaviour
{
	public bool videoReady = true;

	public bool hasVideo()
	{
		return videoReady;
	}

	public void showVideoAds(Action onWatched, string placement)
	{
		Debug.Log("video ad: " + placement);
		if (videoReady)
		{
			onWatched();
		}
	}

	public void showInterstitial(int index, string placement)
	{
		Debug.Log("interstitial ad: " + placement);
	}
}
