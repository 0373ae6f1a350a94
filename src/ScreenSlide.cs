/*
 * Turns one pointer inside a screen rectangle into flags for other scripts to poll: touch 0 on
 * Android, the left mouse button elsewhere. A press inside the rectangle sets isEnter and marks a
 * possible tap. Movement past a small threshold turns it into isMove, a release sets isUp, and a
 * release within 0.1 pixels of the press also sets isHit. deltaMove holds the pointer's movement
 * since the previous frame.
 */
using UnityEngine;

public class ScreenSlide : MonoBehaviour
{
    /// <summary>
    /// Bounds as fractions of screen size from the bottom-left; (0, 0) and (0.5, 1) cover the left
    /// half.
    /// </summary>
    public Vector2 leftBottomPos;
    public Vector2 rightTopPos;

    private Touch touch0;

    public Vector2 deltaMove;

    public bool isHit;
    public bool isMove;
    public bool isEnter;
    public bool isUp;

    private Vector2 touch0Pos;

    /// <summary>
    /// True from a press until movement crosses the threshold or the pointer is released; only
    /// while it holds can a release count as a tap.
    /// </summary>
    private bool isPossibleHit;

    public Vector2 beganPos;
    public Vector2 endPos;

    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount > 0)
            {
                touch0 = Input.GetTouch(0);
                // Frames with two or more touches change nothing.
                if (Input.touchCount == 1)
                {
                    if (touch0.phase == TouchPhase.Began && IsPosIn(touch0.position))
                    {
                        touch0Pos = touch0.position;
                        isPossibleHit = true;
                        beganPos = touch0Pos;
                        isEnter = true;
                        isUp = false;
                    }
                    else if (touch0.phase == TouchPhase.Moved)
                    {
                        deltaMove = touch0.position - touch0Pos;
                        touch0Pos = touch0.position;
                        // The touch threshold is a squared distance of 0.1, about 0.32 pixels of
                        // movement in one frame.
                        if (isPossibleHit && deltaMove.sqrMagnitude >= 0.1f)
                        {
                            isPossibleHit = false;
                            isMove = true;
                            isEnter = false;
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
                            if (Vector2.Distance(beganPos, endPos) <= 0.1f)
                            {
                                isHit = true;
                            }
                        }
                        isUp = true;
                        isMove = false;
                        isEnter = false;
                        deltaMove = Vector2.zero;
                    }
                }
            }
            else if (isEnter || isHit || isPossibleHit || isMove || isUp)
            {
                isEnter = false;
                isHit = false;
                isPossibleHit = false;
                isMove = false;
                isUp = false;
                deltaMove = Vector2.zero;
            }
        }
        else
        {
            // On desktop isHit lasts one frame and is cleared at the start of the next Update.
            if (isHit)
            {
                isHit = false;
            }
            if (Input.GetMouseButtonDown(0) && IsPosIn(Input.mousePosition))
            {
                touch0Pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                isPossibleHit = true;
                beganPos = touch0Pos;
                isEnter = true;
                isUp = false;
            }
            else if (Input.GetMouseButton(0))
            {
                deltaMove = new Vector2(Input.mousePosition.x - touch0Pos.x, Input.mousePosition.y - touch0Pos.y);
                touch0Pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                // The mouse threshold is a squared distance of 0.01, a tenth of a pixel.
                if (isPossibleHit && deltaMove.sqrMagnitude >= 0.01f)
                {
                    isPossibleHit = false;
                    isMove = true;
                    isEnter = false;
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (isPossibleHit)
                {
                    isPossibleHit = false;
                    // beganPos widens to a Vector3 with z 0, matching the zero z of
                    // Input.mousePosition.
                    if (Vector3.Distance(Input.mousePosition, beganPos) <= 0.1f)
                    {
                        isHit = true;
                    }
                }
                isUp = true;
                isEnter = false;
                isMove = false;
                deltaMove = Vector2.zero;
            }
        }
    }

    private bool IsPosIn(Vector3 pos)
    {
        return IsPosIn(new Vector2(pos.x, pos.y));
    }
    /// <summary>
    /// Inclusive bounds on both axes.
    /// </summary>
    private bool IsPosIn(Vector2 pos)
    {
        return (pos.x / Screen.width >= leftBottomPos.x && pos.x / Screen.width <= rightTopPos.x
             && pos.y / Screen.height >= leftBottomPos.y && pos.y / Screen.height <= rightTopPos.y);
    }
}
