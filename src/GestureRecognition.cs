/*
 * Turns raw input into flags that other scripts poll each frame: touches on Android, the left
 * mouse button elsewhere. A short press and release that barely moves sets isHit, with hitPos at
 * the press point. Dragging fills deltaMove with the movement since the previous frame. On Android
 * a two-finger move also fills deltaDistance and may set isScale, and a frame with no touch clears
 * every flag.
 */
using UnityEngine;

public class GestureRecognition : MonoBehaviour
{
    private Touch touch0;
    private Touch touch1;
    /// <summary>
    /// Movement since the previous frame in screen pixels; it is zero while stationary and after
    /// release.
    /// </summary>
    public Vector2 deltaMove;
    /// <summary>
    /// Change in finger separation since the last two-finger move; positive when the fingers spread
    /// apart.
    /// </summary>
    public float deltaDistance;
    private float distance;
    public bool isHit;
    public bool isMove;
    public bool isScale;
    public bool isEnter;
    public bool isUp;

    private Vector2 touch0Pos;
    private Vector2 touch1Pos;
    /// <summary>
    /// True from press until the pointer moves past the tap threshold or is released.
    /// </summary>
    private bool isPossibleHit;
    public Vector2 beganPos;
    public Vector2 endPos;
    private Vector2 deltaMove1;
    private Vector2 deltaMove2;
    public Vector2 hitPos;
	// Update is called once per frame
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                touch0 = Input.GetTouch(0);
                if (Input.touchCount == 1)
                {
                    if (touch0.phase == TouchPhase.Began)
                    {
                        touch0Pos = touch0.position;
                        isPossibleHit = true;
                        beganPos = touch0Pos;
                        isMove = true;
                        isEnter = true;
                    }
                    else if (touch0.phase == TouchPhase.Moved)
                    {
                        deltaMove = touch0.position - touch0Pos;
                        touch0Pos = touch0.position;
                        // A squared move above 5 ends the tap chance: a move of (2,1) has 5 and
                        // keeps it, while (2,2) has 8 and ends it.
                        if (isPossibleHit && deltaMove.sqrMagnitude > 5)
                        {
                            isPossibleHit = false;
                            isMove = true;
                        }
                    }
                    else if (touch0.phase == TouchPhase.Stationary)
                    {
                        deltaMove = Vector2.zero;
                    }
                    else if (touch0.phase == TouchPhase.Ended)
                    {
                        if (isPossibleHit)
                        {
                            isPossibleHit = false;
                            endPos = touch0.position;
                            // A tap also needs the release within 5 pixels of the press point.
                            if (Vector2.Distance(beganPos, endPos) <= 5)
                            {
                                isHit = true;
                                hitPos = beganPos;
                                isEnter = false;
                            }
                        }
                        isMove = false;
                        deltaMove = Vector2.zero;
                    }
                }
                else if (Input.touchCount > 1)
                {
                    // A second finger cancels any tap.
                    isHit = false;
                    touch1 = Input.GetTouch(1);
                    if (touch0.phase == TouchPhase.Began)
                    {
                        touch0Pos = touch0.position;
                        beganPos = touch0Pos;
                        isEnter = true;
                    }
                    if (touch1.phase == TouchPhase.Began)
                    {
                        touch1Pos = touch1.position;
                        isEnter = true;
                    }

                    if (touch0.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Moved)
                    {
                        // distance uses the positions stored at the last move, so deltaDistance is
                        // the change since then. Fingers that were 100 pixels apart and are now
                        // 110 apart give 10, which passes the 0.1 threshold and sets isScale.
                        distance = Vector2.Distance(touch0Pos, touch1Pos);
                        deltaDistance = Vector2.Distance(touch0.position, touch1.position) - distance;

                        deltaMove1 = touch0.position - touch0Pos;
                        deltaMove2 = touch1.position - touch1Pos;
                        touch0Pos = touch0.position;
                        touch1Pos = touch1.position;
                        if (deltaMove1.sqrMagnitude >= 0.01 || deltaMove2.sqrMagnitude >= 0.01)
                        {
                            // Only the first finger's movement is reported as deltaMove.
                            deltaMove = deltaMove1;
                        }
                        if (Mathf.Abs(deltaDistance) >= 0.1)
                        {
                            isScale = true;
                        }
                    }
                    else
                    {
                        if (isMove || isScale || isEnter)
                        {
                            isMove = false;
                            isScale = false;
                            isEnter = false;
                            deltaMove = Vector2.zero;
                        }
                    }
                }
            }
            else
            {
                // With no touches every flag clears, so an isHit set on release lasts until the
                // next frame without touches.
                if (isHit || isPossibleHit || isMove || isScale || isEnter)
                {
                    isHit = false;
                    isPossibleHit = false;
                    isMove = false;
                    isScale = false;
                    isEnter = false;
                    deltaMove = Vector2.zero;
                }
            }
        }
        else
        {
            // On the mouse path isHit lasts exactly one frame, because it is cleared at the start
            // of the next Update.
            if (isHit)
            {
                isHit = false;
            }
            if (Input.GetMouseButtonDown(0))
            {
                touch0Pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                isPossibleHit = true;
                beganPos = touch0Pos;
                isMove = true;
                isEnter = true;
            }
            else if (Input.GetMouseButton(0))
            {
                deltaMove = new Vector2(Input.mousePosition.x - touch0Pos.x, Input.mousePosition.y - touch0Pos.y);
                touch0Pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                // Mouse drags end the tap chance at a far smaller move: a squared move of 0.01,
                // which is 0.1 pixels.
                if (isPossibleHit && deltaMove.sqrMagnitude >= 0.01f)
                {
                    isPossibleHit = false;
                    isMove = true;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (isPossibleHit)
                {
                    isPossibleHit = false;
                    // beganPos is widened to a Vector3 with z 0 to match mousePosition; the tap
                    // threshold here is 0.1 pixels.
                    if (Vector3.Distance(Input.mousePosition, beganPos) <= 0.1f)
                    {
                        isHit = true;
                        hitPos = beganPos;
                    }
                }
                isEnter = false;
                isMove = false;
                isScale = false;
                deltaMove = Vector2.zero;
            }

        }
    }
}
