/*
 * Switches the decoration category when this button is tapped. ButtonNo 1 to 8 is written to
 * AppController.Decoration, all eighteen item panels are hidden, and only the first panel of the
 * chosen category is shown, with VariantIndex set back to 0. Touch handling follows the
 * single-touch pattern with the Detected flag, which is cleared when a touch begins and restored
 * when it ends or is cancelled.
 */
using UnityEngine;

[System.Serializable]
public class DecorationTypeSelectionBtn_2 : MonoBehaviour
{
	/// <summary>
	/// Picks the category: 1 Candie, 2 Fruits, 3 Cookie, 4 Syrup, 5 Sprinkles, 6 Jelly, 7 Themes, 8
	/// Waffers. Each category opens at its _1 panel.
	/// </summary>
	public int ButtonNo;
	public bool Detected = true;
	public GameObject Candie_1;
	public GameObject Candie_2;
	public GameObject Fruits_1;
	public GameObject Fruits_2;
	public GameObject Fruits_3;
	public GameObject Fruits_4;
	public GameObject Cookie_1;
	public GameObject Cookie_2;
	public GameObject Syrup_1;
	public GameObject Syrup_2;
	public GameObject Syrup_3;
	public GameObject Sprinkles_1;
	public GameObject Sprinkles_2;
	public GameObject Sprinkles_3;
	public GameObject Jelly_1;
	public GameObject Jelly_2;
	public GameObject Themes_1;
	public GameObject Waffers_1;

	// Use this for initialization
	public virtual void  Start (){
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if (Input.touchCount == 1)
		{
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			if ((Input.GetTouch(0).phase == TouchPhase.Began) && Detected)
			{
				if (collider2D == (Physics2D.OverlapPoint(touchPos)))
				{
					// The click sound plays for any hit on this collider before ButtonNo is
					// checked. A ButtonNo outside 1 to 8 therefore still plays the sound but
					// changes nothing else. The sound goes through the Java call playSound with 0
					// and false, and its int result is ignored.
					if (AppController.SoundChk == true)
						SoundPoolInit.activity.Call<int>("playSound", 0, false);

					if (ButtonNo == 1)
					{
						AppController.Decoration = ButtonNo;
						Deactive();
						Candie_1.SetActive(true);
						// Resets the shared item index so each category opens at its first panel;
						// the first-panel objects shown here match VariantIndex being 0.
						AppController.VariantIndex = 0;
					}
					if (ButtonNo == 2)
					{
						AppController.Decoration = ButtonNo;
						Deactive();
						Fruits_1.SetActive(true);
						AppController.VariantIndex = 0;
					}
					if (ButtonNo == 3)
					{
						AppController.Decoration = ButtonNo;
						Deactive();
						Cookie_1.SetActive(true);
						AppController.VariantIndex = 0;
					}
					if (ButtonNo == 4)
					{
						AppController.Decoration = ButtonNo;
						Deactive();
						Syrup_1.SetActive(true);
						AppController.VariantIndex = 0;
					}
					if (ButtonNo == 5)
					{
						AppController.Decoration = ButtonNo;
						Deactive();
						Sprinkles_1.SetActive(true);
						AppController.VariantIndex = 0;
					}
					if (ButtonNo == 6)
					{
						AppController.Decoration = ButtonNo;
						Deactive();
						Jelly_1.SetActive(true);
						AppController.VariantIndex = 0;
					}
					if (ButtonNo == 7)
					{
						AppController.Decoration = ButtonNo;
						Deactive();
						Themes_1.SetActive(true);
						AppController.VariantIndex = 0;
					}
					if (ButtonNo == 8)
					{
						AppController.Decoration = ButtonNo;
						Deactive();
						Waffers_1.SetActive(true);
						AppController.VariantIndex = 0;
					}
				}
				Detected = false;
			}
			if ((Input.GetTouch(0).phase == TouchPhase.Canceled) ||
			(Input.GetTouch(0).phase == TouchPhase.Ended))
			{
				if (!Detected)
					Detected = true;
			}
		}
	}
	
	/// <summary>
	/// Turns off every panel of every category, including the later _2 to _4 panels, so no panel
	/// from a previous category stays visible.
	/// </summary>
	public virtual void  Deactive (){
		Candie_1.SetActive(false);
		Candie_2.SetActive(false);
		Fruits_1.SetActive(false);
		Fruits_2.SetActive(false);
		Fruits_3.SetActive(false);
		Fruits_4.SetActive(false);
		Cookie_1.SetActive(false);
		Cookie_2.SetActive(false);
		Syrup_1.SetActive(false);
		Syrup_2.SetActive(false);
		Syrup_3.SetActive(false);
		Sprinkles_1.SetActive(false);
		Sprinkles_2.SetActive(false);
		Sprinkles_3.SetActive(false);
		Jelly_1.SetActive(false);
		Jelly_2.SetActive(false);
		Themes_1.SetActive(false);
		Waffers_1.SetActive(false);
	}
}
