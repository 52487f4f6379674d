/*
 * Handles taps on one flavor button and records the chosen flavor for the next scene. Each
 * instance's ButtonNo picks its behavior. Button 0 plays the FlavorBtn animation and reveals the
 * Flavors group two seconds later. Buttons 1 and 2 are always free, while 3 to 9 stay locked until
 * the play count reaches NoOfPlaysToUnlock or a purchase is recorded. A free or unlocked choice
 * stores ButtonNo in AppController.FlavorNo and loads build scene 3, and a locked one calls
 * Failed, which sets the values that ask for the purchase dialog.
 */
using UnityEngine;
using System.Collections;

public class FlavorSelection : MonoBehaviour {
    /// <summary>
    /// Selects the branch in Update; values outside 0 to 9 still play the tap sound but change
    /// nothing else.
    /// </summary>
    public int ButtonNo;
    /// <summary>
    /// Lets each touch fire at most one press: it is cleared on the Began frame and set again on
    /// Ended or Canceled.
    /// </summary>
    bool Detected = true;
    public GameObject FlavorBtn;
    Animator FlavorBtnAnimator;
    public GameObject Flavors;
    public GameObject Lock;
    /// <summary>
    /// Minimum AppController.isPlayed for buttons 3 to 9; isPlayed at or above it unlocks, as does
    /// isPurchased equal to 1.
    /// </summary>
    public int NoOfPlaysToUnlock;
    
    void Awake()
    {
        // The two comparisons together mean isPlayed >= NoOfPlaysToUnlock; for example, with 3
        // plays required, isPlayed 3 or 4 hides Lock, while 2 leaves it shown unless purchased.
        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
            Lock.SetActive(false);
    }

    void Update()
    {
        // Rechecked every frame so a purchase made while this scene is open hides the lock at
        // once; the play-count test runs only in Awake.
        if (AppController.isPurchased == 1)
            Lock.SetActive(false);
        // Taps are ignored while AppController.isDialogue is true.
        if (!AppController.isDialogue)
        {

            // Only single-finger input counts; with two or more fingers down nothing here runs,
            // including the Detected reset.
            if (Input.touchCount == 1)
            {

                Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                if (Input.GetTouch(0).phase == TouchPhase.Began && Detected)
                {
                    // Acts only when the collider Physics2D finds at the touched world point is
                    // this object's own collider2D.
                    if (collider2D == Physics2D.OverlapPoint(touchPos))
                    {
						if(AppController.SoundChk) SoundPoolInit.activity.Call<int>("playSound",new object[]{0,false});
                        if (ButtonNo == 0)
                        {
                            FlavorBtnAnimator = (Animator)FlavorBtn.GetComponent(typeof(Animator));
                            FlavorBtnAnimator.SetTrigger("Start");
                            StartCoroutine(FlavorActive());
                        }
                        if (ButtonNo == 1)
                        {
                            // TouchObjects builds its sprite paths from FlavorNo, so ButtonNo 2
                            // here makes it load "Flavors/FlavorBundle2" and the matching mixture
                            // sprites.
                            AppController.FlavorNo = ButtonNo;
                            StartCoroutine(wait());
                            Application.LoadLevel(3);
                        }
                        if (ButtonNo == 2)
                        {
                            AppController.FlavorNo = ButtonNo;
                            StartCoroutine(wait());
                            Application.LoadLevel(3);
                        }
                        if (ButtonNo == 3)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.FlavorNo = ButtonNo;
                                StartCoroutine(wait());
                                Application.LoadLevel(3);
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 4)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.FlavorNo = ButtonNo;
                                StartCoroutine(wait());
                                Application.LoadLevel(3);
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 5)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.FlavorNo = ButtonNo;
                                StartCoroutine(wait());
                                Application.LoadLevel(3);
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 6)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.FlavorNo = ButtonNo;
                                StartCoroutine(wait());
                                Application.LoadLevel(3);
                            }
                            else
                                Failed();
                        }
                        if (ButtonNo == 7)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.FlavorNo = ButtonNo;
                                StartCoroutine(wait());
                                Application.LoadLevel(3);
                            }
                            else
                                Failed();

                        }
                        if (ButtonNo == 8)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.FlavorNo = ButtonNo;
                                StartCoroutine(wait());
                                Application.LoadLevel(3);
                            }
                            else
                                Failed();

                        }
                        if (ButtonNo == 9)
                        {
                            if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased==1)
                            {
                                AppController.FlavorNo = ButtonNo;
                                StartCoroutine(wait());
                                Application.LoadLevel(3);
                            }
                            else
                                Failed();

                        }

                    }
                    // Cleared even when the touch missed this button, so this instance ignores the
                    // rest of that touch.
                    Detected = false;
                }
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                    if (!Detected) Detected = true;
            }
        }
    }

    IEnumerator FlavorActive()
    {
        yield return new WaitForSeconds(2);
        Flavors.SetActive(true);
    }

    IEnumerator wait()
    {
        yield return new WaitForSeconds(1);
    }

    void Failed()
    {
        // Plays still needed: with NoOfPlaysToUnlock 5 and isPlayed 2, toPlay becomes 3.
        AppController.toPlay = NoOfPlaysToUnlock - AppController.isPlayed;
        AppController.showPurchaseDialogue = true;
    }
}
