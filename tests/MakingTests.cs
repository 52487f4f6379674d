/*
 * Walks the making flow screen by screen. Each test wires a script to named scene objects and
 * drives it with taps, frame steps or animation-event messages. It then checks Animator triggers,
 * sprite names, object visibility and the AppController statics the next screen reads. Timed
 * behaviour is checked with Run and LoadsAfter, so an assertion between two runs pins an action
 * into a quarter-second window. The last two theories use LockedChoice and Chosen to apply one
 * unlock rule to the flavour, cup, scoop and decoration screens.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Flavour, kitchen, chilling, cup or cone, swirl or scoop and pouring; then the
/// unlock rule that the choice screens share.
/// </summary>
public class MakingTests : Play
{
	/// <summary>
	/// Gives the most recent trigger set on the animator, or null if none was set, so earlier
	/// triggers don't matter to the check.
	/// </summary>
	static string Last(Animator animator)
	{
		return animator.triggersSet.LastOrDefault();
	}

	[Fact]
	public void FlavourListOpensAndAFreeFlavourIsStoredForTheKitchen()
	{
		// Wire fills FlavorBtn and Flavors with the shared named objects; Flavors is then hidden
		// so its reappearance can be timed.
		FlavorSelection list = Wire(Button<FlavorSelection>(100, 100));
		Named("Flavors").SetActive(false);
		Tap(100, 100);
		Assert.Equal(new[] { "Start" }, Anim(list.FlavorBtn).triggersSet);
		// Run(1.5) is six quarter-second steps; counting the tap's frames, the list must still be
		// hidden then and shown half a second later.
		Run(1.5f);
		Assert.False(list.Flavors.activeSelf);
		Run(0.5f);
		Assert.True(list.Flavors.activeSelf);

		// A second FlavorSelection with ButtonNo 2 acts as a flavour: tapping it stores FlavorNo 2
		// and loads level 3 within the tap's own two frames.
		Wire(Button<FlavorSelection>(300, 300)).ButtonNo = 2;
		Tap(300, 300);
		Assert.Equal(2, AppController.FlavorNo);
		Assert.Equal(3, Application.loadedLevel);
	}

	/// <summary>
	/// Builds six kitchen items in a row at y = 100, item n at x = 60 + 120n with ButtonNo n, each
	/// with an impact clip and an AudioSource for the sound events; the pour objects start hidden
	/// so their appearance can be checked.
	/// </summary>
	TouchObjects[] Kitchen()
	{
		TouchObjects[] items = new TouchObjects[6];
		for (int no = 0; no < 6; no++)
		{
			items[no] = Wire(Button<TouchObjects>(60 + 120 * no, 100));
			items[no].ButtonNo = no;
			items[no].impact = new AudioClip();
			items[no].gameObject.AddComponent(typeof(AudioSource));
		}
		foreach (string hidden in new[] { "MilkLiquid", "IceCream", "FlavorBundleOne", "FlavorMixture" })
			Named(hidden).SetActive(false);
		return items;
	}

	[Fact]
	public void KitchenItemsActOnlyInOrderAndEachAnimationMovesTheStepOn()
	{
		// KitchenStep starts at 3, so the assertion after the first tap shows ResetKitchen put it
		// back to 0; FlavorNo 4 picks the sprites checked at the end.
		AppController.FlavorNo = 4;
		AppController.KitchenStep = 3;
		Add<ResetKitchen>();
		TouchObjects[] items = Kitchen();
		Tap(60, 100);
		Assert.Equal(0, AppController.KitchenStep);
		Assert.All(new[] { "KitchenBtn", "DoorRight", "DoorLeft" }, door => Assert.Equal("Start", Last(Anim(Named(door)))));
		Run(2);
		Assert.False(Named("KitchenBtn").activeSelf);

		items[0].gameObject.SendMessage("AppCon");
		// x = 300 is item 2, tapped while the step is still 1, so it is ignored and SugarJug gets
		// no trigger.
		Tap(300, 100);
		Assert.Empty(Anim(Named("SugarJug")).triggersSet);
		string[] animated = { "MilkJug", "SugarJug", "IceCreamJug", "FlavorBowl", "MixtureMachine" };
		// Each item n from 1 to 5 animates its own object, and its AppCon event moves the step on,
		// so item 0's AppCon plus these five leave the step at 6.
		for (int no = 1; no <= 5; no++)
		{
			Tap(60 + 120 * no, 100);
			Assert.Equal("Start", Last(Anim(Named(animated[no - 1]))));
			items[no].gameObject.SendMessage("AppCon");
		}
		Assert.Equal(6, AppController.KitchenStep);
		// Within three seconds the milk and mixture appear and the machine starts; within four
		// more it ends and the three flavour sprites carry FlavorNo 4.
		Run(3);
		Assert.True(Named("MilkLiquid").activeSelf);
		Assert.True(Named("FlavorMixture").activeSelf);
		Assert.Equal("Start", Last(Anim(Named("MixtureMachine"))));
		Run(4);
		Assert.Equal("End", Last(Anim(Named("MixtureMachine"))));
		Assert.Equal("Flavors/FlavorBundle4", SpriteOf(Named("FlavorBundle")));
		Assert.Equal("Flavors/FlavorMixture4", SpriteOf(Named("FlavorMixture")));
		Assert.Equal("Flavors/FlavorBundleOne4", SpriteOf(Named("FlavorBundleOne")));
	}

	[Fact]
	public void KitchenAnimationEventsPourPlaySoundsAndTheBowlLoadsChilling()
	{
		TouchObjects[] items = Kitchen();
		// Animatons is wired onto item 3's object so the door event can be sent there; one step
		// runs its start-up before the events.
		Animatons doors = Wire(Add<Animatons>(items[3].gameObject));
		Engine.Step(0.1f);
		items[3].gameObject.SendMessage("IceCreamPouring");
		items[4].gameObject.SendMessage("FlavorPouring");
		items[3].gameObject.SendMessage("PlayDoorAnim");
		Assert.True(Named("IceCream").activeSelf && Named("FlavorBundleOne").activeSelf);
		// The doors get Start within half a second of PlayDoorAnim, and by three seconds the
		// poured objects are hidden again and both jugs have run Next then End.
		Run(0.5f);
		Assert.Equal(new[] { "Start" }, Anim(doors.doorLeft).triggersSet);
		Assert.Equal(new[] { "Start" }, Anim(doors.doorRight).triggersSet);
		Run(2.5f);
		Assert.False(Named("IceCream").activeSelf || Named("FlavorBundleOne").activeSelf);
		Assert.Equal(new[] { "Next", "End" }, Anim(Named("IceCreamJug")).triggersSet);
		Assert.Equal(new[] { "Next", "End" }, Anim(Named("FlavorBowl")).triggersSet);

		// Item 1's AudioSource: the milk sound plays, SoundStop stops it, and the fruit sound
		// plays again with the impact clip.
		AudioSource source = items[1].audio;
		items[1].gameObject.SendMessage("MilkPouringSound");
		Assert.True(source.isPlaying);
		items[1].gameObject.SendMessage("SoundStop");
		Assert.False(source.isPlaying);
		items[1].gameObject.SendMessage("fruitDroppingSound");
		Assert.True(source.isPlaying && source.clip == items[1].impact);

		// BowlAnim ends the bowl within half a second; with that half second already run, level 4
		// loads after more than 1.75 s and by 2.25 s.
		items[5].gameObject.SendMessage("BowlAnim");
		Run(0.5f);
		Assert.Equal(new[] { "Start", "End" }, Anim(Named("Bowl")).triggersSet);
		LoadsAfter(1.25f, 0.5f, 4);
	}

	[Fact]
	public void ChillingEventsMoveItsObjectsAndTheLogoLoadsTheCupScreen()
	{
		// FlavorNo 3 sets the mixture sprite within the first 0.75 s; the fridge cap only opens
		// between 0.75 s and 1.75 s.
		AppController.FlavorNo = 3;
		Wire(Add<AnimationsControl>());
		GameObject events = Wire(Add<CallsFromAnimatons>()).gameObject;
		Wire(Add<AnimationCall>(events));
		Add<SoundFX>(events);
		events.AddComponent(typeof(AudioSource));
		Run(0.75f);
		Assert.Equal("Flavors/FlavorMixture3", SpriteOf(Named("FlavorMixture")));
		Assert.Empty(Anim(Named("FridgeCap")).triggersSet);
		Run(1);
		Assert.Equal(new[] { "Start" }, Anim(Named("FridgeCap")).triggersSet);

		// These are the events the chilling animations would fire, sent straight to the event
		// object in order, with no frames between them.
		foreach (string animationEvent in new[] { "BowlAnim", "LiquidAnim", "BowlMovesBackAnim", "FridgeCapBackAnim", "FridgeCapAnimEndCall", "LogoAnim", "MachineChillingSound" })
			events.SendMessage(animationEvent);
		Assert.Equal(new[] { "Start", "Next", "End" }, Anim(Named("Bowl")).triggersSet);
		Assert.Equal(new[] { "Start" }, Anim(Named("Liquid")).triggersSet);
		Assert.Contains("End", Anim(Named("FridgeCap")).triggersSet);
		Assert.Equal(new[] { "Start" }, Anim(Named("Spoon")).triggersSet);
		Assert.Equal(new[] { "Start", "End" }, Anim(Named("ChillingLogo")).triggersSet);
		Assert.True(events.GetComponent(typeof(AudioSource)) is AudioSource { isPlaying: true });
		events.SendMessage("StopSound");
		Assert.True(events.GetComponent(typeof(AudioSource)) is AudioSource { isPlaying: false });
		// 1.75 s have already run, so level 7 is still not loaded at 6.25 s and is loaded by 7 s.
		LoadsAfter(4.5f, 0.75f, 7);
	}

	[Fact]
	public void CupsOrUnlockedConesOpenAndTheChoiceLoadsSwirlOrScoop()
	{
		Select cups = Wire(Button<Select>(100, 100));
		// ButtonNo -1 acts as the cup button: a tap starts Cups and sets CupWaffel 1.
		cups.ButtonNo = -1;
		Select cones = Wire(Button<Select>(300, 100));
		cones.NoOfPlaysToUnlock = 2;
		Tap(100, 100);
		Assert.Equal(new[] { "Start" }, Anim(cups.Cups).triggersSet);
		Assert.Equal(1, AppController.CupWaffel);
		// With the fresh play count, the cone needing two plays is locked, so the tap only raises
		// the dialogue and Waffels does not move.
		Tap(300, 100);
		Assert.True(AppController.showPurchaseDialogue);
		Assert.Empty(Anim(cones.Waffels).triggersSet);
		AppController.showPurchaseDialogue = false;
		// A play count equal to NoOfPlaysToUnlock is enough: the same tap now opens the cones and
		// sets CupWaffel 2.
		AppController.isPlayed = 2;
		Tap(300, 100);
		Assert.Equal(new[] { "Start" }, Anim(cones.Waffels).triggersSet);
		Assert.Equal(2, AppController.CupWaffel);

		AnimationCheck check = Add<AnimationCheck>();
		check.Cup = cups.gameObject;
		check.Waffel = cones.gameObject;
		// The deactivate event turns off the colliders of both choice buttons.
		check.gameObject.SendMessage("deactivate");
		Assert.False(cups.collider2D.enabled || cones.collider2D.enabled);

		// ButtonNo 3 picks a design: CupWaffelNo is stored and level 5 loads between 0.25 and 0.5
		// s after the tap.
		Wire(Button<Select>(500, 100)).ButtonNo = 3;
		Tap(500, 100);
		Assert.Equal(3, AppController.CupWaffelNo);
		LoadsAfter(0.25f, 0.25f, 5);
	}

	[Fact]
	public void SwirlIsStoredAndPouringLoadsHalfASecondLater()
	{
		// ButtonNo 1 stores SwirlOrScoop 1, and level 6 follows between 0.25 and 0.5 s after the
		// tap.
		Wire(Button<ScoopOrSwirl>(360, 640)).ButtonNo = 1;
		Tap(360, 640);
		Assert.Equal(1, AppController.SwirlOrScoop);
		LoadsAfter(0.25f, 0.25f, 6);
	}

	[Fact]
	public void SwirlPouringStartsTheCupTapsPourAndItsEventLoadsDecoration()
	{
		// Flavour 2 and design 5 pick the sprites checked below; SwirlOrScoop 1 with CupWaffel 1
		// takes the swirl-in-cup path, so only the Cup animator is triggered.
		AppController.FlavorNo = 2;
		AppController.CupWaffelNo = 5;
		AppController.SwirlOrScoop = 1;
		AppController.CupWaffel = 1;
		Pouring pouring = Wire(Button<Pouring>(360, 640));
		Tap(360, 640);
		Assert.Equal("Flavors/Color2", SpriteOf(Named("BlankBg")));
		Assert.Equal("Flavors/Swirl2", SpriteOf(Named("CupSwirl")));
		Assert.Equal("Flavors/Scoop2", SpriteOf(Named("WaffelScoop")));
		Assert.Equal("WaffelCup/Cup5", SpriteOf(Named("CupObj")));
		Assert.Equal("WaffelCup/Waffel5", SpriteOf(Named("WaffelObj")));
		Assert.Equal(new[] { "Start_0", "Next", "Start_0" }, Anim(pouring.Cup).triggersSet);
		Assert.Empty(Anim(pouring.Waffel).triggersSet);

		// The CupAnim event ends the cup, and level 8 loads between 1.75 and 2 s later.
		pouring.gameObject.SendMessage("CupAnim");
		Assert.Equal("End", Last(Anim(pouring.Cup)));
		LoadsAfter(1.75f, 0.25f, 8);
	}

	[Fact]
	public void ScoopPouringOpensTheLidTapsTheSpoonAndHandsTheScoopToTheCone()
	{
		// SwirlOrScoop 2 with CupWaffel 2 takes the scoop-and-cone path; the three scoop sprites
		// are hidden so each one's appearance can be checked.
		AppController.SwirlOrScoop = 2;
		AppController.CupWaffel = 2;
		Pouring pouring = Wire(Button<Pouring>(360, 640));
		foreach (string hidden in new[] { "SpoonScoop", "WaffelScoop", "CupScoop" })
			Named(hidden).SetActive(false);
		Tap(360, 640);
		Assert.Equal("Start", Last(Anim(pouring.FridgeCap)));
		Assert.Equal(new[] { "Next" }, Anim(pouring.Spoon).triggersSet);
		// Both swirl objects are hidden and their renderers disabled, so no swirl shows on this
		// path.
		Assert.False(pouring.WaffelSwirl.activeSelf || pouring.CupSwirl.activeSelf);
		Assert.False(pouring.WaffelSwirl.renderer.enabled || pouring.CupSwirl.renderer.enabled);

		pouring.gameObject.SendMessage("SpoonScoopSpriteActive");
		Assert.True(pouring.SpoonScoop.activeSelf);
		// Once the spoon's scoop is turned off, within a second the cone holds the scoop, a second
		// later the spoon ends, and by the third second the cone has run End; level 8 then loads
		// between 1.75 and 2.25 s further on.
		pouring.gameObject.SendMessage("SpoonScoopSpriteDeactivate");
		Run(1);
		Assert.False(pouring.SpoonScoop.activeSelf || pouring.CupScoop.activeSelf);
		Assert.True(pouring.WaffelScoop.activeSelf);
		Run(1);
		Assert.Equal("End", Last(Anim(pouring.Spoon)));
		Run(1);
		Assert.Contains("End", Anim(pouring.Waffel).triggersSet);
		LoadsAfter(1.75f, 0.5f, 8);
	}

	/// <summary>
	/// A locked choice (flavour 5, cup 4, scoop 2, decoration item 3) that needs five plays, on
	/// its screen; the test then reads whether the choice was made.
	/// </summary>
	MonoBehaviour LockedChoice(int screen)
	{
		MonoBehaviour choice;
		switch (screen)
		{
			case 0:
				FlavorSelection flavour = Wire(Button<FlavorSelection>(360, 640));
				(flavour.ButtonNo, flavour.NoOfPlaysToUnlock, choice) = (5, 5, flavour);
				break;
			case 1:
				Select cup = Wire(Button<Select>(360, 640));
				(cup.ButtonNo, cup.NoOfPlaysToUnlock, choice) = (4, 5, cup);
				break;
			case 2:
				ScoopOrSwirl scoop = Wire(Button<ScoopOrSwirl>(360, 640));
				(scoop.ButtonNo, scoop.NoOfPlaysToUnlock, choice) = (2, 5, scoop);
				break;
			// Each decoration object gets a sprite and the eating script first; with Decoration 1
			// and ButtonNo 3, making the choice shows up in Chosen as a load of
			// Decoration/Candie3.
			default:
				DecorationTypeSelectionBtn_4 item = Wire(Button<DecorationTypeSelectionBtn_4>(360, 640));
				foreach (GameObject decoration in new[] { item.Candie, item.Cookie, item.Fruits, item.Jelly, item.Sprinkles, item.Syrup, item.Waffers })
					Eatable(decoration);
				(item.ButtonNo, item.NoOfPlaysToUnlock, choice) = (3, 5, item);
				AppController.Decoration = 1;
				break;
		}
		return choice;
	}

	/// <summary>
	/// Evaluates all four checks and returns the one for the screen, so indexes 0–3 must follow the
	/// case order in LockedChoice.
	/// </summary>
	static bool Chosen(int screen)
	{
		return new[] { AppController.FlavorNo == 5, AppController.CupWaffelNo == 4, AppController.SwirlOrScoop == 2, Asked("Resources.Load Decoration/Candie3") }[screen];
	}

	[Theory]
	[InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
	public void ALockedChoiceOpensTheDialogueAndAPurchaseUnlocksItOnTheNextFrame(int screen)
	{
		// Two plays against a need of five leave 5 − 2 = 3, the count the dialogue gets as toPlay.
		AppController.isPlayed = 2;
		LockedChoice(screen);
		Tap(360, 640);
		Assert.True(AppController.showPurchaseDialogue);
		Assert.Equal(3, AppController.toPlay);
		Assert.False(Chosen(screen));
		Assert.True(Named("Lock").activeSelf);

		// Closing the dialogue and marking the game purchased: one frame hides the lock, and the
		// next tap makes the choice without asking again.
		AppController.showPurchaseDialogue = false;
		AppController.isPurchased = 1;
		Engine.Step(0.1f);
		Assert.False(Named("Lock").activeSelf);
		Tap(360, 640);
		Assert.True(Chosen(screen));
		Assert.False(AppController.showPurchaseDialogue);
	}

	[Theory]
	[InlineData(0), InlineData(1), InlineData(2), InlineData(3)]
	public void ThePlayCountUnlocksAChoice(int screen)
	{
		// Five plays meet the need of five, so the first tap makes the choice with no dialogue.
		AppController.isPlayed = 5;
		LockedChoice(screen);
		Tap(360, 640);
		Assert.False(Named("Lock").activeSelf);
		Assert.True(Chosen(screen));
		Assert.False(AppController.showPurchaseDialogue);
	}
}
