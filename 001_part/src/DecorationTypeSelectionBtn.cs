/*
 * Pages through four groups of decoration buttons with a forward or back button, keeping the
 * current page in the shared AppController.GroupPage. Each instance reacts to a single touch that
 * begins on its own collider. It moves the page by one within 1 to 4, hides all four groups and
 * shows the group for the new page. The Detected flag is cleared when any touch begins and set
 * again when that touch ends or is cancelled.
 */
using UnityEngine;

[System.Serializable]
public class DecorationTypeSelectionBtn : MonoBehaviour
{
	public int ButtonNo;
	public bool Detected = true;
	public GameObject BlueLeftBtn;
	public GameObject BlueRightBtn;

	public GameObject CandiesFruitBtn_1;
	public GameObject CookiesSyrupBtn_2;
	public GameObject SprinklesJellyBtn_3;
	public GameObject WaffersThemesBtn_4;


	// Use this for initialization: the screen opens on page 1, the candies and fruit group.
	public virtual void  Start (){
		AppController.GroupPage = 1;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		if (Input.touchCount == 1)
		{
			Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector2 touchPos = new Vector2(wp.x, wp.y);
			if ((Input.GetTouch(0).phase == TouchPhase.Began) && Detected)
			{
				// OverlapPoint returns a collider at the touch's world point, or null if there is
				// none. The tap counts only when that collider is this object's own.
				if (collider2D == (Physics2D.OverlapPoint(touchPos)))
				{
					// ButtonNo 1 steps forward. The check caps GroupPage at 4.
					if (ButtonNo == 1 && AppController.GroupPage < 4)
					{
						// Example: page 3 plus a forward tap becomes 4, so only WaffersThemesBtn_4
						// stays visible. A further forward tap at page 4 changes nothing.
						AppController.GroupPage = AppController.GroupPage + 1;
				
						if (AppController.GroupPage == 1)
						{
							deactive();
							CandiesFruitBtn_1.SetActive(true);
						}
						if (AppController.GroupPage == 2)
						{
							deactive();
							CookiesSyrupBtn_2.SetActive(true);
						}
						if (AppController.GroupPage == 3)
						{
							deactive();
							SprinklesJellyBtn_3.SetActive(true);
						}
						if (AppController.GroupPage == 4)
						{
							deactive();
							WaffersThemesBtn_4.SetActive(true);
						}

					}
					// ButtonNo 2 steps back and stops at 1.
					if (ButtonNo == 2 && AppController.GroupPage > 1)
					{
						AppController.GroupPage = AppController.GroupPage - 1;
						
						if (AppController.GroupPage == 1)
						{
							deactive();
							CandiesFruitBtn_1.SetActive(true);
						}
						if (AppController.GroupPage == 2)
						{
							deactive();
							CookiesSyrupBtn_2.SetActive(true);
						}
						if (AppController.GroupPage == 3)
						{
							deactive();
							SprinklesJellyBtn_3.SetActive(true);
						}
						if (AppController.GroupPage == 4)
						{
							deactive();
							WaffersThemesBtn_4.SetActive(true);
						}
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
	/// Hides every group, so the caller can then show exactly one.
	/// </summary>
	public virtual void  deactive (){
		CandiesFruitBtn_1.SetActive(false);
		CookiesSyrupBtn_2.SetActive(false);
		SprinklesJellyBtn_3.SetActive(false);
		WaffersThemesBtn_4.SetActive(false);
	}
}
