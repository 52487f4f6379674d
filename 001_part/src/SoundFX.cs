/*
 * Plays the impact clip once on this object's AudioSource, or stops it.
 */
using UnityEngine;
 
public class SoundFX : MonoBehaviour
{
	
	public AudioClip impact;

	public void MachineChillingSound()
	{
		audio.PlayOneShot (impact);
	}

	public void StopSound()
	{
		audio.Stop ();
	}


}
