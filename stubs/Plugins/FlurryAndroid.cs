// Stand-in for the Flurry Android analytics plug-in: sessions and events are logged, not sent.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class FlurryAndroid
{
	public static void onStartSession(string apiKey, bool initializeInAppPurchases, bool enableTestAds)
	{
		Debug.Log("analytics: session started");
	}

	public static void logEvent(string eventName, bool isTimed)
	{
		Debug.Log("analytics: " + eventName);
	}

	public static void logEvent(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		Debug.Log("analytics: " + eventName + " {" + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value).ToArray()) + "}");
	}
}
