/*
 * Handles the back key and global mute. On Escape, level 1 quits the application, a higher level
 * loads the level one index lower, and 0 or below does nothing. Every frame it also sets
 * AudioListener.pause to the opposite of AppController.SoundChk.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Application = UnityEngine.Application;
using AudioListener = UnityEngine.AudioListener;

[Serializable]
public class EscapeButton : MonoBehaviour
{
    public int CurrentLevel;

    public EscapeButton()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            if (CurrentLevel == 1)
                Application.Quit();
            else
            {
                if (CurrentLevel > 1)
                    Application.LoadLevel(CurrentLevel - 1);
            }

        if (AppController.SoundChk)
            AudioListener.pause = false;
        else
        {
            if (!AppController.SoundChk)
                AudioListener.pause = true;
        }
    }

    public virtual void Main()
    {
    }
}
