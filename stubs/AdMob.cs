// Stand-in for the AdMob plugin's component on the scene's AdMobInt object: asking it for an
// interstitial is recorded and written as a line.
using UnityEngine;

public class AdMob : MonoBehaviour
{
	void CallAdMobInt()
	{
		Engine.Record("admob interstitial");
	}
}
