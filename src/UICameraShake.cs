/*
 * Shakes the view by moving the camera's viewport rect back and forth between the x and y ranges.
 * The shake speed ramps up while BattlePlane is speeding up and ramps down afterwards. Three flags
 * carry the state: isShake while ramping up, willEndShake while ramping down, and isEndShake once
 * stopped. Update reads BattlePlane's flags every frame to choose the state and runs Shake until
 * isEndShake is set.
 */
using UnityEngine;

public class UICameraShake : MonoBehaviour {

    public Vector2 leftRightRange;

    public Vector2 bottomTopRange;

    public float maxShakeSpeed;

    public float changeSpeed;

    bool isShake;

    bool willEndShake;

    bool isEndShake;

    float currentShakeSpeed;

    bool toRight=false;

    bool toTop = false;

    float x;

    float y;

    public static UICameraShake instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

	void Update () {
        if (BattlePlane.instance != null)
        {
            if (BattlePlane.instance.hasEnd)
            {
                willEndShake = false;
                isShake = false;
                return;
            }

            // A shake starts only when one is not already running and the plane is not moving
            // automatically. When the speed-up stops, the wind-down begins once and is not
            // restarted every frame.
            if (BattlePlane.instance.isAdd_speed && !isShake && !BattlePlane.instance.isAutoMove)
            {
                StartShake();
            }
			else if(!BattlePlane.instance.isAdd_speed && !willEndShake)
			{
				WillEndShake();
			}
			
            if (!isEndShake)
            {	
				Shake();
			
			}
		}
	}


    public void StartShake()
    {
        isShake = true;
        isEndShake = false;
        willEndShake = false;
    }

    public void WillEndShake()
    {
        
        isEndShake = false;
        isShake = false;
        willEndShake = true;
    }

    public void Shake()
    {

        // Each axis bounces between its range ends. For example, a range of (-0.01, 0.01) at a
        // speed of 0.05 with a frame time of 0.02 moves 0.001 per frame.
        if (toRight)
        {
            x += currentShakeSpeed * GameManager.deltaTime;

            if (x >= leftRightRange.y)
            {
                toRight = false;
                x = leftRightRange.y;
            }
         
        }
        else
        {
            x -= currentShakeSpeed * GameManager.deltaTime;

            if (x <= leftRightRange.x)
            {
                toRight = true;
                x = leftRightRange.x;
            }
        }

        if (toTop)
        {
            y += currentShakeSpeed * GameManager.deltaTime;

            if (y >= bottomTopRange.y)
            {
                toTop = false;
                y = bottomTopRange.y;
            }
        }
        else
        {
            y -= currentShakeSpeed * GameManager.deltaTime;

            if (y <= bottomTopRange.x)
            {
                toTop = true;
                y = bottomTopRange.x;
            }
        }

        if (isShake)
        {
            if (currentShakeSpeed < maxShakeSpeed)
            {
                currentShakeSpeed += GameManager.deltaTime * changeSpeed;
            }

            // Removes the overshoot from the last increment so the speed never exceeds
            // maxShakeSpeed.
            if (currentShakeSpeed > maxShakeSpeed)
            {
                currentShakeSpeed = maxShakeSpeed;
            }

        }
        else if (willEndShake)
        {
            
            if(currentShakeSpeed>0)
            {
                currentShakeSpeed-=GameManager.deltaTime*changeSpeed;
            }

            // Once the speed reaches zero, the offset returns to the origin and isEndShake stops
            // any further Shake calls.
            if( currentShakeSpeed<=0)
            {
                currentShakeSpeed = 0;
				x=0;
				y=0;
				isEndShake = true;
            }

        }

        // Only the viewport origin moves, and its size stays full, so the whole view shifts.
        gameObject.camera.rect = new Rect(x, y, 1f, 1f);
    }

    public void reset()
    {
        gameObject.camera.rect = new Rect(0, 0, 1f, 1f);

        currentShakeSpeed = 0f;
    }
}
