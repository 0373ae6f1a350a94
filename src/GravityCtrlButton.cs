/*
 * Turns device tilt into joystick-style direction flags and strength ratios on Android, and sets
 * the same flags from the W, A, S and D keys on other platforms. Each Android frame reads
 * Input.acceleration. Its y component picks left, right or the left-right middle, and its x
 * component, compared with middleX, picks down, up or the up-down middle. Both components are then
 * scaled into the static ratiox and ratioy. lastRatio carries the previous ratios between frames
 * so that small changes are damped.
 */
using UnityEngine;

public class GravityCtrlButton : MonoBehaviour {
	
	public float minDeviceAngle;		//小于这个加速片与中轴线的角度，就不响应左右控制按钮
	public float maxDeviceAngle;		//大于这个加速片与中轴线的角度，摇杆速率不发生变化
	
	public float middleX;				//上下中轴线
	public float xSensity;				//上下中轴跑道的范围
	public float xMaxChange;			//上下加速片最大变化
	
	public bool isLeft;					// 判断左右
	public bool isRight;
	public bool isUp;					// 判断上下
	public bool isDown;
	public bool isMiddleOfLeftRight;	// 判断是否在左右中位上
	public bool isMiddleOfUpDown;		// 判断是否在上下中位上
	
	/// <summary>
	/// Static, so every instance shares one pair and other code can read it without a reference.
	/// With positive settings each value stays within 0 to 1 on Android, and the editor branch
	/// never writes either.
	/// </summary>
	public static float ratiox;			// 摇杆形成的方向距离与最大范围的比率
	public static float ratioy;
	
	private float deltaRatiox;			// 运动时的变化比率
	private float deltaRatioy;
	private Vector2 lastRatio = Vector2.zero;
	
	void Start () {
		isLeft = false;
		isRight = false;
		isUp = false;
		isDown = false;
		
		isMiddleOfUpDown = false;
		isMiddleOfLeftRight = false;	
	}
	

	void Update () {	
		// Tilt selects the direction. A y value beyond +minDeviceAngle means left and beyond
		// -minDeviceAngle means right. An x value above middleX + xSensity means down and below
		// middleX - xSensity means up. Values exactly on a band edge count as middle.
		if(Application.platform == RuntimePlatform.Android)
		{
			// 判定左右
			if(Input.acceleration.y > minDeviceAngle)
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
			else if(Input.acceleration.y < -minDeviceAngle)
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
			else if(Input.acceleration.y >= -minDeviceAngle && Input.acceleration.y <= minDeviceAngle)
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
			}
			
			// 判定上下
			if(Input.acceleration.x > middleX + xSensity)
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
			else if(Input.acceleration.x < middleX - xSensity)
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
			else if(Input.acceleration.x >= middleX - xSensity && Input.acceleration.x <= middleX + xSensity)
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
			}
			
			// 判定加速力度
			float tempx = Input.acceleration.x;
			float tempy = Input.acceleration.y;
			// The x reading is clamped to middleX ± xMaxChange, so ratioy tops out at 1. With
			// middleX 0, xSensity 0.1 and xMaxChange 0.4, an x of 0.7 clamps to 0.4 and gives
			// ratioy 1, while 0.25 gives 0.625.
			if(tempx > middleX + xMaxChange)
			{
				tempx = middleX + xMaxChange;
			}
			if(tempx < middleX - xMaxChange)
			{
				tempx = middleX - xMaxChange;
			}
			// Only the magnitude of y matters from here on, because ratiox uses its absolute
			// value. With minDeviceAngle 0.1 and maxDeviceAngle 0.5, a y of -0.3 gives ratiox 0.6,
			// and a y of 0.8 is capped to give 1.
			if(Mathf.Abs(tempy) > maxDeviceAngle)
			{
				tempy = maxDeviceAngle;
			}	
			
			if(tempx > middleX + xSensity || tempx < middleX - xSensity)
			{
				ratioy = Mathf.Abs(tempx - middleX) / xMaxChange;
			}
			else
			{
				ratioy = 0;
			}
			
			if(Mathf.Abs(tempy) > minDeviceAngle)
			{
				ratiox = Mathf.Abs(tempy) / maxDeviceAngle;
			}
			else
			{
				ratiox = 0;
			}
			
			// A change under 0.05 from last frame is dropped and the old ratio kept, so sensor
			// jitter does not flicker the value. If the last value was 0.60, a new 0.63 stays 0.60
			// but a new 0.66 is taken.
			deltaRatiox = Mathf.Abs(ratiox - lastRatio.x);
			deltaRatioy = Mathf.Abs(ratioy - lastRatio.y);
			
			if(deltaRatiox < 0.05f)
			{
				ratiox = lastRatio.x;
			}
			if(deltaRatioy < 0.05f)
			{
				ratioy = lastRatio.y;
			}

			lastRatio = new Vector2(ratiox, ratioy);
		}
		else		// in unityEditor
		{
			// 判定左右
			if(Input.GetKeyDown(KeyCode.A))
			{
				// In the editor the flags change only on press or release events, so a held key
				// keeps its flag until a key of the pair is released. W sets isDown and S sets
				// isUp.
				isLeft = true;
				isRight = false;
				isMiddleOfLeftRight = false;
			}
			else if(Input.GetKeyDown(KeyCode.D))
			{
				isRight = true;
				isLeft = false;
				isMiddleOfLeftRight = false;
			}
			else if(Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D))
			{
				isLeft = false;
				isRight = false;
				isMiddleOfLeftRight = true;
			}
			
			// 判定上下
			if(Input.GetKeyDown(KeyCode.W))
			{
				isDown = true;
				isUp = false;
				isMiddleOfUpDown = false;
			}
			else if(Input.GetKeyDown(KeyCode.S))
			{
				isUp = true;
				isDown = false;
				isMiddleOfUpDown = false;
			}
			else if(Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S))
			{
				isUp = false;
				isDown = false;
				isMiddleOfUpDown = true;
			}
			
		}	
	}
	
	/// <summary>
	/// Clears the four direction flags but leaves both middle flags as they are. On Android the
	/// next Update sets each group again; in the editor they stay cleared until the next key event.
	/// </summary>
	public void Reset()
	{
		isLeft = false;
		isRight = false;
		isUp = false;
		isDown = false;	
	}
}
