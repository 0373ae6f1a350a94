/*
 * Drives an on-screen GUITexture joystick: a press inside the texture grabs it, dragging moves it
 * within a box around its start point, and its offset from that point becomes direction flags plus
 * the static ratiox and ratioy. Each Update first gathers input, through TouchEvent on Android and
 * HitEvent elsewhere, which sets isEnter, touchPos and deltaMove. While isEnter holds, the stick
 * is moved and clamped; on release it snaps back to originPos once. DirectControl runs last in
 * every frame and reads only transform.position and originPos. Positions are in screen fractions,
 * so pixel values are divided by Screen.width or Screen.height.
 */
using UnityEngine;

public class JoyStickCtrlBt : MonoBehaviour {
	
	private float posx;
	private float posy;
	private float posz;
	
	/// <summary>
	/// The rest position, chosen in Start from the task type. Init measures the four bounds from
	/// it, and DirectControl measures every offset and ratio from it.
	/// </summary>
	private Vector3 originPos;
	
	private bool isEnter;				// 是否已经选中了摇杆，按下之前就是false
	public bool isLeft;					// 判断摇杆左中右
	public bool isRight;
	public bool isUp;					// 判断摇杆上下中
	public bool isDown;
	public bool isMiddleOfLeftRight;
	public bool isMiddleOfUpDown;
	
	/// <summary>
	/// Once set, each claim stays true across frames until its touch ends or no finger is down.
	/// With two fingers down, the finger that grabbed the stick keeps driving it even after leaving
	/// the texture.
	/// </summary>
	private bool isGetTouch0;			// 判断是否获取了该摇杆
	private bool isGetTouch1;
	
	private Vector2 touchPos;
	
	public Color32 normalColor;			// 普通显示颜色
	public Color32 activedColor;		// 选中时的颜色
	public Vector3 nomalScale;			// 普通显示的大小
	public Vector3 activeScale;			// 选中时的大小
	
	public float leftBound;				// 左右边界
	public float rightBound;
	public float upBound;				// 上下边界
	public float downBound;
	
	public bool y_axis_switch;			// y轴上是否可以移动
	
	private Vector2 deltaMove = Vector2.zero;
	public static float ratiox;
	public static float ratioy;
	public float x_axis_sensitivity;
	public float y_axis_sensitivity;
	
	/// <summary>
	/// Copied in Start from the texture's pixelInset. isTexturePos uses it for the hit rectangle's
	/// size and offset.
	/// </summary>
	private Rect normalPixelInset;
	
	public bool isFollow;		// 是否摇杆跟随手指		左右摇杆为false，油门摇杆为true
	public bool isForceFollow;	// 是否必须是手指滑动而发生摇杆跟随		左右摇杆为true，油门摇杆为false
	
	/// <summary>
	/// These two flags make SetActived, SetNormal and the snap back to originPos run once per press
	/// or release rather than in every frame.
	/// </summary>
	private bool hasSetActive;
	private bool hasSetNormal;
	
	public float playerHandShakeDistance;		// 手指离开后能移动的距离，防止手颤
	
	private float previousRatiox;				// 上一次移动的比率
	private float previousRatioy;
	
	/// <summary>
	/// Set in Init so that it spans as many pixels as leftRightDistance does horizontally. On a
	/// 1280x720 screen, a leftRightDistance of 0.1 is 128 pixels wide, and updownDistance becomes
	/// about 0.178, which is also 128 pixels tall.
	/// </summary>
	private float updownDistance;
	public float leftRightDistance;				// 左右最大移动距离，可以在UI界面设置
	public Vector3 passengerPlaneJoyPos;
	public Vector3 battlePlaneJoyPos;
	
	private float tempRatiox;					// 根据移动距离计算出来的比率
	private float tempRatioy;
	
	public float leftScale = 1.0f;              // 有效触摸区域扩大比率
	public float rightScale = 1.0f;
	public float topScale = 1.0f;
	public float bottomScale = 1.0f;
	
	void Start () {
		if(TaskData.isPassengerTask)
		{
			transform.position = passengerPlaneJoyPos;
		}
		else
		{
			transform.position = battlePlaneJoyPos;
		}
		// originPos must be recorded before Init runs, because Init derives the four bounds from
		// it; Reset later returns the stick to this value.
		originPos = transform.position;
		
		normalPixelInset = guiTexture.pixelInset;
		Init();
	}
	
	void Update () {
		if(Application.platform == RuntimePlatform.Android)	
		{
			// A single touch is handled only while it is over the texture. With two touches, the
			// first one found over the texture claims the stick. With more than two touches,
			// nothing is processed.
			if(Input.touchCount > 0)
			{
				if(Input.touchCount == 1)
				{
					if(isTexturePos(Input.GetTouch(0).position))
					{
						TouchEvent(Input.GetTouch(0));
					}
				}
				else if(Input.touchCount == 2)
				{		
					if(isTexturePos(Input.GetTouch(0).position))
					{
						isGetTouch0 = true;
					}
					else if(isTexturePos(Input.GetTouch(1).position))
					{
						isGetTouch1 = true;
					}

					if(isGetTouch0)
					{
						TouchEvent(Input.GetTouch(0));
					}
					else if(isGetTouch1)
					{
						TouchEvent(Input.GetTouch(1));
					}
				}
				
			}else if(isEnter || isGetTouch0 || isGetTouch1)
			{
				// With no finger down, the grab is cleared so the stick returns to rest on this
				// frame even if no Ended phase was seen.
				isEnter = false;
				isGetTouch0 = false;
				isGetTouch1 = false;
			}
		}
		else  // in unity editor
		{
			HitEvent();
		}
		
		
		if(isEnter)
		{
			if(!hasSetActive)
			{
				SetActived();
				hasSetActive = true;
				hasSetNormal = false;
			}
			
			float tempx = transform.position.x;
			float tempy = transform.position.y;
			
			// While grabbed, the stick either moves by the finger's per-frame step (isForceFollow)
			// or jumps under the finger (isFollow). With neither set it stays where it is. Both
			// paths are then clamped to the bounds from Init.
			if(isForceFollow)
			{
				// deltaMove is in pixels, so the threshold is scaled up to pixels and the step
				// divided back into a screen fraction. With x_axis_sensitivity 0.01 on a
				// 1000-pixel-wide screen, steps of 10 pixels or less per frame are ignored.
				if(Mathf.Abs(deltaMove.x) > x_axis_sensitivity * Screen.width)
				{
					tempx = transform.position.x + deltaMove.x/Screen.width;
				}
				
				if(Mathf.Abs(deltaMove.y) > y_axis_sensitivity * Screen.height)
				{
					tempy = transform.position.y + deltaMove.y/Screen.height;
				}
				
			}
			else if(isFollow)
			{
				tempx = touchPos.x/Screen.width;
				tempy = touchPos.y/Screen.height;
			}
			
			// boundary
			if(tempx > rightBound)
			{
				tempx = rightBound;
			}
			else if(tempx < leftBound)
			{
				tempx = leftBound;
			}
			
			if(tempy > upBound)
			{
				tempy = upBound;
			}
			else if(tempy < downBound)
			{
				tempy = downBound;
			}
			
			
			posx = tempx;
			posy = tempy;
			posz = 0;
			
			// With the y axis switched off, the stick keeps its current height whatever the clamp
			// produced. z is forced to 0 while grabbed, and the snap back to originPos restores
			// it.
			if(y_axis_switch == false)
			{
				posy = transform.position.y;
			}
			
			transform.position = new Vector3(posx, posy, posz);
			
		}
		else
		{
			// Runs once per release: restores the normal colour and scale and returns the stick to
			// originPos.
			if(!hasSetNormal)
			{
				hasSetNormal = true;
				hasSetActive = false;
				SetNormal();
				transform.position = originPos;
			}
		}
		
		// Called in every frame, grabbed or not, so the flags and ratios always follow the stick's
		// current position.
		DirectControl();
		
	}
	
	void SetNormal()
	{
		guiTexture.color = normalColor;
		transform.localScale = nomalScale;
	}
	
	void SetActived()
	{
		guiTexture.color = activedColor;
		transform.localScale = activeScale;
	}
	
	/// <summary>
	/// Resets grab and direction state and rebuilds the bounds from originPos. It also zeroes the
	/// static ratios, which are shared with every other instance.
	/// </summary>
	void Init()
	{
		posx = transform.position.x;
		posy = transform.position.y;
		posz = transform.position.z;
		
		isEnter = false;
		isLeft = false;
		isRight = false;
		isUp = false;
		isDown = false;
		isMiddleOfLeftRight = false;
		isMiddleOfUpDown = false;
		
		isGetTouch0 = false;
		isGetTouch1 = false;
		
		leftBound = originPos.x - leftRightDistance;
		rightBound = originPos.x + leftRightDistance;
		updownDistance = ((float)Screen.width/Screen.height) * leftRightDistance;
		upBound = originPos.y + updownDistance;
		downBound = originPos.y - updownDistance;
		
		ratiox = 0;
		ratioy = 0;
		
		SetNormal();
	}
	
	/// <summary>
	/// A press grabs the stick only if it starts over the texture. An end or cancel releases it,
	/// drops both touch claims and zeroes the step.
	/// </summary>
	void TouchEvent(Touch touch)
	{
		if(touch.phase == TouchPhase.Began)
		{
			if(isTexturePos(touch.position))
			{
				isEnter = true;
				touchPos = touch.position;
			}
			else 
			{
				isEnter = false;
			}
			
		}
		else if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
		{
			// Moved and stationary phases keep only the delta since the last frame, because
			// touchPos is updated at the end of every call; a finger held still gives zero.
			deltaMove = touch.position - touchPos;
		}
		else if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
		{
			isEnter = false;
			
			isGetTouch0 =false;
			isGetTouch1 = false;
			
			deltaMove = Vector2.zero;
		}
		
		// Zeroing the y step keeps isForceFollow from moving the stick vertically when the y axis
		// is off.
		if(y_axis_switch == false)
		{
			deltaMove = new Vector2(deltaMove.x, 0);
		}
		
		touchPos = touch.position;
	}
	
	/// <summary>
	/// Mouse counterpart of TouchEvent. deltaMove is measured against the previous frame's mouse
	/// position in every frame, pressed or not. isEnter becomes true while the left button is held
	/// over the texture, stays true if the mouse is dragged off it, and clears on release anywhere.
	/// </summary>
	void HitEvent()
	{	
		deltaMove = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - touchPos;
		
		if(y_axis_switch == false)
		{
			deltaMove = new Vector2(deltaMove.x, 0);
		}
				
		touchPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		
		// 触控功能
		if(isTexturePos(touchPos) && Input.GetMouseButton(0))
		{
			isEnter = true;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			isEnter = false;
		}
		
	}
	
	/// <summary>
	/// Offsets from originPos smaller than the axis sensitivity count as centred and give a ratio
	/// of 0. Larger offsets set the direction flags and give a ratio of offset over reach; with
	/// leftRightDistance 0.1, an offset of 0.06 gives ratiox 0.6.
	/// </summary>
	void DirectControl()
	{
		if(Mathf.Abs(transform.position.x - originPos.x) >= x_axis_sensitivity)
		{
			if(transform.position.x > originPos.x)
			{
				if(!isRight)
				{
					isRight = true;
				}
				if(isLeft || isMiddleOfLeftRight)
				{
					isLeft = false;
					isMiddleOfLeftRight = false;
				}
			}
			else if(transform.position.x < originPos.x)
			{
				if(!isLeft)
				{
					isLeft = true;
				}
				if(isRight || isMiddleOfLeftRight)
				{
					isRight = false;
					isMiddleOfLeftRight = false;
				}
			}
			
			ratiox = Mathf.Abs(transform.position.x - originPos.x)/leftRightDistance;
			// A new ratio within 0.05 of the last accepted one is replaced by that value, which
			// damps jitter while the stick is held off-centre.
			float tempdelta = Mathf.Abs(ratiox - tempRatiox);
			
			if(tempdelta < 0.05f)
			{
				ratiox = tempRatiox;
			}
			
			tempRatiox = ratiox;
			
		}
		else
		{
			if(isLeft || isRight)
			{
				isLeft = false;
				isRight = false;	
			}	
			if(!isMiddleOfLeftRight)
			{
				isMiddleOfLeftRight = true;
			}
			
			ratiox = 0;
			
		}
		
		
		if(Mathf.Abs(transform.position.y - originPos.y) >= y_axis_sensitivity)
		{
			// Moving the stick above its rest point sets isDown, and moving it below sets isUp.
			if(transform.position.y > originPos.y)
			{
				if(!isDown)
				{
					isDown = true;
				}
				if(isUp || isMiddleOfUpDown)
				{
					isUp = false;
					isMiddleOfUpDown = false;
				}
			}
			else if(transform.position.y < originPos.y)
			{
				if(!isUp)
				{
					isUp = true;
				}
				if(isDown || isMiddleOfUpDown)
				{
					isDown = false;
					isMiddleOfUpDown = false;
				}
			}
			
			ratioy = Mathf.Abs(transform.position.y - originPos.y)/updownDistance;
			float tempdelta = Mathf.Abs(ratioy - tempRatioy);
			
			if(tempdelta < 0.05f)
			{
				ratioy = tempRatioy;
			}
			
			tempRatioy = ratioy;
			
		}
		else
		{
			if(isUp || isDown)
			{
				isUp = false;
				isDown = false;	
			}
			if(!isMiddleOfUpDown)
			{
				isMiddleOfUpDown = true;
			}
			
			ratioy = 0;
			
		}
	}
	
	/// <summary>
	/// The stick must move back before Init runs, because Init copies posx, posy and posz from the
	/// current position.
	/// </summary>
	public void Reset()
	{
		transform.position = originPos;
		Init();
	}

	
	/// <summary>
	/// Accepts a Vector3 and drops its z before running the same test.
	/// </summary>
	private bool isTexturePos(Vector3 pos)
	{
		return isTexturePos(new Vector2(pos.x, pos.y));
	}
	
	/// <summary>
	/// Hit test in pixels. The stick's position times the screen size gives the rectangle's corner,
	/// and pixelInset adds its size and offset. Each edge coordinate is multiplied by its scale
	/// factor before the inset offset is added, so a leftScale of 0.9 moves a left edge at 500
	/// pixels out to 450. A stick positioned outside the 0 to 1 range never registers a hit.
	/// </summary>
	private bool isTexturePos(Vector2 pos)
	{
		// parent pos
		if(transform.position.x < 0 || transform.position.x > 1 || transform.position.y < 0 || transform.position.y > 1)
		{
			return false;
		}
		
		Vector3 p = transform.position;
		
		// pixel offset : rect
		Vector2 rect1 = new Vector2(p.x * Screen.width, 
									p.y * Screen.height);
		Vector2 rect2 = new Vector2(p.x * Screen.width + normalPixelInset.width,
									p.y * Screen.height + normalPixelInset.height);
		
		if(pos.x >= rect1.x*leftScale + normalPixelInset.x &&
			pos.x <= rect2.x*rightScale + normalPixelInset.x &&
			pos.y >= rect1.y*bottomScale + normalPixelInset.y &&
			pos.y <= rect2.y*topScale + normalPixelInset.y)
		{
			return true;
		}
		
		return false;
	}
}
