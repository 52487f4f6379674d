/*
 * Start caches the animators and loads the flavor sprites named from AppController.FlavorNo; for
 * example, FlavorNo 3 gives "Flavors/FlavorMixture3". Update turns a tap into an animation trigger
 * on the matching kitchen object, and the wait coroutine finishes the timed follow-up for buttons
 * 0, 1 and 5. KitchenStep is set to 0 by button 0 and raised only by AppCon, so after step 0 each
 * button waits for an AppCon call before the next one responds. The pouring, bowl and sound
 * methods are parameterless helpers that drive the remaining animations, scene 4 and the shared
 * AudioSource.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Drives the kitchen steps in order: AppController.KitchenStep is the current step, and buttons 1
/// to 5 act only when KitchenStep equals their ButtonNo.
/// </summary>
public class TouchObjects : MonoBehaviour {
	

	public int ButtonNo;
	public bool Detected =true;



	public GameObject KitchenBtn;
	public GameObject DoorRight;
	public GameObject DoorLeft;
	Animator KitchenBtnAnimator;
	Animator DoorRightAnimator;
	Animator DoorLeftAnimator;
	
	public GameObject FlavorBundle;
	public GameObject FlavorMixture;
	SpriteRenderer FlavorBundleSprite;
	SpriteRenderer FlavorMixtureSprite;

	public GameObject MilkLiquid;
	public GameObject MilkJug;	
	public GameObject SugarJug;	
	public GameObject IceCreamJug;	
	public GameObject FlavorBowl;	
	public GameObject MixtureMachine;
	public GameObject Bowl;
	Animator MilkJugAnimator;
	Animator SugarJugAnimator;
	Animator IceCreamJugAnimator;
	Animator FlavorBowlAnimator;
	Animator MixtureMachineAnimator;
	Animator BowlAnimator;

	public GameObject IceCream;
	Animator IceCreamAnimator;

	public GameObject FlavorBundleOne;
	Animator FlavorBundleOneAnimator;
	SpriteRenderer FlavorBundleOneSprite;

	// Use this for initialization
	void Start () {

		// The Bowl and IceCream animators are not fetched here; BowlAnim and IceCreamPouring look
		// them up when they run.
		KitchenBtnAnimator = (Animator)KitchenBtn.GetComponent(typeof(Animator));
		DoorRightAnimator = (Animator)DoorRight.GetComponent(typeof(Animator));
		DoorLeftAnimator = (Animator)DoorLeft.GetComponent(typeof(Animator));
		MilkJugAnimator = (Animator)MilkJug.GetComponent(typeof(Animator));
		SugarJugAnimator = (Animator)SugarJug.GetComponent(typeof(Animator));
		IceCreamJugAnimator = (Animator)IceCreamJug.GetComponent(typeof(Animator));
		FlavorBowlAnimator = (Animator)FlavorBowl.GetComponent(typeof(Animator));
		MixtureMachineAnimator = (Animator)MixtureMachine.GetComponent(typeof(Animator));

		FlavorBundleSprite = (SpriteRenderer) FlavorBundle.GetComponent(typeof(SpriteRenderer));
		FlavorBundleSprite.sprite=(Sprite) Resources.Load("Flavors/" + "FlavorBundle" + AppController.FlavorNo,typeof(Sprite));
		FlavorMixtureSprite = (SpriteRenderer)FlavorMixture.GetComponent(typeof(SpriteRenderer));
		FlavorMixtureSprite.sprite=(Sprite) Resources.Load("Flavors/" + "FlavorMixture" + AppController.FlavorNo,typeof(Sprite));
	
	
		FlavorBundleOneSprite = (SpriteRenderer) FlavorBundleOne.GetComponent(typeof(SpriteRenderer));
		FlavorBundleOneSprite.sprite=(Sprite) Resources.Load("Flavors/" + "FlavorBundleOne" + AppController.FlavorNo,typeof(Sprite));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 1) {
			
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			if(Input.GetTouch(0).phase == TouchPhase.Began && Detected){
				// A tap on the right button at the wrong step still plays the tap sound but
				// triggers nothing.
				if (collider2D == Physics2D.OverlapPoint(touchPos))
				{
					if(AppController.SoundChk) SoundPoolInit.activity.Call<int>("playSound",new object[]{0,false});
					if(ButtonNo==0){
						// Button 0 restarts the sequence from step 0 and opens the doors; wait
						// then hides KitchenBtn after 2 seconds.
						AppController.KitchenStep=0;
						KitchenBtnAnimator.SetTrigger("Start");
						DoorRightAnimator.SetTrigger("Start");
						DoorLeftAnimator.SetTrigger("Start");
						StartCoroutine(wait());

					}
					if(ButtonNo==1 && AppController.KitchenStep==1){

						MilkJugAnimator.SetTrigger("Start");
						StartCoroutine(wait());
					}
					if(ButtonNo==2 && AppController.KitchenStep==2){
						SugarJugAnimator.SetTrigger("Start");
					
					}
					if(ButtonNo==3 && AppController.KitchenStep==3){
						
						IceCreamJugAnimator.SetTrigger("Start");
					}
					if(ButtonNo==4 && AppController.KitchenStep==4){
						
						FlavorBowlAnimator.SetTrigger("Start");
					}
					if(ButtonNo==5 && AppController.KitchenStep==5){
						
						MixtureMachineAnimator.SetTrigger("Start");
						// Reloads the same path Start used, so a FlavorNo change since Start is
						// picked up here.
						FlavorMixtureSprite.sprite=(Sprite) Resources.Load("Flavors/" + "FlavorMixture" + AppController.FlavorNo,typeof(Sprite));
					StartCoroutine(wait());
					}
				}
				Detected = false;
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) 
				if (!Detected) Detected = true;
		}
	}

	IEnumerator IceCreamPouring()
	{
		IceCream.SetActive(true);
		
		IceCreamAnimator = (Animator)IceCream.GetComponent(typeof(Animator));

		IceCreamAnimator.SetTrigger("Start");
		yield return new WaitForSeconds(3);
		IceCream.SetActive(false);
		// Next and then End are set in the same frame once the 3-second pour ends, after IceCream
		// is hidden.
		IceCreamJugAnimator.SetTrigger("Next");
		IceCreamJugAnimator.SetTrigger("End");
	}

	IEnumerator FlavorPouring()
	{
		
		FlavorBundleOne.SetActive(true);
		FlavorBundleOneAnimator = (Animator)FlavorBundleOne.GetComponent(typeof(Animator));
		FlavorBundleOneAnimator.SetTrigger("Start");
		yield return new WaitForSeconds(3);		
		FlavorBundleOne.SetActive(false);
		FlavorBowlAnimator.SetTrigger("Next");
		FlavorBowlAnimator.SetTrigger("End");
	}
	
	
	/// <summary>
	/// Branches on this instance's ButtonNo: 0 hides KitchenBtn after 2 s, and 1 shows MilkLiquid
	/// after 3 s. Button 5 shows FlavorMixture after 3 s and ends the machine 4 s later, 7 s in
	/// all, while other buttons end at once.
	/// </summary>
	IEnumerator wait()
	{
		if(ButtonNo==0)
		{
			yield return new WaitForSeconds(2);
			KitchenBtn.SetActive(false);
		}
		if(ButtonNo==1)
		{
			yield return new WaitForSeconds(3);
			MilkLiquid.SetActive(true);
		}
		if(ButtonNo==5)
		{
			yield return new WaitForSeconds(3);
			FlavorMixture.SetActive(true);
			yield return new WaitForSeconds(4);
			MixtureMachineAnimator.SetTrigger("End");
		}
	}

	IEnumerator BowlAnim()
	{
		yield return new WaitForSeconds(0.5f);
		BowlAnimator = (Animator)Bowl.GetComponent(typeof(Animator));
		BowlAnimator.SetTrigger("Start");
		// Start and End are set together, and the scene load follows 2 seconds after the call in
		// total.
		BowlAnimator.SetTrigger("End");
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel(4);
	}

	void AppCon()
	{
		// The step counter is shared through AppController, so every TouchObjects instance sees
		// the new step on its next tap.
		AppController.KitchenStep++;
	}

	public AudioClip impact;
	void BlenderSound () {
		// PlayOneShot leaves audio.clip unchanged, whereas IceCreamPowderSound and
		// fruitDroppingSound assign impact as the clip and restart it.
		audio.PlayOneShot(impact);
	}

	void SoundStop()
	{
		audio.Stop();
	}
	void MilkPouringSound () {
		audio.PlayOneShot(impact);
	}

	void SugarSound () {
		audio.PlayOneShot(impact);
	}

	

	void IceCreamPowderSound () {
		audio.clip = impact;
		audio.Play();
		
	}

	void fruitDroppingSound () {
		audio.clip = impact;
		audio.Play();
		
	}
}
