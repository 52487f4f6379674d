/*
 * Fixes the main camera aspect at 0.5625 (9:16 portrait) on wake.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class bgMultiRes : MonoBehaviour
{

	public virtual void Awake() 
	{
		Camera.main.aspect = 0.5625f;
	}

	public virtual void Update() 
	{
	}

	public virtual void Main() 
	{
	}

	private float currentScale;
}
