/*
 * Provides a coroutine that waits half a second, then fetches both door Animators and fires their
 * Start triggers together.
 */
using UnityEngine;
using System.Collections;

public class Animatons : MonoBehaviour {

	public GameObject doorLeft;
	public GameObject doorRight;
	private Animator doorLeftAnimator;
	private Animator doorRightAnimator;

	
	IEnumerator PlayDoorAnim()
	{
		yield return new WaitForSeconds(0.5f);
		doorLeftAnimator=(Animator)doorLeft.GetComponent(typeof(Animator));
		doorRightAnimator=(Animator)doorRight.GetComponent(typeof(Animator));
		doorLeftAnimator.SetTrigger("Start");
		doorRightAnimator.SetTrigger("Start");		
	}
}
