// Stand-in for Chartboost's Android plugin: an interstitial location stays cached until it is
// shown once; the start and what is shown are recorded and written as lines.
using System.Collections.Generic;
using UnityEngine;

public static class ChartBoostAndroid
{
	internal static readonly HashSet<string> cached = new HashSet<string>();

	public static void init(string appId, string appSignature)
	{
		Engine.Record("chartboost init " + appId);
	}

	public static void onStart()
	{
		Engine.Record("chartboost onStart");
	}

	public static void cacheInterstitial(string location)
	{
		cached.Add(location);
	}

	public static bool hasCachedInterstitial(string location)
	{
		return cached.Contains(location);
	}

	public static void showInterstitial(string location)
	{
		cached.Remove(location);
		Engine.Record("chartboost show " + location);
	}
}
