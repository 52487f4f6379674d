/*
 * Handles taps on cup and cone choice buttons. ButtonNo -1 and 0 are category buttons: they play
 * the Cups or Waffels animation and store 1 or 2 in AppController.CupWaffel, and 0 is gated by the
 * unlock rule. ButtonNo 1 to 15 store themselves in AppController.CupWaffelNo and load build scene
 * 5 after half a second. Buttons 1 to 3 do so at once, while 4 to 15 do so only when isPlayed
 * reaches NoOfPlaysToUnlock or isPurchased is 1. A locked choice calls Failed, which fills
 * AppController.toPlay and raises showPurchaseDialogue instead of loading.
 */
using UnityEngine;
using System.Collections;

public class Select : MonoBehaviour {
	/// <summary>
	/// Picks the branch in Update; -1 and 0 never load a scene, and numbers outside -1 to 15 only
	/// play the tap sound.
	/// </summary>
	public int ButtonNo;
	/// <summary>
	/// True while this instance may accept a new press; it is reset when the finger lifts or the
	/// touch is canceled.
	/// </summary>
	bool Detected =true;
	

	public GameObject Cups;
	Animator CupsAnimator;
	public GameObject Waffels;
	Animator WaffelsAnimator;
    public GameObject Lock;
    /// <summary>
    /// Per-button threshold; the unlock test is isPlayed &gt;= NoOfPlaysToUnlock or isPurchased ==
    /// 1, written as an equal-or-greater pair.
    /// </summary>
    public int NoOfPlaysToUnlock;

	// Use this for initialization
	void Start () {
		// Both animators are fetched on every instance, so Cups and Waffels must be assigned even
		// on buttons that never use them, or Start fails with an exception.
		CupsAnimator = (Animator)Cups.GetComponent(typeof(Animator));
		WaffelsAnimator = (Animator)Waffels.GetComponent(typeof(Animator));
	
        // Worked example: NoOfPlaysToUnlock 2 with isPlayed 2 hides Lock, while isPlayed 1 keeps
        // it unless isPurchased is 1.
        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
            Lock.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
        // Only the purchase flag is rechecked every frame, so a purchase made in this scene hides
        // the lock without a reload.
        if (AppController.isPurchased == 1)
            Lock.SetActive(false);
		// No tap is handled while AppController.isDialogue is true.
		if (!AppController.isDialogue) {
            
            // Exactly one touch is required; a second finger suspends both press handling and the
            // Detected reset.
            if (Input.touchCount == 1)
            {
				
                // Converts the screen position to world space and keeps x and y for the 2D overlap
                // test.
                Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                if (Input.GetTouch (0).phase == TouchPhase.Began && Detected)
                {
                    // Only the collider reported at that point counts, so where colliders overlap,
                    // only the one Physics2D returns reacts.
                    if (collider2D == Physics2D.OverlapPoint(touchPos))
                    {
						// When AppController.SoundChk is on, the tap sound is requested through
						// the native playSound call before any branch runs, including locked ones.
						if(AppController.SoundChk) SoundPoolInit.activity.Call<int>("playSound",new object[]{0,false});
                        if(ButtonNo==-1)
                        {
                            // The cup category needs no unlock; it only animates and records
                            // CupWaffel 1.
                            CupsAnimator.SetTrigger ("Start");   
                            AppController.CupWaffel = 1;
                        }
                        if(ButtonNo==0)
                        {   
                            // An unlocked cone category records CupWaffel 2; while it is locked,
                            // Failed runs and the animation does not play.
                            if(AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                WaffelsAnimator.SetTrigger ("Start"); 
                                AppController.CupWaffel = 2;
                            }
                            else
                                Failed();
                        }
                        // CupWaffelNo stores ButtonNo itself, so every cup and cone button needs
                        // its own number; choices 1 to 3 are free.
                        if (ButtonNo==1){
                            AppController.CupWaffelNo = ButtonNo;
                            // The load is deferred by the coroutine, so the rest of Update still
                            // runs this frame and clears Detected.
                            StartCoroutine(LoadNextLevel());
                        }
                        if (ButtonNo==2)
                        {
                            AppController.CupWaffelNo = ButtonNo;
                            StartCoroutine(LoadNextLevel());

                        }
                        if (ButtonNo==3)
                        
                        {
                            AppController.CupWaffelNo = ButtonNo;
                            StartCoroutine(LoadNextLevel());
                        }
                        // Buttons 4 to 15 repeat one pattern: when unlocked they store ButtonNo
                        // and load, and when locked they call Failed and stay.
                        if (ButtonNo==4)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if(ButtonNo==5)
                        {
                            if(AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if(ButtonNo==6)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 7)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if(ButtonNo==8)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if(ButtonNo==9)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 10)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 11)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 12)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 13)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 14)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 15)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.CupWaffelNo = ButtonNo;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                    }

                    // Cleared whether or not this button was hit, so this instance handles at most
                    // the first Began of each touch.
                    Detected = false;
                }
                // Ending or canceling the single touch rearms Detected so the next tap can
                // register.
                if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) 
                    if (!Detected) Detected = true;
            }
        }
    }

    /// <summary>
    /// Loads build scene 5 after 0.5 seconds; CupWaffelNo is already set when the coroutine starts.
    /// </summary>
    IEnumerator LoadNextLevel()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(5);
    }

    void Failed()
    {
        // Plays still needed to unlock: NoOfPlaysToUnlock 6 and isPlayed 4 give toPlay 2.
        AppController.toPlay = NoOfPlaysToUnlock - AppController.isPlayed;
        // Only the shared flag is set here; this class touches no dialog object.
        AppController.showPurchaseDialogue = true;
    }
}
