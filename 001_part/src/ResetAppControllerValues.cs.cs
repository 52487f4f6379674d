/*
 * On Start, clears the dialogue, eating and done flags, so each scene begins with dragging and
 * touch input enabled.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ResetAppControllerValues : MonoBehaviour
{
    public ResetAppControllerValues()
    {
    }

    public virtual void Start()
    {
        AppController.isDialogue = false;
        AppController.isEating = false;
        AppController.isDone = false;
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
