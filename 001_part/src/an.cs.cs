/*
 * Makes a sprite erasable by bites. CreateDummySprite copies the current sprite's texture into a
 * new Texture2D and shows that copy. While AppController.isEating is true, Update passes taps on
 * this collider to Eating. Eating stamps dummyTexture around the tap and makes the copy's pixels
 * transparent wherever the brush is transparent.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Mathf = UnityEngine.Mathf;

[Serializable]
public class an : MonoBehaviour
{
    /// <summary>
    /// The bite shape. Only its fully transparent pixels (alpha 0) remove pixels, and the brush is
    /// centred on the tap.
    /// </summary>
    public Texture2D dummyTexture;
    private Sprite originalSprite;
    private Texture2D originalTextureDummy;
    private Texture2D maskedTexture;
    private Color colorPixel;
    private bool detected;

    public an()
    {
    }

    public virtual void Awake()
    {
        // Runs on wake so that the first image is erasable. DecorationTypeSelectionBtn_4 calls
        // this again after each sprite swap.
        CreateDummySprite();
    }

    public virtual void CreateDummySprite()
    {
        // The source texture is read with GetPixels, so it must be readable. Erasing changes only
        // the copy and never the loaded asset.
        originalSprite = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite;
        int width = originalSprite.texture.width;
        int height = originalSprite.texture.height;
        originalTextureDummy = new Texture2D(width, height);
        // Copies the whole texture from (0,0), so the copy is the same size and
        // originalSprite.rect is still valid for it.
        originalTextureDummy.SetPixels(originalSprite.texture.GetPixels(0, 0, width, height));
        originalTextureDummy.Apply();
        ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite =
            Sprite.Create(originalTextureDummy, originalSprite.rect, new Vector2(0.5f, 0.5f),
                          100);
        // From here on this refers to the copy, which Eating edits in place.
        maskedTexture = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite.texture;
    }

    public virtual void Update()
    {
        if (AppController.isEating)
        {
            Vector3 wp;
            Vector2 touchPos;
            Collider2D[] colliders;
            int i;
            if (Input.touchCount == 1)
            {
                wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                touchPos = new Vector2(wp.x, wp.y);
                // OverlapPointAll finds every collider at the point. Each an instance whose
                // collider is among them takes its own bite, even when objects overlap.
                if (Input.GetTouch(0).phase == TouchPhase.Began && !detected)
                {
                    colliders = Physics2D.OverlapPointAll(touchPos);
                    for (i = 0; i < Extensions.get_length(colliders); i++)
                        if (colliders[i] == this.collider2D)
                        {
                            // The screen position passed to Eating comes from Input.mousePosition,
                            // not from the touch.
                            Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                            detected = true;
                        }

                    // The bite sound plays only when OverlapPoint returns this collider and sound
                    // is enabled.
                    if (this.collider2D == Physics2D.OverlapPoint(touchPos) && AppController.SoundChk)
                        SoundPoolInit.activity.Call<int>("playSound", new object[]
                        {
                            1,
                            false
                        });
                }

                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                    if (detected)
                        detected = false;
            }
            else
                detected = false;

            // The mouse path runs off Android only, and an object takes at most one bite per press
            // because of the break.
            if (Input.GetMouseButtonDown(0) && Application.platform != RuntimePlatform.Android)
            {
                wp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                touchPos = new Vector2(wp.x, wp.y);
                if (!detected)
                {
                    colliders = Physics2D.OverlapPointAll(touchPos);
                    for (i = 0; i < Extensions.get_length(colliders); i++)
                        if (colliders[i] == this.collider2D)
                        {
                            Debug.Log(RuntimeServices.op_Addition("I found you", transform.name));
                            Eating(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                            break;
                        }

                    detected = true;
                }
            }
            else
                detected = false;
        }
    }

    public virtual void Eating(Vector2 touchPos)
    {
        Vector3 centreScreen = Camera.main.WorldToScreenPoint(transform.position);
        Vector2 centre = new Vector2(centreScreen.x, centreScreen.y);
        // The screen-space corner of the image is the centre minus half its size, with the size
        // scaled by AppController.getMWidth and getMHeight.
        Vector2 corner = new Vector2(centre.x - AppController.getMWidth(maskedTexture.width) / 2,
                                     centre.y - AppController.getMHeight(maskedTexture.height) / 2);
        Vector2 touchOffset = new Vector2(touchPos.x - corner.x, touchPos.y - corner.y);
        for (int i = 0; i < dummyTexture.width; i++)
        {
            for (int j = 0; j < dummyTexture.height; j++)
            {
                // The tap offset is mapped back to texel coordinates by getRWidth and getRHeight,
                // then shifted by half the brush size. For example, a 64x64 brush at texel
                // (100,50) covers x from 68 to 131 and y from 18 to 81.
                Vector2 pixel =
                    new Vector2(Mathf.FloorToInt(AppController.getRWidth(touchOffset.x)) - dummyTexture.width / 2 + i,
                                Mathf.FloorToInt(AppController.getRHeight(touchOffset.y)) - dummyTexture.height / 2 + j);
                // Only pixels inside the texture are changed.
                if (dummyTexture.GetPixel(i, j).a == 0 && !(pixel.x >= maskedTexture.width) &&
                    !(pixel.x < 0) && !(pixel.y >= maskedTexture.height) && !(pixel.y < 0))
                {
                    colorPixel = maskedTexture.GetPixel(Mathf.FloorToInt(pixel.x), Mathf.FloorToInt(pixel.y));
                    // Only alpha is set to 0, so the texel's colour stays stored.
                    colorPixel.a = 0;
                    maskedTexture.SetPixel(Mathf.FloorToInt(pixel.x), Mathf.FloorToInt(pixel.y), colorPixel);
                }
            }
        }

        // Sends all the pixel edits to the GPU in one upload after the loop, instead of once per
        // pixel.
        maskedTexture.Apply();
    }

    public virtual void Main()
    {
    }
}
