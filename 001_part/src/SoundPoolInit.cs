/*
 * On Start, reads UnityPlayer's current Android activity and keeps it in the static activity field
 * for later Java calls.
 */
using UnityEngine;

public class SoundPoolInit : MonoBehaviour
{


	public static AndroidJavaObject activity;

	// Use this for initialization
	public virtual void Start ()
	{
		AndroidJavaClass SoundPoolClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		activity = SoundPoolClass.GetStatic<AndroidJavaObject> ("currentActivity");
	}

}
