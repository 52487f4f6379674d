/*
 * Handles taps on the scoop-or-swirl choice buttons, storing the pick in
 * AppController.SwirlOrScoop and loading build scene 6 half a second later. ButtonNo 1 is always
 * free. ButtonNo 2 needs isPlayed at or above NoOfPlaysToUnlock, or isPurchased equal to 1, and
 * otherwise calls Failed to ask for the purchase dialog. Touch handling and the Detected flag
 * follow the same one-press-per-touch pattern as the flavor buttons.
 */
using UnityEngine;
using System.Collections;

public class ScoopOrSwirl : MonoBehaviour {
	
	public int ButtonNo;
	bool Detected =true;
    public GameObject Lock;
    public int NoOfPlaysToUnlock;

	// Use this for initialization
	void Start () {

        // Start hides Lock once if the play count or a purchase already unlocks it; Update repeats
        // only the purchase test.
        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
            Lock.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
        if (AppController.isPurchased == 1)
            Lock.SetActive(false);
		if (!AppController.isDialogue) {
            if (Input.touchCount == 1)
            {
				
                Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                if (Input.GetTouch (0).phase == TouchPhase.Began && Detected)
                {
                    if (collider2D == Physics2D.OverlapPoint(touchPos))
                    {
						if(AppController.SoundChk) SoundPoolInit.activity.Call<int>("playSound",new object[]{0,false});
                        if(ButtonNo==1)
                        {
                            AppController.SwirlOrScoop = 1;
                            StartCoroutine(LoadNextLevel());
                        }
                        if (ButtonNo == 2)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            {
                                AppController.SwirlOrScoop = 2;
                                StartCoroutine(LoadNextLevel());
                            }
                            else
                                Failed();
                        }
                    }

                    Detected = false;
                }
                if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (0).phase == TouchPhase.Canceled) 
                    if (!Detected) Detected = true;
            }
        }
	}

    /// <summary>
    /// Waits 0.5 seconds of scaled time before switching to scene 6.
    /// </summary>
    IEnumerator LoadNextLevel()
    {
        yield return new WaitForSeconds(0.5f);
        Application.LoadLevel(6);
    }

    void Failed()
    {
        // For example, 4 plays required and 1 played gives toPlay 3.
        AppController.toPlay = NoOfPlaysToUnlock - AppController.isPlayed;
        AppController.showPurchaseDialogue = true;
    }
}
