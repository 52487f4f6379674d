/*
 * Checks the loading screen and main menu scripts. Each test adds a script, steps frames or taps,
 * and reads the prefs, AppController statics and loaded level. It also reads the records Engine
 * keeps of platform calls such as analytics events, ads, sounds and opened links.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Loading screen, play count, music, ads, analytics and the main menu.
/// </summary>
public class StartTests : Play
{
	/// <summary>
	/// Menu buttons differ only by ButtonNo (in these tests 1 play, 2 sound, 3 more games, 4 rate
	/// us), and each gets sprite objects for SoundBtn and MusicBtn.
	/// </summary>
	static TouchBtn MenuButton(int buttonNo, float x, float y)
	{
		TouchBtn button = Button<TouchBtn>(x, y);
		button.ButtonNo = buttonNo;
		button.SoundBtn = Obj(typeof(SpriteRenderer));
		button.MusicBtn = Obj(typeof(SpriteRenderer));
		return button;
	}

	[Fact]
	public void LoadingScreenLoadsTheMenuFiveSecondsAfterItStarts()
	{
		Add<LoadingScreen>();
		// Level 1 is not loaded after 4.5 s and is loaded by 5.5 s.
		LoadsAfter(4.5f, 1, 1);
	}

	[Fact]
	public void PlayCountIsSeededOnAFirstRunAndReadBackLater()
	{
		// With empty prefs, the first count stores Played 1 and Purchased 0 and sends the
		// GamePlayed 1 event.
		Add<GamePlayedCount>();
		Engine.Step(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("Played"));
		Assert.Equal(0, PlayerPrefs.GetInt("Purchased"));
		Assert.True(Asked("android generateGAEvent UX GamePlayed 1 null"));
		PlayerPrefs.SetInt("Played", 4);
		PlayerPrefs.SetInt("Purchased", 1);
		// A later run reads the stored values back unchanged: Played 4 gives isPlayed 4 and
		// Purchased 1 gives isPurchased 1.
		Add<GamePlayedCount>();
		Engine.Step(0.1f);
		Assert.Equal(4, AppController.isPlayed);
		Assert.Equal(1, AppController.isPurchased);
	}

	[Fact]
	public void MusicStartsOnceAndKeepsAcrossScenesUntilAudioRemovesIt()
	{
		// The music object is named GamePlayM so Audio can find it; after a level load it still
		// loops its clip, and a second SoundInit gets no AudioSource of its own.
		SoundInit music = Add<SoundInit>(new GameObject("GamePlayM"));
		music.SoundClip = new AudioClip();
		Engine.Step(0.1f);
		Application.LoadLevel(1);
		SoundInit again = Add<SoundInit>();
		Engine.Step(0.1f);
		AudioSource source = music.audio;
		Assert.True(source && source.isPlaying && source.loop);
		Assert.Same(music.SoundClip, source.clip);
		Assert.Null(again.audio);

		// Audio removes GamePlayM, after which a new SoundInit starts the music again.
		Add<Audio>();
		Engine.Step(0.1f);
		Assert.Null(GameObject.Find("GamePlayM"));
		SoundInit restarted = Add<SoundInit>();
		Engine.Step(0.1f);
		Assert.True(restarted.audio.isPlaying);
	}

	[Fact]
	public void ChartboostStartsOnceAndTheMenuShowsItsAdOnceAfterARound()
	{
		Add<ChartBoostInit>();
		// Two init scripts still record only one Chartboost start.
		Add<ChartBoostInit>();
		Engine.Step(0.1f);
		Assert.Single(Engine.records, record => record.StartsWith("chartboost init"));

		ChartBoostAndroid.cacheInterstitial("MainMenu");
		AppController.chartBoostMainMenu = true;
		// Two menu visits with the flag set show the cached MainMenu ad once and never fall back
		// to AdMob.
		for (int visit = 0; visit < 2; visit++)
		{
			Add<ChartBoostCall>().AdMobInt = Add<AdMob>().gameObject;
			Engine.Step(0.1f);
		}
		Assert.Single(Engine.records, record => record == "chartboost show MainMenu");
		Assert.False(Asked("admob interstitial"));

		// A third visit with the flag set again shows the AdMob interstitial.
		AppController.chartBoostMainMenu = true;
		Add<ChartBoostCall>().AdMobInt = Add<AdMob>().gameObject;
		Engine.Step(0.1f);
		Assert.True(Asked("admob interstitial"));
	}

	[Fact]
	public void AnalyticsTakesTheActivityAndLogsTheScreen()
	{
		Add<GAScreenLog>().screenName = "MainMenu";
		Engine.Step(0.1f);
		Assert.NotNull(GoogleAnalytics.GAActivity);
		Assert.True(Asked("android generateGAScreenView MainMenu"));
	}

	[Fact]
	public void PlayCachesBothInterstitialsAndLoadsTheFlavours()
	{
		// Play loads level 2, caches both interstitials and plays click sound 0.
		MenuButton(1, 360, 640);
		Tap(360, 640);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(ChartBoostAndroid.hasCachedInterstitial("GameLoopEnd"));
		Assert.True(ChartBoostAndroid.hasCachedInterstitial("MainMenu"));
		Assert.True(Asked("android playSound 0 False"));
	}

	[Fact]
	public void SoundButtonTogglesClickSoundsAndItsSprite()
	{
		TouchBtn sound = MenuButton(2, 360, 640);
		Tap(360, 640);
		Assert.False(AppController.SoundChk);
		Assert.Equal("MainMenu/SoundBtnOff", SpriteOf(sound.SoundBtn));
		// Records are cleared so the check below sees only the second tap, made while SoundChk is
		// false, which records no click.
		Engine.records.Clear();
		Tap(360, 640);
		Assert.False(Asked("android playSound 0 False"));
		Assert.True(AppController.SoundChk);
		Assert.Equal("MainMenu/SoundBtn", SpriteOf(sound.SoundBtn));
	}

	[Fact]
	public void SoundButtonStartsOffWhileAudioIsPaused()
	{
		// With audio paused before the first frame, the sound button starts with its off sprite.
		AudioListener.pause = true;
		TouchBtn sound = MenuButton(2, 360, 640);
		Engine.Step(0.1f);
		Assert.Equal("MainMenu/SoundBtnOff", SpriteOf(sound.SoundBtn));
	}

	[Fact]
	public void MoreGamesAndRateUsSendTheirEventAndOpenTheStore()
	{
		MenuButton(3, 100, 100);
		MenuButton(4, 600, 100);
		// Each tap sends its analytics event and opens its store page.
		Tap(100, 100);
		Assert.True(Asked("android generateGAEvent UX touch MoreGames null"));
		Assert.True(Asked("OpenURL market://search?q=pub:Sample+Studio"));
		Tap(600, 100);
		Assert.True(Asked("android generateGAEvent UX touch RateUs null"));
		Assert.True(Asked("OpenURL market://details?id=com.example.icecreammakertwo"));
	}

	[Fact]
	public void BackStepsBackOrQuitsFromTheMenuAndPauseFollowsTheSoundFlag()
	{
		// From level 3, Back loads level 2, and pause is set to the opposite of SoundChk.
		Add<EscapeButton>().CurrentLevel = 3;
		AppController.SoundChk = false;
		Input.PressKey(KeyCode.Escape);
		Engine.Step(0.1f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(AudioListener.pause);

		// From level 1, Back quits instead: the loaded level stays 2, and with SoundChk true the
		// audio is unpaused.
		Add<EscapeButton>().CurrentLevel = 1;
		AppController.SoundChk = true;
		Input.PressKey(KeyCode.Escape);
		Engine.Step(0.1f);
		Assert.True(Asked("Quit"));
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(AudioListener.pause);
	}
}
