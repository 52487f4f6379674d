/*
 * Lets a single finger drag this object in 2D. The offset is stored when the touch begins, so the
 * object keeps its position relative to the finger instead of jumping to it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ItemDrag : MonoBehaviour
{
    private bool detected;
    private Vector2 offset;

    public ItemDrag()
    {
    }

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // While a dialogue is open, eating is under way or Done has been pressed, dragging is off.
        // The detected flag keeps its value during that time.
        if (!AppController.isDialogue && !AppController.isEating && !AppController.isDone)
        {
            if (Input.touchCount == 1)
            {
                Vector3 wp = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
                Vector2 touchPos = new Vector2(wp.x, wp.y);
                if (Input.GetTouch(0).phase == TouchPhase.Began && !detected &&
                    this.collider2D == Physics2D.OverlapPoint(touchPos))
                {
                    // For example, with the object at (2,1) and a touch at (1.5,1), the offset is
                    // (0.5,0). A later touch at (3,2) then puts the object at (3.5,2).
                    offset = new Vector2(transform.position.x - touchPos.x, transform.position.y - touchPos.y);
                    detected = true;
                }

                if (Input.GetTouch(0).phase == TouchPhase.Moved && detected)
                    transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
                if (Input.GetTouch(0).phase == TouchPhase.Stationary && detected)
                    transform.position = new Vector3(touchPos.x + offset.x, touchPos.y + offset.y, transform.position.z);
                if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)
                    detected = false;
            }
            else
                detected = false;
        }
    }

    public virtual void Main()
    {
    }
}
