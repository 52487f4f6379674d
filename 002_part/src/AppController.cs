/*
 * Keeps game-wide state in static fields that any script can read or set, such as sound, ad and
 * purchase flags and the current flavor and kitchen choices. It also converts sizes between a 720
 * by 1280 reference layout and the real screen.
 */
using UnityEngine;
using UnityScript.Lang;

public class AppController : MonoBehaviour
{
	public static bool SoundChk = true;
	public static bool adMob;
	public static bool chartBoost;
	public static bool chartBoostMainMenu;
	public static int isPlayed = 1;
	public static int toPlay = 1;
	public static int FlavorNo;
	public static int KitchenStep;
	public static int GroupPage;
	public static int VariantIndex;
	public static int CupWaffel;
	public static int CupWaffelNo;
	public static int SwirlOrScoop;
	public static int Decoration;

	public static bool isDialogue;
	public static bool isEating;

	public static bool isDone;

	public static int isPurchased;
	public static bool showPurchaseDialogue;
	public static bool isSound;

	public static float getScale (float pScale)
	{
		// Compares the screen's height-to-width ratio with 5:3. A 768 wide, 1024 tall screen gives
		// 1.333, so 0.333 is added to pScale, while a taller 720 by 1280 screen (1.778) returns
		// pScale unchanged.
		float ScreenAspectRatio = 5.00f / 3.00f;
		float CurrentAspectRatio = UnityBuiltins.parseFloat (Screen.height) / Screen.width;
		float difference = ScreenAspectRatio - CurrentAspectRatio;
		if (difference >= 0)
			return pScale + difference;
		else
			return pScale;
	}

	public static float getMWidth (float pWidth)
	{
		// Maps a width in 720-wide reference units to pixels, so 360 on a 1080-wide screen gives
		// 540; getRWidth and getRHeight do the reverse.
		float val = pWidth * 100 / 720;
		return ((val / 100) * Screen.width);
	}

	public static float getMHeight (float pHeight)
	{
		float val = pHeight * 100 / 1280;
		return ((val / 100) * Screen.height);
	}

	public static float getRWidth (float pWidth)
	{
		float val = pWidth * 100 / Screen.width;
		return ((val / 100) * 720);
	}

	public static float getRHeight (float pHeight)
	{
		float val = pHeight * 100 / Screen.height;
		return ((val / 100) * 1280);
	}
}
