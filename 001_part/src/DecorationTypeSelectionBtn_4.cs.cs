/*
 * A tappable decoration choice that applies sprite number ButtonNo to the object for the category
 * in AppController.Decoration. Start caches each category's SpriteRenderer and its an component.
 * When tapped, Update checks whether the button is unlocked: buttons 1 and 2 are always open, and
 * 3 to 15 need enough plays or a purchase. An unlocked button calls chk, which loads the sprite,
 * shows the object and calls an.CreateDummySprite so eating works on the new image. A locked
 * button calls Failed, which sets the shared fields that drive a purchase dialog.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DecorationTypeSelectionBtn_4 : MonoBehaviour
{
    /// <summary>
    /// Selects both the unlock rule and the asset suffix; for example, ButtonNo 7 with Decoration 2
    /// loads "Decoration/Fruit7". Values outside 1..15 do nothing.
    /// </summary>
    public int ButtonNo;
    /// <summary>
    /// Allows one action per touch. It is cleared when a touch begins and restored when that touch
    /// ends or is cancelled.
    /// </summary>
    public bool Detected;
    public GameObject Candie;
    private SpriteRenderer CandieSprite;
    public GameObject Cookie;
    private SpriteRenderer CookieSprite;
    public GameObject Fruits;
    private SpriteRenderer FruitsSprite;
    public GameObject Jelly;
    private SpriteRenderer JellySprite;
    public GameObject Sprinkles;
    private SpriteRenderer SprinklesSprite;
    public GameObject Syrup;
    private SpriteRenderer SyrupSprite;
    public GameObject Themes;
    private SpriteRenderer ThemesSprite;
    public GameObject Waffers;
    private SpriteRenderer WaffersSprite;
    /// <summary>
    /// The an components are the erasable copies of each category's sprite. Themes has no such
    /// component, so a theme is never rebuilt for eating.
    /// </summary>
    private an CandieEating;
    private an CookieEating;
    private an FruitsEating;
    private an JellyEating;
    private an SprinklesEating;
    private an SyrupEating;
    private an WaffersEating;
    /// <summary>
    /// Hidden by Start or Update once the button counts as unlocked. Nothing here shows it again.
    /// </summary>
    public GameObject Lock;
    /// <summary>
    /// A play count threshold compared with AppController.isPlayed, which FinalEating increments.
    /// For example, a value of 3 unlocks the button once isPlayed is 3 or more.
    /// </summary>
    public int NoOfPlaysToUnlock;

    public DecorationTypeSelectionBtn_4()
    {
        Detected = true;
    }

    public virtual void Start()
    {
        // Components are looked up once here, so every category object must already have a
        // SpriteRenderer. Every category except Themes must also have an an component.
        CandieSprite = (SpriteRenderer)Candie.GetComponent(typeof(SpriteRenderer));
        CookieSprite = (SpriteRenderer)Cookie.GetComponent(typeof(SpriteRenderer));
        FruitsSprite = (SpriteRenderer)Fruits.GetComponent(typeof(SpriteRenderer));
        JellySprite = (SpriteRenderer)Jelly.GetComponent(typeof(SpriteRenderer));
        SprinklesSprite = (SpriteRenderer)Sprinkles.GetComponent(typeof(SpriteRenderer));
        SyrupSprite = (SpriteRenderer)Syrup.GetComponent(typeof(SpriteRenderer));
        ThemesSprite = (SpriteRenderer)Themes.GetComponent(typeof(SpriteRenderer));
        WaffersSprite = (SpriteRenderer)Waffers.GetComponent(typeof(SpriteRenderer));
        CandieEating = (an)Candie.GetComponent(typeof(an));
        CookieEating = (an)Cookie.GetComponent(typeof(an));
        FruitsEating = (an)Fruits.GetComponent(typeof(an));
        JellyEating = (an)Jelly.GetComponent(typeof(an));
        SprinklesEating = (an)Sprinkles.GetComponent(typeof(an));
        SyrupEating = (an)Syrup.GetComponent(typeof(an));
        WaffersEating = (an)Waffers.GetComponent(typeof(an));
        // The == || > pair means isPlayed >= NoOfPlaysToUnlock. A purchase (isPurchased == 1)
        // unlocks the button regardless of plays.
        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
            Lock.SetActive(false);
    }

    public virtual void Update()
    {
        // Checked every frame, so a purchase made during the scene removes the lock without a
        // reload.
        if (AppController.isPurchased == 1)
            Lock.SetActive(false);
        // While a dialogue is open, touches are ignored entirely, and the latch is not reset
        // either.
        if (!AppController.isDialogue && Input.touchCount == 1)
        {
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 touchPos = new Vector2(wp.x, wp.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && Detected)
            {
                // The button reacts only if OverlapPoint returns this button's own collider at the
                // touch point.
                if (this.collider2D == Physics2D.OverlapPoint(touchPos))
                {
                    // Plays sound index 0 through the Java activity held by SoundPoolInit, but
                    // only when sound is enabled.
                    if (AppController.SoundChk)
                        SoundPoolInit.activity.Call<int>("playSound", new object[]
                        {
                            0,
                            false
                        });
                    // Buttons 1 and 2 skip the unlock check.
                    if (ButtonNo == 1)
                        chk();
                    if (ButtonNo == 2)
                        chk();
                    // Buttons 3 to 15 repeat the same test as Start; for example,
                    // NoOfPlaysToUnlock 5 with isPlayed 4 and no purchase goes to Failed.
                    if (ButtonNo == 3)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 4)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 5)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 6)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 7)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 8)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 9)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 10)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 11)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 12)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 13)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 14)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                    if (ButtonNo == 15)
                        if (AppController.isPlayed == NoOfPlaysToUnlock || AppController.isPlayed > NoOfPlaysToUnlock || AppController.isPurchased == 1)
                            chk();
                        else
                            Failed();
                }

                // Cleared even after a miss, so a touch that begins elsewhere cannot trigger the
                // button by sliding onto it.
                Detected = false;
            }

            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (!Detected)
                    Detected = true;
            }
        }
    }

    /// <summary>
    /// Only the branch for the current Decoration value runs. The sprite must be assigned before
    /// CreateDummySprite, because that call copies whatever sprite the renderer holds at that
    /// moment.
    /// </summary>
    public virtual void chk()
    {
        if (AppController.Decoration == 1)
        {
            // RuntimeServices.op_Addition joins the strings and the int, giving
            // "Decoration/Candie" followed by ButtonNo. Resources.Load returns null if no such
            // asset exists, but CreateDummySprite reads the sprite's texture next, so the asset
            // must exist.
            CandieSprite.sprite =
                (Sprite)
                Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Decoration/", "Candie"),
                                                            ButtonNo), typeof(Sprite));
            Candie.SetActive(true);
            // Rebuilds the erasable texture from the new sprite, so any earlier bites are
            // discarded and eating starts from the full image.
            CandieEating.CreateDummySprite();
        }

        if (AppController.Decoration == 2)
        {
            FruitsSprite.sprite =
                (Sprite)
                Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Decoration/", "Fruit"), ButtonNo
                    ), typeof(Sprite));
            Fruits.SetActive(true);
            FruitsEating.CreateDummySprite();
        }

        if (AppController.Decoration == 3)
        {
            CookieSprite.sprite =
                (Sprite)
                Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Decoration/", "Cookie"), ButtonNo
                    ), typeof(Sprite));
            Cookie.SetActive(true);
            CookieEating.CreateDummySprite();
        }

        if (AppController.Decoration == 4)
        {
            SyrupSprite.sprite =
                (Sprite)
                Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Decoration/", "Syrup"), ButtonNo
                    ), typeof(Sprite));
            Syrup.SetActive(true);
            SyrupEating.CreateDummySprite();
        }

        if (AppController.Decoration == 5)
        {
            SprinklesSprite.sprite =
                (Sprite)
                Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Decoration/", "Sprinkle"),
                                                            ButtonNo), typeof(Sprite));
            Sprinkles.SetActive(true);
            SprinklesEating.CreateDummySprite();
        }

        if (AppController.Decoration == 6)
        {
            JellySprite.sprite =
                (Sprite)
                Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Decoration/", "Jelly"), ButtonNo
                    ), typeof(Sprite));
            Jelly.SetActive(true);
            JellyEating.CreateDummySprite();
        }

        if (AppController.Decoration == 7)
        {
            // Only a sprite swap happens for themes; with no an component here, no erasable copy
            // is made.
            ThemesSprite.sprite =
                (Sprite)
                Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Decoration/", "Theme"), ButtonNo
                    ), typeof(Sprite));
            Themes.SetActive(true);
        }

        if (AppController.Decoration == 8)
        {
            WaffersSprite.sprite =
                (Sprite)
                Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Decoration/", "Waffer"), ButtonNo
                    ), typeof(Sprite));
            Waffers.SetActive(true);
            WaffersEating.CreateDummySprite();
        }
    }

    public virtual void Failed()
    {
        // Stores how many plays are still needed; for example, NoOfPlaysToUnlock 5 with isPlayed 2
        // gives toPlay 3. The dialog itself is driven by showPurchaseDialogue.
        AppController.toPlay = NoOfPlaysToUnlock - AppController.isPlayed;
        AppController.showPurchaseDialogue = true;
    }

    public virtual void Main()
    {
    }
}
