/*
 * Public handlers that fire triggers on the bowl, liquid, fridge cap and chilling logo Animators,
 * and play or stop this object's AudioSource. Start must cache the Animators before any handler
 * runs. LogoAnim ends the sequence by loading scene build index 7 five seconds later.
 */
using System.Collections;
using System.Collections.Generic; 
using UnityEngine;
 
public class CallsFromAnimatons : MonoBehaviour
{
 
	public GameObject Bowl;
	Animator BowlAnimator;

	public GameObject Liquid;
	Animator LiquidAnimator;

	public GameObject FridgeCap;
	Animator FridgeCapAnimator;

	public GameObject ChillingLogo;
	Animator ChillingLogoAnimator;

	public AudioClip impact;

	// Use this for initialization
	public void Start () {
		BowlAnimator =(Animator) Bowl.GetComponent (typeof(Animator));
		LiquidAnimator =(Animator) Liquid.GetComponent (typeof(Animator));
		FridgeCapAnimator =(Animator) FridgeCap.GetComponent (typeof(Animator));
		ChillingLogoAnimator =(Animator) ChillingLogo.GetComponent (typeof(Animator));
	} 
	
	public void BowlAnim()
	{
		// Both triggers are set together, and each stays set until a transition consumes it.
		BowlAnimator.SetTrigger ("Start"); 
		BowlAnimator.SetTrigger ("Next"); 
	}

	public void LiquidAnim()
	{
		LiquidAnimator.SetTrigger ("Start"); 
	}

	public void BowlMovesBackAnim()
	{
		BowlAnimator.SetTrigger ("End");
	}

	public void FridgeCapBackAnim()
	{
		FridgeCapAnimator.SetTrigger ("End");
	}

	public void LogoAnim()
	{
		ChillingLogoAnimator.SetTrigger ("Start");
		// The "End" trigger is also set at once.
		ChillingLogoAnimator.SetTrigger ("End");
		StartCoroutine(Wait());
	}

	public IEnumerator Wait()
	{
		yield return new WaitForSeconds (5);
		// Loads scene build index 7.
		Application.LoadLevel (7);
	}

	public void MachineChillingSound()
	{
		// Plays the same impact clip as BowlPouringSound.
		audio.PlayOneShot (impact);
	}

	public void BowlPouringSound()
	{
		audio.PlayOneShot (impact);
	}

	public void StopSound()
	{
		audio.Stop ();
	}
}
