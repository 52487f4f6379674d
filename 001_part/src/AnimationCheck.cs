/*
 * Turns off the 2D colliders of the Cup and Waffel objects.
 */
using UnityEngine;

public class AnimationCheck : MonoBehaviour {
	public GameObject Cup;
	public GameObject Waffel;
	
	void deactivate()
	{
		Cup.collider2D.enabled=false;
		Waffel.collider2D.enabled=false;
	}
}
