/*
 * Handles taps on the main-menu buttons, chosen by ButtonNo. Button 1 caches two interstitial ads
 * and loads build scene 2, and button 2 toggles AppController.SoundChk and swaps the sound button
 * sprite. Buttons 3 and 4 log an analytics touch event and open a store page. Start clears
 * AppController.isEating and shows the off sprite if AudioListener is paused.
 */
using UnityEngine;

public class TouchBtn : MonoBehaviour {
	public int ButtonNo;
	bool Detected =true;
	/// <summary>
	/// Start reads the SpriteRenderer of both SoundBtn and MusicBtn, so each must be assigned on
	/// every instance.
	/// </summary>
	public GameObject SoundBtn;
	SpriteRenderer SoundBtnSprite;

	public GameObject MusicBtn;
	SpriteRenderer MusicBtnSprite;

	void Awake(){
		
	}
	// Use this for initialization
	void Start () {
		AppController.isEating = false;
		SoundBtnSprite = (SpriteRenderer)SoundBtn.GetComponent (typeof(SpriteRenderer));
		MusicBtnSprite = (SpriteRenderer)MusicBtn.GetComponent (typeof(SpriteRenderer));
		if(AudioListener.pause)
			SoundBtnSprite.sprite=(Sprite) Resources.Load ("MainMenu/" + "SoundBtnOff",typeof(Sprite));
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 1) {
			Vector3 wp = Camera.main.ScreenToWorldPoint (Input.GetTouch (0).position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			if(Input.GetTouch(0).phase == TouchPhase.Began && Detected){
				if (collider2D == Physics2D.OverlapPoint(touchPos))
				{
					if(AppController.SoundChk) SoundPoolInit.activity.Call<int>("playSound",new object[]{0,false});
					
					if(ButtonNo==1){ 
						ChartBoostAndroid.cacheInterstitial("GameLoopEnd");
                        ChartBoostAndroid.cacheInterstitial("MainMenu");
                        Application.LoadLevel(2);
					}
					if(ButtonNo==2){
						// The toggle follows SoundChk, not AudioListener.pause, which only sets
						// the starting sprite.
						if(AppController.SoundChk){
							SoundBtnSprite.sprite=(Sprite) Resources.Load ("MainMenu/" + "SoundBtnOff",typeof(Sprite));
							AppController.SoundChk=false;
						}else if(AppController.SoundChk==false){
							SoundBtnSprite.sprite=(Sprite) Resources.Load("MainMenu/" + "SoundBtn",typeof(Sprite));
							AppController.SoundChk=true;
						}
					}
					
					if(ButtonNo==3){
						GoogleAnalytics.GAActivity.Call ("generateGAEvent", "UX", "touch", "MoreGames", null);
						Application.OpenURL("market://search?q=pub:Sample+Studio");
					}
					if(ButtonNo==4){
						GoogleAnalytics.GAActivity.Call ("generateGAEvent", "UX", "touch", "RateUs", null);
						Application.OpenURL("market://details?id=com.example.icecreammakertwo");
					}
				}
				// Cleared on every Began frame so one touch yields one press; Ended or Canceled
				// rearms it.
				Detected = false;
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) 
				if (!Detected) Detected = true;
		}
	}
}
