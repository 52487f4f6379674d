using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine(NextLevel());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Waits five seconds, then loads scene index 1 from the build settings.
	/// </summary>
	IEnumerator NextLevel()
	{
		yield return new WaitForSeconds(5);
		Application.LoadLevel(1);
	}
	
}
