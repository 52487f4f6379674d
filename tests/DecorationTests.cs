using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The decoration scene, finishing and eating.
/// </summary>
public class DecorationTests : Play
{
	/// <summary>
	/// The script's groups or panels (its GameObject fields named with an underscore) now shown.
	/// </summary>
	static string Shown(Component script)
	{
		// Only public fields are read. The result is an empty string when none of them is active.
		return string.Join(" ", script.GetType().GetFields().Where(field => field.Name.Contains('_') && field.GetValue(script) is GameObject { activeSelf: true }).Select(field => field.Name));
	}

	/// <summary>
	/// Every tap is at y = 100, so the returned list lines up one for one with xs.
	/// </summary>
	static List<string> TapAndShow(Component script, params float[] xs)
	{
		List<string> shown = new List<string>();
		foreach (float x in xs)
		{
			Tap(x, 100);
			shown.Add(Shown(script));
		}
		return shown;
	}

	/// <summary>
	/// This takes three frames: Began at the start point, Moved to the target, then Ended at the
	/// target.
	/// </summary>
	static void Drag(float x, float y, float toX, float toY)
	{
		Input.SetTouch(new Vector2(x, y), TouchPhase.Began);
		Engine.Step(0.1f);
		Input.SetTouch(new Vector2(toX, toY), TouchPhase.Moved);
		Engine.Step(0.1f);
		Input.SetTouch(new Vector2(toX, toY), TouchPhase.Ended);
		Engine.Step(0.1f);
		Input.ClearTouch();
	}

	FinalEating Finish(int buttonNo, float x, float y)
	{
		FinalEating button = Wire(Button<FinalEating>(x, y));
		button.ButtonNo = buttonNo;
		return button;
	}

	[Fact]
	public void TheChosenContainerShowsWithItsSwirlOrScoopAndTheOtherHides()
	{
		(AppController.CupWaffelNo, AppController.FlavorNo, AppController.CupWaffel, AppController.SwirlOrScoop) = (7, 6, 2, 2);
		CupAndWaffelSprite container = Wire(Add<CupAndWaffelSprite>());
		Named("WaffelSwirl").SetActive(false);
		Engine.Step(0.1f);
		// The sprite numbers follow CupWaffelNo 7 and FlavorNo 6.
		Assert.Equal("WaffelCup/Waffel7", SpriteOf(container.Waffel));
		Assert.Equal("WaffelCup/Cup7", SpriteOf(container.Cup));
		Assert.Equal("Flavors/Scoop6", SpriteOf(container.WaffelScoop));
		Assert.Equal("Flavors/Swirl6", SpriteOf(container.CupSwirl));
		Assert.Equal(new[] { "Waffel", "WaffelScoop" }, new[] { "Waffel", "WaffelScoop", "WaffelSwirl", "Cup", "CupScoop", "CupSwirl" }.Where(name => Named(name).activeSelf));

		(AppController.CupWaffel, AppController.SwirlOrScoop) = (1, 1);
		// Switching to cup and swirl then flips which container and topping are shown.
		Engine.Step(0.1f);
		Assert.Equal(new[] { "Cup", "CupSwirl" }, new[] { "Waffel", "WaffelScoop", "WaffelSwirl", "Cup", "CupScoop", "CupSwirl" }.Where(name => Named(name).activeSelf));
	}

	[Fact]
	public void GroupArrowsPageThroughTheFourGroupsFromTheFirstEveryRound()
	{
		// A fresh install, then a round after one that was paged to the end.
		foreach (int pageBefore in new[] { 0, 4 })
		{
			AppController.GroupPage = pageBefore;
			DecorationTypeSelectionBtn next = Wire(Button<DecorationTypeSelectionBtn>(600, 100));
			next.ButtonNo = 1;
			DecorationTypeSelectionBtn back = Wire(Button<DecorationTypeSelectionBtn>(100, 100));
			back.ButtonNo = 2;
			Assert.Equal(new[] { "CookiesSyrupBtn_2", "SprinklesJellyBtn_3", "WaffersThemesBtn_4", "WaffersThemesBtn_4", "SprinklesJellyBtn_3", "CookiesSyrupBtn_2", "CandiesFruitBtn_1", "CandiesFruitBtn_1" },
				TapAndShow(next, 600, 600, 600, 600, 100, 100, 100, 100));
			// The next round wires new buttons at the same points, and OverlapPoint prefers the
			// first-created collider. Without this the old buttons would take the taps.
			Object.Destroy(next.gameObject);
			Object.Destroy(back.gameObject);
		}
	}

	[Fact]
	public void ACategoryShowsItsFirstPanelAndResetsTheVariant()
	{
		DecorationTypeSelectionBtn_2 fruits = Wire(Button<DecorationTypeSelectionBtn_2>(360, 100));
		fruits.ButtonNo = 2;
		AppController.VariantIndex = 2;
		Assert.Equal(new[] { "Fruits_1" }, TapAndShow(fruits, 360));
		Assert.Equal(2, AppController.Decoration);
		Assert.Equal(0, AppController.VariantIndex);
		Assert.True(Asked("android playSound 0 False"));
	}

	[Fact]
	public void VariantArrowsStepWithinTheCategorysPanels()
	{
		AppController.Decoration = 4;
		DecorationTypeSelectionBtn_3 next = Wire(Button<DecorationTypeSelectionBtn_3>(600, 100));
		next.BtnNo = 1;
		Wire(Button<DecorationTypeSelectionBtn_3>(100, 100)).BtnNo = 2;
		// Decoration 4 has three syrup panels, and each arrow stops at the last or first one.
		Assert.Equal(new[] { "Syrup_2", "Syrup_3", "Syrup_3", "Syrup_2", "Syrup_1", "Syrup_1" }, TapAndShow(next, 600, 600, 600, 100, 100, 100));
		Assert.Equal(0, AppController.VariantIndex);
		AppController.Decoration = 7;
		// With themes, next leaves Themes_1 shown and VariantIndex at 0.
		Assert.Equal(new[] { "Themes_1" }, TapAndShow(next, 600));
		Assert.Equal(0, AppController.VariantIndex);
	}

	[Fact]
	public void AnItemPutsItsSpriteOnTheCategoryAndRebuildsItsEatableCopy()
	{
		AppController.Decoration = 5;
		DecorationTypeSelectionBtn_4 item = Wire(Button<DecorationTypeSelectionBtn_4>(360, 100));
		item.ButtonNo = 2;
		foreach (GameObject decoration in new[] { item.Candie, item.Cookie, item.Fruits, item.Jelly, item.Sprinkles, item.Syrup, item.Waffers })
			Eatable(decoration);
		SpriteRenderer sprinkles = (SpriteRenderer)item.Sprinkles.GetComponent(typeof(SpriteRenderer));
		Engine.Step(0.1f);
		// A pixel of the current texture is cleared before the tap. Reading alpha 1 afterwards
		// through the same renderer shows that its sprite was replaced by a fresh one.
		sprinkles.sprite.texture.SetPixel(10, 10, new Color(1, 1, 1, 0));
		item.Sprinkles.SetActive(false);
		Tap(360, 100);
		Assert.True(Asked("Resources.Load Decoration/Sprinkle2"));
		Assert.True(item.Sprinkles.activeSelf);
		Assert.Equal(1, sprinkles.sprite.texture.GetPixel(10, 10).a);
	}

	[Fact]
	public void OneFingerDragsAnItemByItsGrabPointUntilEatingOrDone()
	{
		ItemDrag item = Button<ItemDrag>(360, 640);
		Drag(380, 650, 480, 850);
		// The item sits at world (0, 0). The touch grabs it 0.2 right and 0.1 up, and the drag
		// ends at world (1.2, 2.1), so the item ends at (1, 2).
		Assert.Equal(1, item.transform.position.x, 3);
		Assert.Equal(2, item.transform.position.y, 3);

		AppController.isEating = true;
		Drag(440, 840, 360, 640);
		// While eating, the drag leaves x at 1.
		Assert.Equal(1, item.transform.position.x, 3);
		AppController.isEating = false;
		// Done asks AdMob when no round-end ad is cached, so AdMobInt needs the component.
		Add<AdMob>(Named("AdMobInt"));
		Finish(1, 100, 100);
		Tap(100, 100);
		Drag(440, 840, 360, 640);
		// Once Done has been tapped, the drag leaves y at 2.
		Assert.Equal(2, item.transform.position.y, 3);
	}

	[Fact]
	public void DoneShowsTheRoundEndAdOrAsksAdMobAndSwapsTheControls()
	{
		Add<AdMob>(Named("AdMobInt"));
		Finish(1, 100, 100);
		// Both start hidden, so the check below shows that Done is what turns them on.
		Named("EatBtn").SetActive(false);
		Named("MainMenuBtn").SetActive(false);
		// Showing it removes the cache entry, so the second Done tap finds nothing cached and
		// falls through to AdMob.
		ChartBoostAndroid.cacheInterstitial("GameLoopEnd");
		Tap(100, 100);
		Assert.True(Asked("chartboost show GameLoopEnd"));
		Assert.False(Asked("admob interstitial"));
		Assert.True(AppController.isDone);
		Assert.Equal(new[] { "EatBtn", "MainMenuBtn" }, new[] { "BtnDone", "DecorationBar", "ArrowsBtn", "DecorationSelectionBtn", "DecorationSelectionBtn2", "EatBtn", "MainMenuBtn" }.Where(name => Named(name).activeSelf));
		Tap(100, 100);
		Assert.True(Asked("admob interstitial"));
	}

	[Fact]
	public void EatStartsEatingAndMainMenuCountsAndSavesThePlay()
	{
		Finish(2, 100, 100);
		Finish(3, 300, 100);
		Tap(100, 100);
		Assert.True(AppController.isEating);
		Assert.True(Asked("android generateGAEvent UX touch Eat null"));
		Assert.False(Named("EatBtn").activeSelf);
		Tap(300, 100);
		// Main menu raises the play count and saves it to PlayerPrefs before loading level 1.
		Assert.Equal(2, AppController.isPlayed);
		Assert.Equal(2, PlayerPrefs.GetInt("Played"));
		Assert.True(AppController.chartBoostMainMenu);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void ABiteWhileEatingCutsTheBiteShapeUnderTheFingerOutOfTheDecorationsOwnCopy()
	{
		(Screen.width, Screen.height) = (1080, 1920);
		Add<bgMultiRes>();
		GameObject candie = Named("Candie");
		candie.AddComponent(typeof(BoxCollider2D));
		an eating = Eatable(candie);
		Texture2D original = ((SpriteRenderer)candie.GetComponent(typeof(SpriteRenderer))).sprite.texture;
		// A 12 x 12 bite centred on the touch, with its top right pixel left opaque.
		eating.dummyTexture = new Texture2D(12, 12);
		// Only (11, 11) keeps alpha, since 11 + 11 = 22.
		for (int i = 0; i < 12; i++)
			for (int j = 0; j < 12; j++)
				if (i + j < 22)
					eating.dummyTexture.SetPixel(i, j, new Color(1, 1, 1, 0));
		// The decoration's 100 texture pixels are 150 screen pixels, its lower left corner at (465, 885).
		(int x, int y)[] bites = { (30, 40), (4, 4) };
		// This maps to texture pixel (30, 40): (510.75 - 465) / 1.5 = 30.5 and (945.75 - 885) /
		// 1.5 = 40.5. No eating is going on yet, so nothing is cut.
		Tap(510.75f, 945.75f);
		// The copy is fetched after that first tap, and the later bites change the copy, not
		// original.
		Texture2D copy = ((SpriteRenderer)candie.GetComponent(typeof(SpriteRenderer))).sprite.texture;
		Assert.Equal(1, copy.GetPixel(30, 40).a);

		AppController.isEating = true;
		foreach ((int x, int y) in bites)
			Tap(465 + (x + 0.5f) * 1.5f, 885 + (y + 0.5f) * 1.5f);
		// Only the 9 x 9 pixels round each bite centre are checked, which keeps clear of the
		// bite's opaque corner.
		Assert.All(from bite in bites from dx in Enumerable.Range(-4, 9) from dy in Enumerable.Range(-4, 9) select copy.GetPixel(bite.x + dx, bite.y + dy).a, alpha => Assert.Equal(0, alpha));
		// (35, 45) is offset (5, 5) from the first bite, which is where the bite's opaque top
		// right pixel falls, so it stays opaque. (80, 80) lies outside both bites, and the
		// original texture is untouched.
		Assert.Equal(new float[] { 1, 1, 1 }, new[] { copy.GetPixel(35, 45), copy.GetPixel(80, 80), original.GetPixel(30, 40) }.Select(pixel => pixel.a));
		Assert.True(Asked("android playSound 1 False"));
	}
}
