/*
 * Turns a GUITexture into a press-and-release button that other scripts poll. isEnter stays true
 * while a press that began on the button is held. isClick is set on release over the button and
 * stays set until a caller clears it or a new press begins. Update reads touches on Android and
 * the mouse elsewhere, then changes the tint only when the state changes. isTexturePos maps the
 * texture into the assigned camera's viewport and tests the point against its pixel rect.
 */
using UnityEngine;

public class Button : MonoBehaviour {
    public bool isEnter;

    public bool isClick;

    /// <summary>
    /// While this is false, Update returns at once, so isEnter, isClick and the tint stay frozen.
    /// </summary>
    public bool isAccepetInput = true;

    public bool canChangeColor = true;

    Vector3 normalScale;

    Rect normalPixelInset;

    Color32 normalColor = new Color32(128, 128, 128, 128);

    Color32 activedColor = new Color32(64, 64, 64, 128);

    public Camera BtCamera;

    /// <summary>
    /// These multipliers scale the screen-pixel start and end edges of the hit rect. A start x of
    /// 400 with a leftScale of 0.9 becomes 360, which widens the area 40 pixels to the left.
    /// </summary>
    public float leftScale = 1f;

    public float rightScale = 1f;

    public float topScale = 1f;

    public float bottomScale = 1f;

    /// <summary>
    /// These flags make SetNormal and SetActived run once per transition instead of on every frame.
    /// </summary>
    bool hasSetNormal = false;

    bool hasSetActive = false;

	// Use this for initialization
	void Start () {
        normalScale = transform.localScale;

        // The hit size uses this width and height saved at Start, while the offsets come from the
        // live pixelInset.
        normalPixelInset = guiTexture.pixelInset;
	}
	
	// Update is called once per frame
	void Update () {

        if (!isAccepetInput)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                // A single touch is handled directly. With two touches, the first one over the
                // button wins, checking touch 0 first. With more than two, nothing is handled and
                // isEnter keeps its value.
                if (Input.touchCount == 1)
                {
                    TouchEvent(Input.GetTouch(0));
                }
                else if (Input.touchCount == 2)
                {
                    if (isTexturePos(Input.GetTouch(0).position, BtCamera))
                    {
                        TouchEvent(Input.GetTouch(0));
                    }
                    else if (isTexturePos(Input.GetTouch(1).position, BtCamera))
                    {
                        TouchEvent(Input.GetTouch(1));
                    }
                }
            }
            else
            {
                // Lifting every finger clears the pressed state, even without an Ended phase.
                isEnter = false;
            }
        }
        else
        {
            HitEvent();
        }

        if (canChangeColor && isEnter)
        {
            if(!hasSetActive)
            {
                hasSetActive=true;
                hasSetNormal=false;
                SetActived();
            }
        }
        else
        {
            if(!hasSetNormal)
            {
                hasSetNormal=true;
                hasSetActive=false;
                SetNormal();
            }
        }
	}

    void SetNormal()
    {
        guiTexture.color = normalColor;

        // Besides the tint, SetNormal restores the scale recorded at Start.
        transform.localScale = normalScale;
    }

    void SetActived()
    {
        guiTexture.color = activedColor;
    }

    void TouchEvent(Touch touch)
    {
        Vector2 pos = touch.position;

        if (touch.phase == TouchPhase.Began)
        {
            if (isTexturePos(pos, BtCamera))
            {
                isEnter = true;

                if (MonoInstance<AudioController>.instance != null)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.Button_Press);
                }

            }
            else
            {
                isEnter = false;
            }

            // Each new press clears any click that no caller has consumed yet.
            isClick = false;
        }

        if (touch.phase == TouchPhase.Moved)
        {
            // Moving off the button cancels the press. Moving back onto it does not re-enter,
            // because only Began sets isEnter.
            if (!isTexturePos(pos, BtCamera))
            {
                isEnter = false;
                isClick = false;
            }
        }

        // A cancelled touch is treated like a release, so it still clicks when it is over the
        // button and the press began there.
        if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
        {
            if (isTexturePos(pos, BtCamera) && isEnter)
            {
                isClick = true;
            }

            isEnter = false;
            
        }

    }

    void HitEvent()
    {
        Vector2 pos = Input.mousePosition;

        if (Input.GetMouseButtonDown(0))
        {

            if (isTexturePos(pos, BtCamera))
            {
                isEnter = true;
                if (MonoInstance<AudioController>.instance != null)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.Button_Press);
                }

            }
            else
            {
                isEnter = false;
            }

            isClick = false;
        }

        // The mouse has no move-out check, so dragging off and back before releasing still clicks.
        if (Input.GetMouseButtonUp(0))
        {
            if (isTexturePos(pos, BtCamera) && isEnter)
            {
                isClick = true;
            }

            isEnter = false;
            
        }

    }

    bool isTexturePos(Vector3 pos, Camera cam)
    {
        return isTexturePos(new Vector2(pos.x, pos.y), cam);
    }
    
    bool isTexturePos(Vector2 pos, Camera cam)
    {
        // The point is converted to screen fractions, and anything outside the camera's viewport
        // misses.
        Vector2 screenPercent = new Vector2(pos.x / Screen.width, pos.y / Screen.height);

        if (cam && (    (screenPercent.x < cam.rect.xMin)
              || (screenPercent.x > cam.rect.xMax)
              || (screenPercent.y < cam.rect.yMin)
              || (screenPercent.y > cam.rect.yMax)))
        {
            return false;
        }
        
        Vector3 position;
        if (cam)
        {
            // With a camera, the transform position is a fraction of that camera's viewport. For a
            // rect with x 0.5 and width 0.5, a transform x of 0.2 maps to 0.6 of the screen, which
            // is 480 pixels on an 800-pixel screen.
            if ((transform.position.x < 0f) || (transform.position.x > 1f)
                || (transform.position.y < 0f) || (transform.position.y > 1f))
            {
                return false;
            }
            position = new Vector3(
                    cam.rect.x + transform.position.x * cam.rect.width,
                    cam.rect.y + transform.position.y * cam.rect.height,
                    0f);
        }
        else
        {
            // Without a camera, the transform position is used directly as a fraction of the
            // screen.
            position = transform.position;
        }
        Vector2 start = new Vector2(position.x * Screen.width, position.y * Screen.height);
        Vector2 end = new Vector2(position.x * Screen.width + normalPixelInset.width, position.y * Screen.height + normalPixelInset.height);

        // The hit rect runs from the scaled start to the scaled end, both shifted by the live
        // inset offset, and its edges count as inside.
        return (pos.x >= ((start.x * leftScale) + guiTexture.pixelInset.x)
                && (pos.x <= ((end.x * rightScale) + guiTexture.pixelInset.x))
                && (pos.y >= ((start.y * bottomScale) + guiTexture.pixelInset.y))
                && (pos.y <= ((end.y * topScale) + guiTexture.pixelInset.y)));
    }
}
