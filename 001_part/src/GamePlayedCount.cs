/*
 * Loads the purchase flag and play count from PlayerPrefs into AppController, then sends an
 * analytics event carrying the play count.
 */
using UnityEngine;

public class GamePlayedCount : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// If either key is missing, both are rewritten: Purchased becomes 0 and Played becomes 1.
		if(!PlayerPrefs.HasKey("Purchased") || !PlayerPrefs.HasKey("Played"))
		{
			PlayerPrefs.SetInt("Purchased", 0);
			PlayerPrefs.SetInt("Played", 1);
			AppController.isPurchased = PlayerPrefs.GetInt("Purchased");
			AppController.isPlayed = PlayerPrefs.GetInt("Played");
		}
		else if(PlayerPrefs.HasKey("Purchased") && PlayerPrefs.HasKey("Played"))
		{
			AppController.isPurchased = PlayerPrefs.GetInt("Purchased");
			AppController.isPlayed = PlayerPrefs.GetInt("Played");
		}
		// The count is sent as a string, for example "3".
		GoogleAnalytics.GAActivity.Call ("generateGAEvent", "UX", "GamePlayed" , ""+AppController.isPlayed, null);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
