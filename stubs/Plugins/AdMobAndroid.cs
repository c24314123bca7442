// Stand-in for the AdMob Android plug-in (AdMobAndroid, AdMobAndroidManager, AdMobAndroidAd,
// AdMobAdPlacement). No ads are fetched: banners are logged; a requested interstitial is ready at
// once (raising interstitialReceivedAdEvent), and showing it logs it and raises
// interstitialDismissingScreenEvent as if the player closed it.
using System;
using UnityEngine;

public enum AdMobAndroidAd
{
	phone_320x50
}

public enum AdMobAdPlacement
{
	BottomCenter
}

public static class AdMobAndroidManager
{
	public static event Action interstitialReceivedAdEvent;
	public static event Action interstitialDismissingScreenEvent;

	internal static void RaiseInterstitialReceived()
	{
		if (interstitialReceivedAdEvent != null)
		{
			interstitialReceivedAdEvent();
		}
	}

	internal static void RaiseInterstitialDismissing()
	{
		if (interstitialDismissingScreenEvent != null)
		{
			interstitialDismissingScreenEvent();
		}
	}
}

public static class AdMobAndroid
{
	private static bool interstitialReady = false;

	public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log("ad: banner " + type + " at " + placement);
	}

	public static void destroyBanner()
	{
		Debug.Log("ad: banner removed");
	}

	public static void requestInterstital(string adUnitId)
	{
		if (interstitialReady)
		{
			return;
		}
		interstitialReady = true;
		AdMobAndroidManager.RaiseInterstitialReceived();
	}

	public static bool isInterstitalReady()
	{
		return interstitialReady;
	}

	public static void displayInterstital()
	{
		if (!interstitialReady)
		{
			return;
		}
		interstitialReady = false;
		Debug.Log("ad: interstitial shown");
		AdMobAndroidManager.RaiseInterstitialDismissing();
	}
}
