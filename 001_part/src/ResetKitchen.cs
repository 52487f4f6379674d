/*
 * Puts AppController.KitchenStep back to 0 whenever this object awakes.
 */
using UnityEngine;

public class ResetKitchen : MonoBehaviour {
    void Awake()
    {
        AppController.KitchenStep = 0;
    }

	void Update () {
	}
}
