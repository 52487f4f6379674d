/*
 * Survives scene loads, and on a purchase callback stores the purchase in PlayerPrefs, sends an
 * analytics event and clears the dialogue flags.
 */
using UnityEngine;

public class Purchased : MonoBehaviour {
	public virtual void Start () {
		DontDestroyOnLoad(gameObject);
	}

	public virtual void Update () {
	
	}

	public virtual void OnPurchaseSuccess (){
		AppController.isPurchased=1;
		PlayerPrefs.SetInt("Purchased", AppController.isPurchased);
		PlayerPrefs.Save();
		GoogleAnalytics.GAActivity.Call("generateGAEvent", "UX", "Purchased", "Done", null);
		AppController.isDialogue=false;
		AppController.showPurchaseDialogue=false;
	}
}
