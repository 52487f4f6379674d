/*
 * Initialises ChartBoost and calls onStart the first time an instance is enabled.
 * AppController.chartBoost then stays true, so later enables skip both calls.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ChartBoostInit : MonoBehaviour
{
    public ChartBoostInit()
    {
    }

    public virtual void OnEnable()
    {
        if (!AppController.chartBoost)
        {
            ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
            ChartBoostAndroid.onStart();
            AppController.chartBoost = true;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
