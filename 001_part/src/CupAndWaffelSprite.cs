/*
 * Dresses the cup and cone display from shared AppController choices. Start loads each renderer's
 * sprite once from Resources: container art by CupWaffelNo and topping art by FlavorNo. Update
 * then shows the cup set or the cone set on every frame, according to CupWaffel and SwirlOrScoop.
 * Later changes to the two numbers do not change the pictures, but changes to the two mode values
 * apply on the next frame.
 */
using UnityEngine;

[System.Serializable]
public class CupAndWaffelSprite : MonoBehaviour
{
	public GameObject Waffel;
	private SpriteRenderer WaffelSprite;
	public GameObject WaffelSwirl;
	private SpriteRenderer WaffelSwirlSprite;	
	public GameObject WaffelScoop;
	private SpriteRenderer WaffelScoopSprite;
	public GameObject Cup;
	private SpriteRenderer CupSprite;
	public GameObject CupSwirl;
	private SpriteRenderer CupSwirlSprite;
	public GameObject CupScoop;
	private SpriteRenderer CupScoopSprite;
	
	// Use this for initialization
	public virtual void  Start (){
		WaffelSprite = (SpriteRenderer) Waffel.GetComponent(typeof(SpriteRenderer));
		// Paths are built by plain concatenation, e.g. CupWaffelNo 3 gives "WaffelCup/Waffel3". If
		// no sprite exists at that path, Resources.Load returns null and the renderer shows
		// nothing.
		WaffelSprite.sprite = (Sprite) Resources.Load("WaffelCup/" + "Waffel" + AppController.CupWaffelNo, typeof(Sprite));
		
		CupSprite = (SpriteRenderer) Cup.GetComponent(typeof(SpriteRenderer));
		CupSprite.sprite = (Sprite) Resources.Load("WaffelCup/" + "Cup" + AppController.CupWaffelNo, typeof(Sprite));
		
		WaffelSwirlSprite = (SpriteRenderer) WaffelSwirl.GetComponent(typeof(SpriteRenderer));
		WaffelSwirlSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Swirl" + AppController.FlavorNo, typeof(Sprite));
		WaffelScoopSprite = (SpriteRenderer) WaffelScoop.GetComponent(typeof(SpriteRenderer));
		WaffelScoopSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Scoop" + AppController.FlavorNo, typeof(Sprite));
		
		CupSwirlSprite = (SpriteRenderer) CupSwirl.GetComponent(typeof(SpriteRenderer));
		CupSwirlSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Swirl" + AppController.FlavorNo, typeof(Sprite));
		CupScoopSprite = (SpriteRenderer) CupScoop.GetComponent(typeof(SpriteRenderer));
		CupScoopSprite.sprite = (Sprite) Resources.Load("Flavors/" + "Scoop" + AppController.FlavorNo, typeof(Sprite));
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// CupWaffel 1 shows the Cup objects and 2 the Waffel objects; SwirlOrScoop 1 picks the
		// swirl and 2 the scoop. Other values match no branch and leave every object as it is.
		// Only the other container's objects are switched off, so the unchosen topping on the
		// chosen container keeps its earlier state.
		if (AppController.CupWaffel==1 && AppController.SwirlOrScoop==1)
		{	
			WaffelDeactive();
			Cup.SetActive(true);
			CupSwirl.SetActive(true);
		}
		
		if (AppController.CupWaffel==1 && AppController.SwirlOrScoop==2)
		{
			WaffelDeactive();
			Cup.SetActive(true);
			CupScoop.SetActive(true);
		}
		
		if (AppController.CupWaffel==2 && AppController.SwirlOrScoop==1)
		{
			CupDeactive();
			Waffel.SetActive(true);
			WaffelSwirl.SetActive(true);
		}
		
		if (AppController.CupWaffel==2 && AppController.SwirlOrScoop==2)
		{
			CupDeactive();
			Waffel.SetActive(true);
			WaffelScoop.SetActive(true);
		}
	}
	
	public virtual void  CupDeactive (){
		Cup.SetActive(false);
		CupScoop.SetActive(false);
		CupSwirl.SetActive(false);
	}
	
	public virtual void  WaffelDeactive (){
		Waffel.SetActive(false);
		WaffelScoop.SetActive(false);
		WaffelSwirl.SetActive(false);
	}
}
