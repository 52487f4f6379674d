/*
 * Starts a single looping background music source that persists across scenes. The static
 * AudioBegin flag makes later copies, such as one in a reloaded scene, skip setup.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class SoundInit : MonoBehaviour
{

	static SoundInit() { }

	public virtual void Awake() 
	{
		// The flag stays set for the rest of the run.
		if (!SoundInit.AudioBegin) {
			DontDestroyOnLoad(gameObject);
			this.SoundSource = (AudioSource) gameObject.AddComponent(typeof(AudioSource));
			this.SoundSource.loop = true;
			this.SoundSource.clip = SoundClip;
			this.SoundSource.volume = 0.8f;
			this.SoundSource.Play();
			SoundInit.AudioBegin = true;
		}
	}

	public virtual void Start() 
	{
	}

	public virtual void Update() 
	{
	}

	public virtual void Main() 
	{
	}

	[NonSerialized]
	public static bool AudioBegin;

	public AudioClip SoundClip;

	private AudioSource SoundSource;
}
