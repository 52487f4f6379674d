/*
 * On wake, finds the object named GamePlayM; if it exists, clears SoundInit.AudioBegin and
 * destroys that object.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Audio : MonoBehaviour
{
    public Audio()
    {
    }

    public virtual void Awake()
    {
        GameObject music = GameObject.Find("GamePlayM");
        if (music)
        {
            SoundInit.AudioBegin = false;
            Destroy(music);
        }
    }

    public virtual void Main()
    {
    }
}
