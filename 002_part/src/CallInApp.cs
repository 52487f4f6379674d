using UnityEngine;

public class CallInApp : MonoBehaviour
{

	// Starts the purchase on the Java side, which sends OnPurchaseSuccess to the Purchased object
	// once the store confirms it.
	public static void CallInAppFun ()
	{
		AndroidJavaClass InAppClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		InAppClass.GetStatic<AndroidJavaObject> ("currentActivity").Call ("CallInApp");
	}

}
