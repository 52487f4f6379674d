/*
 * Runs the three end-of-game buttons, chosen by ButtonNo. Done (1) shows an ad, sets isDone and
 * swaps the decoration controls for the Eat and main-menu buttons. Eat (2) sets isEating, which
 * starts bite handling in an.Update, and logs an analytics event. Main menu (3) counts the play
 * and loads level 1. A Detected latch limits each touch to one action.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Application = UnityEngine.Application;
using PlayerPrefs = UnityEngine.PlayerPrefs;

[Serializable]
public class FinalEating : MonoBehaviour
{
    public GameObject AdMobInt;
    public int ButtonNo;
    public bool Detected;
    public GameObject BtnDone;
    public GameObject DecorationBar;
    public GameObject ArrowsBtn;
    public GameObject DecorationSelectionBtn;
    public GameObject DecorationSelectionBtn2;
    public GameObject EatBtn;
    public GameObject MainMenuBtn;

    public FinalEating()
    {
        Detected = true;
    }

    public virtual void Update()
    {
        if (Input.touchCount == 1)
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 touchPos = new Vector2(wp.x, wp.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && Detected)
            {
                if (this.collider2D == Physics2D.OverlapPoint(touchPos))
                {
                    if (AppController.SoundChk)
                        SoundPoolInit.activity.Call<int>("playSound", new object[]
                        {
                            0,
                            false
                        });
                    if (ButtonNo == 1)
                    {
                        // Shows the cached GameLoopEnd interstitial if there is one, or else asks
                        // the AdMobInt object to show its own ad.
                        if (ChartBoostAndroid.hasCachedInterstitial("GameLoopEnd"))
                            ChartBoostAndroid.showInterstitial("GameLoopEnd");
                        else
                            AdMobInt.SendMessage("CallAdMobInt");
                        // Setting isDone stops ItemDrag, so decorations can no longer be moved
                        // once Done is pressed.
                        AppController.isDone = true;
                        BtnDone.SetActive(false);
                        DecorationBar.SetActive(false);
                        ArrowsBtn.SetActive(false);
                        DecorationSelectionBtn.SetActive(false);
                        DecorationSelectionBtn2.SetActive(false);
                        EatBtn.SetActive(true);
                        MainMenuBtn.SetActive(true);
                    }

                    if (ButtonNo == 2)
                    {
                        AppController.isEating = true;
                        GoogleAnalytics.GAActivity.Call("generateGAEvent", new object[]
                        {
                            "UX",
                            "touch",
                            "Eat",
                            null
                        });
                        // Hidden right after the first tap, so isEating is set once per game.
                        EatBtn.SetActive(false);
                    }

                    if (ButtonNo == 3)
                    {
                        // Sets the flag that ChartBoostCall.Awake reads to show the MainMenu ad.
                        AppController.chartBoostMainMenu = true;
                        // The new count is saved under "Played" and is what
                        // DecorationTypeSelectionBtn_4 compares with NoOfPlaysToUnlock; each
                        // main-menu tap adds one.
                        AppController.isPlayed++;
                        PlayerPrefs.SetInt("Played", AppController.isPlayed);
                        Application.LoadLevel(1);
                    }
                }

                Detected = false;
            }

            // The latch is re-armed when the touch ends or is cancelled, so a held finger cannot
            // fire a second button.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (!Detected)
                    Detected = true;
            }
            else
            {
                if (Input.GetTouch(0).phase == TouchPhase.Canceled)
                    if (!Detected)
                        Detected = true;
            }
        }
    }

    public virtual void Main()
    {
    }
}
