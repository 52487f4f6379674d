/*
 * Checks the unlock dialogue, a completed purchase, the screen fitting and the per-scene flag
 * reset. Each test drives a script through Play's taps and frame steps, then reads the
 * AppController statics it leaves behind. The dialogue test places its buttons by the GUI skin's
 * style sizes, so its taps aim at centres worked out from those sizes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The unlock dialogue, a purchase, the screen fit and the round flags.
/// </summary>
public class DialogueTests : Play
{
	static GUIStyle Style(int width, int height)
	{
		GUIStyle style = new GUIStyle();
		style.normal.background = new Texture2D(width, height);
		return style;
	}

	[Fact]
	public void TheDialogueAsksForMorePlaysBuyStartsThePurchaseAndCloseClearsIt()
	{
		// Label 600 x 500 at (60, 350) from the top; Buy 200 x 80 at (70, 400) and Close 80 x 80
		// at (500, 420) inside it.
		GUISkin skin = new GUISkin { label = Style(600, 500), customStyles = new[] { Style(200, 80), Style(80, 80), new GUIStyle() } };
		Add<InAppDialogue>().newSkin = skin;
		AppController.toPlay = 3;
		AppController.showPurchaseDialogue = true;
		Engine.Step(0.1f);
		Assert.True(AppController.isDialogue);
		Assert.Equal(new[] { "Make 3 more Ice Cream\n to unlock this item or\n pay $0.99 to unlock\n all game content" }, GUI.labels);

		// Buy spans x 130–330 and y 750–830 from the top (label origin plus its offset), so (230,
		// 790) is its centre; subtracting from 1280 turns that top-down GUI y into the bottom-up
		// touch y.
		Tap(230, 1280 - 790);
		Assert.True(Asked("android generateGAEvent UX Purchased Buy null"));
		Assert.True(Asked("android CallInApp"));
		// Buy only starts the store flow: isPurchased stays 0 and the dialogue stays up until a
		// purchase result arrives.
		Assert.Equal(0, AppController.isPurchased);
		Assert.True(AppController.showPurchaseDialogue);

		// Close spans x 560–640 and y 770–850 from the top, centre (600, 810); closing clears both
		// flags, and the next frame draws no label.
		Tap(600, 1280 - 810);
		Assert.False(AppController.showPurchaseDialogue || AppController.isDialogue);
		Engine.Step(0.1f);
		Assert.Empty(GUI.labels);
	}

	[Fact]
	public void APurchaseIsSavedClosesTheDialogueAndOpensTheLocksOnTheNextFrame()
	{
		Add<Purchased>(new GameObject("Purchased"));
		Wire(Button<Select>(360, 640)).NoOfPlaysToUnlock = 3;
		Engine.Step(0.1f);
		AppController.showPurchaseDialogue = AppController.isDialogue = true;
		GameObject.Find("Purchased").SendMessage("OnPurchaseSuccess");
		Assert.Equal(1, PlayerPrefs.GetInt("Purchased"));
		Assert.True(Asked("android generateGAEvent UX Purchased Done null"));
		Assert.False(AppController.showPurchaseDialogue || AppController.isDialogue);
		Assert.True(Named("Lock").activeSelf);
		Engine.Step(0.1f);
		Assert.False(Named("Lock").activeSelf);
	}

	[Fact]
	public void TheCameraIsFittedToNineBySixteenAndSizesScaleFromTheReferenceScreen()
	{
		(Screen.width, Screen.height) = (800, 1200);
		Add<bgMultiRes>();
		Engine.Step(0.1f);
		// The camera aspect is forced to 9/16 = 0.5625 even though the 800 x 1200 screen is 2/3.
		Assert.Equal(0.5625f, Camera.main.aspect);
		// getScale(1) is expected to equal 1 + 5/3 − 1.5 ≈ 1.1667, compared to four decimals.
		Assert.Equal(1 + 5f / 3 - 1.5f, AppController.getScale(1), 4);

		(Screen.width, Screen.height) = (1080, 1920);
		Assert.Equal(2, AppController.getScale(2));
		// The M and R helpers are inverses on this screen: 360 → 540 → 360 and 640 → 960 → 640, a
		// factor of 1.5 each way.
		Assert.Equal(540, AppController.getMWidth(360), 3);
		Assert.Equal(960, AppController.getMHeight(640), 3);
		Assert.Equal(360, AppController.getRWidth(540), 3);
		Assert.Equal(640, AppController.getRHeight(960), 3);
	}

	[Fact]
	public void RoundFlagsStartFalseInEveryScene()
	{
		// Every flag is set first, so the assertion can only pass if ResetAppControllerValues
		// clears each one.
		AppController.isDialogue = AppController.isEating = AppController.isDone = true;
		Add<ResetAppControllerValues>();
		Engine.Step(0.1f);
		Assert.False(AppController.isDialogue || AppController.isEating || AppController.isDone);
	}
}
