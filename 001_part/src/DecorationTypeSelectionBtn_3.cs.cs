/*
 * A touch arrow that steps through the variants of the decoration category held in
 * AppController.Decoration, from 1 for candy to 8 for wafers. Button 1 calls the category method
 * to step forward and button 2 to step back. Each method moves the shared
 * AppController.VariantIndex and then calls deactive before showing the single object for the new
 * index. The Detected latch allows only one step per touch: it is cleared on any touch that begins
 * and set again when that touch ends or is cancelled.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DecorationTypeSelectionBtn_3 : MonoBehaviour
{
    /// <summary>
    /// Only 1 (forward) and 2 (back) do anything; other values ignore the touch.
    /// </summary>
    public int BtnNo;
    /// <summary>
    /// Starts true so the first touch can register; Update clears it when a touch begins and
    /// restores it when that touch ends.
    /// </summary>
    public bool Detected;
    public GameObject Candie_1;
    public GameObject Candie_2;
    public GameObject Cookie_1;
    public GameObject Cookie_2;
    public GameObject Fruits_1;
    public GameObject Fruits_2;
    public GameObject Fruits_3;
    public GameObject Fruits_4;
    public GameObject Jelly_1;
    public GameObject Jelly_2;
    public GameObject Sprinkles_1;
    public GameObject Sprinkles_2;
    public GameObject Sprinkles_3;
    public GameObject Syrup_1;
    public GameObject Syrup_2;
    public GameObject Syrup_3;
    public GameObject Themes_1;
    public GameObject Waffers_1;

    public DecorationTypeSelectionBtn_3()
    {
        Detected = true;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Only single-finger input is handled; with zero or two or more touches, nothing happens
        // and the latch is not reset.
        if (Input.touchCount == 1)
        {
            // The screen point becomes a world point, and only x and y are kept so they can be
            // tested against 2D colliders.
            Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
            Vector2 touchPos = new Vector2(wp.x, wp.y);
            if (Input.GetTouch(0).phase == TouchPhase.Began && Detected)
            {
                // OverlapPoint returns one collider at that point, so the button reacts only when
                // its own collider is the one returned, not just any overlapping collider.
                if (this.collider2D == Physics2D.OverlapPoint(touchPos))
                {
                    // Each Decoration value maps to one category method, and the method itself
                    // reads BtnNo to pick the direction. A Decoration value outside 1..8 changes
                    // nothing.
                    if (BtnNo == 1)
                    {
                        if (AppController.Decoration == 1)
                            Candie();
                        if (AppController.Decoration == 2)
                            Fruits();
                        if (AppController.Decoration == 3)
                            Cookies();
                        if (AppController.Decoration == 4)
                            Syrup();
                        if (AppController.Decoration == 5)
                            Sprinkles();
                        if (AppController.Decoration == 6)
                            Jelly();
                        if (AppController.Decoration == 7)
                            Themes();
                        if (AppController.Decoration == 8)
                            Waffers();
                    }

                    // The same dispatch as for button 1. Only the BtnNo test inside each category
                    // method makes this a backward step.
                    if (BtnNo == 2)
                    {
                        if (AppController.Decoration == 1)
                            Candie();
                        if (AppController.Decoration == 2)
                            Fruits();
                        if (AppController.Decoration == 3)
                            Cookies();
                        if (AppController.Decoration == 4)
                            Syrup();
                        if (AppController.Decoration == 5)
                            Sprinkles();
                        if (AppController.Decoration == 6)
                            Jelly();
                        if (AppController.Decoration == 7)
                            Themes();
                        if (AppController.Decoration == 8)
                            Waffers();
                    }
                }
    
                // Cleared even when the touch missed this collider, so sliding onto the button
                // during the same touch does not count as a press.
                Detected = false;
            }
    
            // Re-arms the latch only when the touch ends or is cancelled, so holding a finger down
            // yields at most one step.
            if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
            {
                if (!Detected)
                    Detected = true;
            }
        }
    }

    /// <summary>
    /// AppController.VariantIndex is a step index shared by every category. For candy it ranges
    /// from 0 to 1, and stepping past either end does nothing.
    /// </summary>
    public virtual void Candie()
    {
        // Forward is allowed only while VariantIndex is below the last index, so it never goes
        // above 1 here.
        if (BtnNo == 1 && AppController.VariantIndex < 1)
        {
            // The index is incremented before it is tested, so going from 0 to 1 shows Candie_2.
            AppController.VariantIndex++;
            // The objects change only when the new index is one this method tests. The index is
            // shared, so its value on entry comes from whichever category last set it.
            if (AppController.VariantIndex == 1)
            {
                deactive();
                Candie_2.SetActive(true);
            }
        }

        // For example, VariantIndex=1 stepped back becomes 0, and then only Candie_1 is left
        // visible.
        if (BtnNo == 2 && AppController.VariantIndex > 0)
        {
            AppController.VariantIndex--;
            if (AppController.VariantIndex == 0)
            {
                deactive();
                Candie_1.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fruits has four variants, so VariantIndex runs from 0 to 3. For example, VariantIndex=2
    /// moved forward becomes 3 and shows Fruits_4, and moved back becomes 1 and shows Fruits_2.
    /// </summary>
    public virtual void Fruits()
    {
        if (BtnNo == 1 && AppController.VariantIndex < 3)
        {
            // After the increment, exactly one of the three checks below matches, because the
            // guard keeps the new index between 1 and 3.
            AppController.VariantIndex++;
            if (AppController.VariantIndex == 1)
            {
                deactive();
                Fruits_2.SetActive(true);
            }

            if (AppController.VariantIndex == 2)
            {
                deactive();
                Fruits_3.SetActive(true);
            }

            if (AppController.VariantIndex == 3)
            {
                deactive();
                Fruits_4.SetActive(true);
            }
        }

        if (BtnNo == 2 && AppController.VariantIndex > 0)
        {
            // The guard keeps the new index between 0 and 2, so index 3 (Fruits_4) is only reached
            // by stepping forward.
            AppController.VariantIndex--;
            if (AppController.VariantIndex == 0)
            {
                deactive();
                Fruits_1.SetActive(true);
            }

            if (AppController.VariantIndex == 1)
            {
                deactive();
                Fruits_2.SetActive(true);
            }

            if (AppController.VariantIndex == 2)
            {
                deactive();
                Fruits_3.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Cookies has two variants, with VariantIndex running from 0 to 1.
    /// </summary>
    public virtual void Cookies()
    {
        if (BtnNo == 1 && AppController.VariantIndex < 1)
        {
            // Works the same way as Candie: going from 0 to 1 shows Cookie_2, and from 1 to 0
            // shows Cookie_1.
            AppController.VariantIndex++;
            if (AppController.VariantIndex == 1)
            {
                deactive();
                Cookie_2.SetActive(true);
            }
        }

        if (BtnNo == 2 && AppController.VariantIndex > 0)
        {
            AppController.VariantIndex--;
            if (AppController.VariantIndex == 0)
            {
                deactive();
                Cookie_1.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Syrup has three variants, with VariantIndex running from 0 to 2.
    /// </summary>
    public virtual void Syrup()
    {
        if (BtnNo == 1 && AppController.VariantIndex < 2)
        {
            // For example, index 0 becomes 1 and shows Syrup_2, and index 1 becomes 2 and shows
            // Syrup_3. At 2, the guard stops any further step forward.
            AppController.VariantIndex++;
            if (AppController.VariantIndex == 1)
            {
                deactive();
                Syrup_2.SetActive(true);
            }

            if (AppController.VariantIndex == 2)
            {
                deactive();
                Syrup_3.SetActive(true);
            }
        }

        if (BtnNo == 2 && AppController.VariantIndex > 0)
        {
            // Stepping back from 2 gives 1 and Syrup_2, and from 1 gives 0 and Syrup_1.
            AppController.VariantIndex--;
            if (AppController.VariantIndex == 0)
            {
                deactive();
                Syrup_1.SetActive(true);
            }

            if (AppController.VariantIndex == 1)
            {
                deactive();
                Syrup_2.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Sprinkles has three variants, with VariantIndex running from 0 to 2.
    /// </summary>
    public virtual void Sprinkles()
    {
        if (BtnNo == 1 && AppController.VariantIndex < 2)
        {
            // Follows the same scheme as Syrup, using the three Sprinkles objects for indexes 0, 1
            // and 2.
            AppController.VariantIndex++;
            if (AppController.VariantIndex == 1)
            {
                deactive();
                Sprinkles_2.SetActive(true);
            }

            if (AppController.VariantIndex == 2)
            {
                deactive();
                Sprinkles_3.SetActive(true);
            }
        }

        if (BtnNo == 2 && AppController.VariantIndex > 0)
        {
            AppController.VariantIndex--;
            if (AppController.VariantIndex == 0)
            {
                deactive();
                Sprinkles_1.SetActive(true);
            }

            if (AppController.VariantIndex == 1)
            {
                deactive();
                Sprinkles_2.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Jelly has two variants, with VariantIndex running from 0 to 1.
    /// </summary>
    public virtual void Jelly()
    {
        if (BtnNo == 1 && AppController.VariantIndex < 1)
        {
            // Follows the same scheme as Candie, using Jelly_1 for index 0 and Jelly_2 for index
            // 1.
            AppController.VariantIndex++;
            if (AppController.VariantIndex == 1)
            {
                deactive();
                Jelly_2.SetActive(true);
            }
        }

        if (BtnNo == 2 && AppController.VariantIndex > 0)
        {
            AppController.VariantIndex--;
            if (AppController.VariantIndex == 0)
            {
                deactive();
                Jelly_1.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Themes has a single variant, so either arrow shows the same object and VariantIndex is
    /// left unchanged.
    /// </summary>
    public virtual void Themes()
    {
        // Runs for either button, because this method never reads BtnNo.
        deactive();
        Themes_1.SetActive(true);
    }

    /// <summary>
    /// Waffers has a single variant, so either arrow shows the same object and VariantIndex is
    /// left unchanged.
    /// </summary>
    public virtual void Waffers()
    {
        deactive();
        Waffers_1.SetActive(true);
    }

    /// <summary>
    /// Hides all 18 variant objects so that the SetActive(true) that follows leaves exactly one
    /// visible. Every field must be assigned, because each one is touched on every call.
    /// </summary>
    public virtual void deactive()
    {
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

    public virtual void Main()
    {
    }
}
