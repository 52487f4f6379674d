/*
 * Draws a purchase dialog on every GUI pass while AppController.showPurchaseDialogue is set, and
 * sets AppController.isDialogue meanwhile. Its buy button logs an analytics event and calls
 * CallInApp.CallInAppFun. Its close button clears both flags, which stops the drawing.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class InAppDialogue : MonoBehaviour
{

	public virtual void Start() 
	{
		// Survives scene loads, so one instance keeps watching the shared flags.
		DontDestroyOnLoad(gameObject);
	}

	public virtual void Update() 
	{
	}

	public virtual void OnGUI() 
	{
		// OnGUI can run several times per frame, so the whole dialog is rebuilt on each pass.
		if (AppController.showPurchaseDialogue) {
			AppController.isDialogue = true;
			this.UnlockDialogue();
		}
	}

	public virtual void UnlockDialogue() 
	{
		// Rebuilt each pass to follow AppController.toPlay; for example, 3 yields "Make 3 more Ice
		// Cream...".
		this.inAppText = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Make ", AppController.toPlay), " more Ice Cream\n to unlock this item or\n pay $0.99 to unlock\n all game content");
		// Centred on the label style's background texture size, shifted up by getMHeight(half
		// height + 40).
		Rect rect = new Rect(Screen.width / 2 - AppController.getMWidth(this.newSkin.GetStyle("label").normal.background.width / 2), Screen.height / 2 - AppController.getMHeight(this.newSkin.GetStyle("label").normal.background.height / 2 + 40), AppController.getMWidth(this.newSkin.GetStyle("label").normal.background.width), AppController.getMHeight(this.newSkin.GetStyle("label").normal.background.height));
		GUI.BeginGroup(rect, string.Empty, this.newSkin.GetStyle("label"));
		// Changes the shared skin's style 2 on every draw.
		this.newSkin.customStyles[2].fontSize = (int) AppController.getMWidth(55);
		this.newSkin.customStyles[2].normal.textColor = Color.white;
		GUI.Label(new Rect(AppController.getMWidth(440), AppController.getMHeight(230), 0, 0), this.inAppText, this.newSkin.customStyles[2]);

		// Coordinates are relative to the group; the button takes its style texture's size.
		if (GUI.Button(new Rect(AppController.getMWidth(70), AppController.getMHeight(400), AppController.getMWidth(this.newSkin.customStyles[0].normal.background.width), AppController.getMHeight(this.newSkin.customStyles[0].normal.background.height)), string.Empty, this.newSkin.customStyles[0])) {
			if (AppController.SoundChk) {
				SoundPoolInit.activity.Call<int>("playSound", new System.Object[] {0, false});
			}
			GoogleAnalytics.GAActivity.Call("generateGAEvent", new System.Object[] {"UX", "Purchased", "Buy", null});
			CallInApp.CallInAppFun();
		}
		if (GUI.Button(new Rect(AppController.getMWidth(500), AppController.getMHeight(420), AppController.getMWidth(this.newSkin.customStyles[1].normal.background.width), AppController.getMHeight(this.newSkin.customStyles[1].normal.background.height)), string.Empty, this.newSkin.customStyles[1])) {
			if (AppController.SoundChk) {
				SoundPoolInit.activity.Call<int>("playSound", new System.Object[] {0, false});
			}
			// With both flags cleared, the next OnGUI pass skips the dialog.
			AppController.isDialogue = false;
			AppController.showPurchaseDialogue = false;
		}
		// Must pair with BeginGroup above.
		GUI.EndGroup();
	}

	public virtual void Main() 
	{
	}

	public GUISkin newSkin;

	private string inAppText;
}
