using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{


	public static AndroidJavaClass GAClass;
	public static AndroidJavaObject GAActivity;

	// Use this for initialization
	public virtual void Start ()
	{
		// Caches the current Android activity so other scripts can call its Java methods.
		GAClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		GAActivity = GAClass.GetStatic<AndroidJavaObject> ("currentActivity");
	}

	// Update is called once per frame
	public virtual void Update ()
	{
	}

}
