// Plays Unity's part for the start of the game: builds the loading scene and the main menu with
// the game's scripts on their objects, taps Sound and then Play, and prints what happened.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The new GameObject also gets a Transform first, and the component takes the object's name.
	/// </summary>
	static T Add<T>(string objectName) where T : Component
	{
		return (T)new GameObject(objectName).AddComponent(typeof(T));
	}

	/// <summary>
	/// A unit is 100 pixels on the 720 x 1280 screen with the origin at its centre, so (360, 700)
	/// becomes world (0, 0.6). The BoxCollider2D is one unit square round that point, which is what
	/// lets Physics2D find the button under a tap.
	/// </summary>
	static TouchBtn MenuButton(int buttonNo, float x, float y, GameObject soundBtn, GameObject musicBtn)
	{
		TouchBtn button = Add<TouchBtn>("Button" + buttonNo);
		button.gameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector2(x, y));
		button.gameObject.AddComponent(typeof(BoxCollider2D));
		button.ButtonNo = buttonNo;
		button.SoundBtn = soundBtn;
		button.MusicBtn = musicBtn;
		return button;
	}

	static GameObject SpriteObject(string objectName, string path)
	{
		GameObject obj = new GameObject(objectName);
		((SpriteRenderer)obj.AddComponent(typeof(SpriteRenderer))).sprite = (Sprite)Resources.Load(path, typeof(Sprite));
		return obj;
	}

	static GUIStyle Style(int width, int height)
	{
		GUIStyle style = new GUIStyle();
		style.normal.background = new Texture2D(width, height);
		return style;
	}

	/// <summary>
	/// GetMouseButtonDown is true only in the Began frame, so one tap presses a GUI button once.
	/// Clearing afterwards keeps later frames from still seeing an Ended touch.
	/// </summary>
	static void Tap(float x, float y)
	{
		Input.SetTouch(new Vector2(x, y), TouchPhase.Began);
		Engine.Step(0.1f);
		Input.SetTouch(new Vector2(x, y), TouchPhase.Ended);
		Engine.Step(0.1f);
		Input.ClearTouch();
	}

	static void Main()
	{
		// This is read before any Step runs, so it reflects the prefs file as the run found it and
		// not what scene 0's scripts then write.
		bool firstRun = !PlayerPrefs.HasKey("Played");

		// Scene 0: the loading screen and the objects that live for the whole game.
		Add<GoogleAnalytics>("GoogleAnalytics");
		Add<SoundPoolInit>("SoundPoolInit");
		Add<ChartBoostInit>("ChartBoostInit");
		Add<GamePlayedCount>("GamePlayedCount");
		Add<SoundInit>("GamePlayM").SoundClip = new AudioClip();
		Add<Purchased>("Purchased");
		GUISkin skin = new GUISkin();
		skin.label = Style(600, 500);
		skin.customStyles = new[] { Style(200, 80), Style(80, 80), Style(0, 0) };
		Add<InAppDialogue>("InAppDialogue").newSkin = skin;
		Add<LoadingScreen>("LoadingScreen");
		// LoadLevel destroys every object not kept by DontDestroyOnLoad, so only scene 0's kept
		// objects live on into the menu.
		while (Application.loadedLevel != 1)
			Engine.Step(0.1f);

		// Scene 1: the main menu.
		GameObject soundBtn = SpriteObject("SoundBtn", "MainMenu/SoundBtn");
		GameObject musicBtn = SpriteObject("MusicBtn", "MainMenu/MusicBtn");
		MenuButton(1, 360, 700, soundBtn, musicBtn);
		MenuButton(2, 200, 300, soundBtn, musicBtn);
		MenuButton(3, 360, 500, soundBtn, musicBtn);
		MenuButton(4, 520, 300, soundBtn, musicBtn);
		Add<EscapeButton>("EscapeButton").CurrentLevel = 1;
		Add<ChartBoostCall>("ChartBoostCall").AdMobInt = Add<AdMob>("AdMobInt").gameObject;
		Add<GAScreenLog>("GAScreenLog").screenName = "MainMenu";
		// Components added at frame N wake on the step to N + 1 and start in that same step, so
		// this one frame readies the whole menu before the taps.
		Engine.Step(0.1f);
		// Each tap lands on the centre of a button placed by MenuButton: (200, 300) is Button2 and
		// (360, 700) is Button1.
		Tap(200, 300);
		Tap(360, 700);
		while (Application.loadedLevel != 2)
			Engine.Step(0.1f);

		Console.WriteLine();
		Console.WriteLine(firstRun ? "First run: play count and purchase state seeded" : "Later run: saved play count read back");
		Console.WriteLine("Played: " + PlayerPrefs.GetInt("Played") + ", Purchased: " + PlayerPrefs.GetInt("Purchased"));
		// The stub's Resources.Load names each sprite after its path, so this shows which button
		// art is loaded.
		Console.WriteLine("SoundChk: " + AppController.SoundChk + " (sprite " + ((SpriteRenderer)soundBtn.GetComponent(typeof(SpriteRenderer))).sprite.name + ")");
		// Substring(10) drops the ten characters of "LoadLevel ", which leaves only the level
		// index.
		Console.WriteLine("Levels loaded: " + string.Join(", ", Engine.records.Where(r => r.StartsWith("LoadLevel")).Select(r => r.Substring(10))));
		// showInterstitial removes a location from the cache, so true means it was cached and not
		// yet shown.
		Console.WriteLine("Interstitials cached: GameLoopEnd " + ChartBoostAndroid.hasCachedInterstitial("GameLoopEnd") + ", MainMenu " + ChartBoostAndroid.hasCachedInterstitial("MainMenu"));
	}
}
