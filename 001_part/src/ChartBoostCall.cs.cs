/*
 * On wake, if AppController.chartBoostMainMenu is set, shows the cached MainMenu interstitial or
 * else asks AdMobInt to show its ad. It then clears the flag, so this happens once per setting.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ChartBoostCall : MonoBehaviour
{
    public GameObject AdMobInt;

    public ChartBoostCall()
    {
    }

    public virtual void Awake()
    {
        if (AppController.chartBoostMainMenu)
        {
            if (ChartBoostAndroid.hasCachedInterstitial("MainMenu"))
                ChartBoostAndroid.showInterstitial("MainMenu");
            else
                AdMobInt.SendMessage("CallAdMobInt");
            AppController.chartBoostMainMenu = false;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
