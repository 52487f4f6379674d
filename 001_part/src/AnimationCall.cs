/*
 * Caches the Spoon's Animator in Start, so FridgeCapAnimEndCall must run after Start.
 */
using UnityEngine;

public class AnimationCall : MonoBehaviour {


	public GameObject Spoon;
	Animator SpoonAnimator;

	// Use this for initialization
	public void Start () {
		SpoonAnimator =(Animator) Spoon.GetComponent (typeof(Animator));
	}

	public void FridgeCapAnimEndCall()
	{
		// Fires the Spoon's "Start" trigger.
		SpoonAnimator.SetTrigger ("Start"); 
	}
}
