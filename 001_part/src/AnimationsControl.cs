/*
 * Shows the flavor mixture sprite for the chosen flavor number, then starts the fridge cap
 * animation after one second.
 */
using UnityEngine;
using System.Collections;

public class AnimationsControl : MonoBehaviour {

	public GameObject FlavorMixture;
	SpriteRenderer FlavorMixtureSprite;
	public GameObject FridgeCap;
	Animator FridgeCapAnimator;

	// Use this for initialization
	public void Start () {
		FlavorMixtureSprite  =(SpriteRenderer) FlavorMixture.GetComponent(typeof(SpriteRenderer));
		// For example, FlavorNo 3 loads Resources "Flavors/FlavorMixture3". If no such asset
		// exists, Load returns null and the sprite is cleared.
		FlavorMixtureSprite.sprite = (Sprite) Resources.Load("Flavors/" + "FlavorMixture" + AppController.FlavorNo, typeof(Sprite));
		FridgeCapAnimator =(Animator) FridgeCap.GetComponent (typeof(Animator));
		// Runs Wait so the "Start" trigger fires one second after Start, not at once.
		StartCoroutine(Wait());
	}
	
	// Update is called once per frame
	public void Update () {
	}

	public IEnumerator Wait()
	{
		yield return new WaitForSeconds (1);
		FridgeCapAnimator.SetTrigger ("Start");
	}

}
