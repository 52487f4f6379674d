/*
 * Runs the filling step for the chosen container and topping. Start loads the flavor background,
 * scoop and swirl sprites by FlavorNo and the cup and cone sprites by CupWaffelNo, and caches the
 * animators. Update branches on SwirlOrScoop. In swirl mode it drives the Cup or Waffel animator,
 * picked by CupWaffel, and a tap fires that animator's Next trigger. In scoop mode it hides the
 * swirls, sets the FridgeCap Start trigger, lets a tap advance the spoon, and schedules the
 * container's entry. The coroutines sequence the scoop handover, the End animations and the load
 * of scene index 8.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Pouring : MonoBehaviour
{
	public bool Detected = true;

	public GameObject BlankBg;
	private SpriteRenderer BlankBgSprite;

	public GameObject SpoonScoop;
	private SpriteRenderer SpoonScoopSprite;

	public GameObject WaffelScoop;
	private SpriteRenderer WaffelScoopSprite;
	public GameObject WaffelSwirl;
	private SpriteRenderer WaffelSwirlSprite;

	public GameObject CupScoop;
	private SpriteRenderer CupScoopSprite;
	public GameObject CupSwirl;
	private SpriteRenderer CupSwirlSprite;

	public GameObject FridgeCap;
	private Animator FridgeCapAnimator;
	public GameObject Spoon;
	private Animator SpoonAnimator;
	public GameObject Waffel;
	private Animator WaffelAnimator;
	public GameObject Cup;
	private Animator CupAnimator;

	public GameObject CupObj;
	private SpriteRenderer CupObjSprite;
	public GameObject WaffelObj;
	private SpriteRenderer WaffelObjSprite;

	// Use this for initialization
	public virtual void  Start (){
		BlankBgSprite = (SpriteRenderer) BlankBg.GetComponent(typeof(SpriteRenderer));
		// The background takes the flavor's Color sprite, e.g. FlavorNo 4 loads "Flavors/Color4".
		// A missing asset leaves the renderer empty.
		BlankBgSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Color" + AppController.FlavorNo, typeof(Sprite));
		
		SpoonScoopSprite = (SpriteRenderer) SpoonScoop.GetComponent(typeof(SpriteRenderer));
		SpoonScoopSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Scoop" + AppController.FlavorNo, typeof(Sprite));

		WaffelScoopSprite = (SpriteRenderer) WaffelScoop.GetComponent(typeof(SpriteRenderer));
		WaffelScoopSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Scoop" + AppController.FlavorNo, typeof(Sprite));
		WaffelSwirlSprite = (SpriteRenderer) WaffelSwirl.GetComponent(typeof(SpriteRenderer));
		WaffelSwirlSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Swirl" + AppController.FlavorNo, typeof(Sprite));
		
		CupScoopSprite = (SpriteRenderer) CupScoop.GetComponent(typeof(SpriteRenderer));
		CupScoopSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Scoop" + AppController.FlavorNo, typeof(Sprite));
		CupSwirlSprite = (SpriteRenderer) CupSwirl.GetComponent(typeof(SpriteRenderer));
		CupSwirlSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Swirl" + AppController.FlavorNo, typeof(Sprite));
		
		CupObjSprite = (SpriteRenderer) CupObj.GetComponent(typeof(SpriteRenderer));
		// Cup and cone art share the CupWaffelNo number, e.g. 2 loads "WaffelCup/Cup2" and
		// "WaffelCup/Waffel2".
		CupObjSprite.sprite = (Sprite) Resources.Load("WaffelCup/" + "Cup" + AppController.CupWaffelNo, typeof(Sprite));
		WaffelObjSprite = (SpriteRenderer) WaffelObj.GetComponent(typeof(SpriteRenderer));
		WaffelObjSprite.sprite = (Sprite) Resources.Load("WaffelCup/" + "Waffel" + AppController.CupWaffelNo, typeof(Sprite));
		
		// Animators are cached once here and used without further lookups. Spoon, Waffel, Cup and
		// FridgeCap must each carry an Animator, or the later SetTrigger calls fail on null.
		SpoonAnimator = (Animator) Spoon.GetComponent(typeof(Animator));
		WaffelAnimator = (Animator) Waffel.GetComponent(typeof(Animator));
		CupAnimator = (Animator) Cup.GetComponent(typeof(Animator));
		
		FridgeCapAnimator = (Animator) FridgeCap.GetComponent(typeof(Animator));
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if (AppController.SwirlOrScoop==1)
		{
			if (AppController.CupWaffel==1)
			{
				// This trigger is set on every frame in swirl mode. An Animator trigger stays set
				// until a transition consumes it, so the entry transition can fire whenever the
				// state machine reaches it.
				CupAnimator.SetTrigger("Start_0");
				if (Input.touchCount == 1)
				{
					Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					Vector2 touchPos = new Vector2(wp.x, wp.y);
					if ((Input.GetTouch(0).phase == TouchPhase.Began) && Detected)
					{
						if (collider2D == (Physics2D.OverlapPoint(touchPos)))
						{
							if (AppController.SoundChk == true)
							SoundPoolInit.activity.Call<int>("playSound", 0, false);

							// Next fires only on the Began frame of a touch that lands on this
							// object's collider. A touch elsewhere still clears Detected until it
							// ends.
							CupAnimator.SetTrigger("Next");
						}
						
						Detected = false;
					}
					if ((Input.GetTouch(0).phase == TouchPhase.Canceled) ||
					(Input.GetTouch(0).phase == TouchPhase.Ended))
					{
						if (!Detected)
							Detected = true;
					}
				}//endif;			
			}
			else if (AppController.CupWaffel ==2 )
			{
				WaffelAnimator.SetTrigger("Start_0");
				if (Input.touchCount == 1)
				{
					Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					Vector2 touchPos = new Vector2(wp.x, wp.y);
					if ((Input.GetTouch(0).phase == TouchPhase.Began) && Detected)
					{
						if (collider2D == (Physics2D.OverlapPoint(touchPos)))
						{	
							if (AppController.SoundChk == true)
							SoundPoolInit.activity.Call<int>("playSound", 0, false);

							WaffelAnimator.SetTrigger("Next");
						}
						
						Detected = false;
					}
					if ((Input.GetTouch(0).phase == TouchPhase.Canceled) ||
					(Input.GetTouch(0).phase == TouchPhase.Ended))
					{
						if (!Detected)
							Detected = true;
					}
				}//endif;
			}
		}//endif;		
			
		if (AppController.SwirlOrScoop==2)
		{	
			// The objects are both deactivated and have their renderers disabled. If something
			// later activates a swirl object again, it still draws nothing until its renderer is
			// re-enabled.
			WaffelSwirl.SetActive(false);
			CupSwirl.SetActive(false);

			WaffelSwirl.renderer.enabled = false;
			CupSwirl.renderer.enabled = false;
			FridgeCapAnimator.SetTrigger("Start");
			if (Input.touchCount == 1)
			{
				Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
				Vector2 touchPos = new Vector2(wp.x, wp.y);
				if ((Input.GetTouch(0).phase == TouchPhase.Began) && Detected)
				{
					if (collider2D == (Physics2D.OverlapPoint(touchPos)))
					{
						if (AppController.SoundChk == true)
						SoundPoolInit.activity.Call<int>("playSound", 0, false);
						
						// In scoop mode a tap advances the spoon rather than the container. The
						// container is brought in by the wait coroutine.
						SpoonAnimator.SetTrigger("Next");
					}
					
					Detected = false;
				}
				if ((Input.GetTouch(0).phase == TouchPhase.Canceled) ||
				(Input.GetTouch(0).phase == TouchPhase.Ended))
				{
					if (!Detected)
						Detected = true;
				}
			}//endif;
			
			// Both branches start the same coroutine, so only CupWaffel 1 or 2 schedules the
			// container's entry. The wait coroutine itself picks which animator to trigger.
			if (AppController.CupWaffel==1)
				StartCoroutine(wait());
			else if (AppController.CupWaffel==2)
				StartCoroutine(wait());
		}//endif;	
	}
	
	/// <summary>
	/// Delays the container's Start_0 trigger by two seconds. It reads CupWaffel when the delay
	/// ends, not when the coroutine was started.
	/// </summary>
	public virtual IEnumerator  wait (){
		yield return new WaitForSeconds(2);
		if (AppController.CupWaffel==1)
			CupAnimator.SetTrigger("Start_0");
		else if (AppController.CupWaffel==2)
			WaffelAnimator.SetTrigger("Start_0");
	}
	
	/// <summary>
	/// Fires the cup's End animation, then loads the scene with build index 8 two seconds later.
	/// Like every IEnumerator method here, it must be run with StartCoroutine; calling it directly
	/// runs none of its body.
	/// </summary>
	public virtual IEnumerator  CupAnim (){
		CupAnimator.SetTrigger("End");
		yield return new WaitForSeconds(2);
		Application.LoadLevel(8);
	}
	
	/// <summary>
	/// Same sequence as CupAnim, using the cone's animator.
	/// </summary>
	public virtual IEnumerator  WaffelAnim (){
		WaffelAnimator.SetTrigger("End");
		yield return new WaitForSeconds(2);
		Application.LoadLevel(8);
	}
	
	public virtual void  SpoonScoopSpriteActive (){
		SpoonScoop.SetActive(true);
	}
	
	/// <summary>
	/// Hands the scoop from the spoon to the container in timed steps. After 1 s the spoon scoop
	/// hides and the cup or cone scoop appears; after another 1 s the spoon's End trigger fires.
	/// After 1 s more the container's End trigger fires, and 2 s later scene 8 loads, five seconds
	/// in all.
	/// </summary>
	public virtual IEnumerator  SpoonScoopSpriteDeactivate (){
		yield return new WaitForSeconds(1);
		SpoonScoop.SetActive(false);
		if (AppController.CupWaffel==1)
			CupScoop.SetActive(true);
		else if (AppController.CupWaffel==2)
			WaffelScoop.SetActive(true);
		
		yield return new WaitForSeconds(1);		
		SpoonAnimator.SetTrigger("End");
		yield return new WaitForSeconds(1);
		
		if (AppController.CupWaffel==1)
		{
			CupAnimator.SetTrigger("End");
			yield return new WaitForSeconds(2);
			Application.LoadLevel(8);
		}
		else if (AppController.CupWaffel==2)
		{
			WaffelAnimator.SetTrigger("End");
			yield return new WaitForSeconds(2);
			Application.LoadLevel(8);
		}
	}
}
