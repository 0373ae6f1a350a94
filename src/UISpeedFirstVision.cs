/*
 * Turns a speedometer needle about z in proportion to the current plane's speed. It uses the
 * passenger plane's fly_speed or the battle plane's showSpeed, depending on
 * TaskData.isPassengerTask. Loader sets the needle and stores that angle for Reset. Update
 * refreshes it every third frame.
 */
using UnityEngine;

public class UISpeedFirstVision : MonoBehaviour
{
    public GameObject pointer;
    private Vector3 originAngle;
    
    /// <summary>
    /// Degrees per unit of speed, applied with a minus sign: a speed of 200 gives a z angle of
    /// -150.
    /// </summary>
    float k = 0.75f;

    float anglez;

    // Use this for initialization
    public void Loader()
    {
        // If the plane for the current task type is missing, the needle rests at 0.
        anglez = 0;
        if (TaskData.isPassengerTask)
        {
            if (PassengerPlane.instance != null)
            {
                anglez = -PassengerPlane.instance.fly_speed * k;
            }
        }
        else
        {
            if (BattlePlane.instance != null)
            {
                anglez = -BattlePlane.instance.showSpeed * k;
            }
        }
        pointer.transform.eulerAngles = new Vector3(0, 0, anglez);
        originAngle = new Vector3(0, 0, anglez); ;
    }
	
	// Update is called once per frame
	void Update () {


        // The needle is refreshed only on frames whose count is divisible by 3.
        if (Time.frameCount % 3 ==0)
        {
            anglez = 0;
            if (TaskData.isPassengerTask)
            {
                if (PassengerPlane.instance != null)
                {
                    anglez = -PassengerPlane.instance.fly_speed * k;
                }
            }
            else
            {
                if (BattlePlane.instance != null)
                {
                    anglez = -BattlePlane.instance.showSpeed * k;
                }
            }
            pointer.transform.eulerAngles = new Vector3(0, 0, anglez);    
        }
	}

    /// <summary>
    /// Puts the needle back to the angle recorded by the last Loader call.
    /// </summary>
    public void Reset()
    {
        pointer.transform.eulerAngles = originAngle;
    }
}
