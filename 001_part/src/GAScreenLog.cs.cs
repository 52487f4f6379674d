/*
 * On Start, sends a single screen-view event with screenName to the Google Analytics Java object.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GAScreenLog : MonoBehaviour
{
    public string screenName;

    public GAScreenLog()
    {
    }

    public virtual void Start()
    {
        GoogleAnalytics.GAActivity.Call("generateGAScreenView", new object[]
        {
            screenName
        });
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
