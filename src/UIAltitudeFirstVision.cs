/*
 * Mirrors the passenger plane's roll onto a dial and shows its altitude as a four-digit number.
 * Update rotates the dial every frame and rewrites the text on every fifth frame. Loader and Reset
 * set the dial and the text once. Every path does nothing while PassengerPlane.instance is null.
 */
using UnityEngine;

public class UIAltitudeFirstVision : MonoBehaviour {

    public float minPosy;
	
	public float maxPosy;
	
	public GameObject dial;

    public GUIText height;

    Vector3 originPos;

    Vector3 originAngle;

    float anglez;
	
	float posy;
	
	float k=-0.0015f;
	
	float b=-0.258f;

	// Use this for initialization
	void Start () {
		// Start overrides the inspector values. minPosy is the upper bound and maxPosy the lower
		// bound of the range Update clamps to.
		minPosy=-0.2f;

		maxPosy=-4.6f;
	}

    public void Loader()
    {

		if(PassengerPlane.instance!=null)
		{
			float z=PassengerPlane.instance.transform.eulerAngles.z;
			
			dial.transform.eulerAngles=new Vector3(0,0,z);
			
			originAngle=new Vector3(0,0,z);
			
			float nexty=PassengerPlane.instance.plane_height*k+b;
        
            if (nexty < minPosy)
            {

                nexty = minPosy;

            }
            else if (nexty > maxPosy)
            {
                nexty = maxPosy;
            }
			
			
			// The int cast truncates and the format pads to four digits, so a height of 75.9 shows
			// as "0075".
			height.text=((int)PassengerPlane.instance.plane_height).ToString("0000");
        

		}
		
    }
	
	// Update is called once per frame
	void Update () {

		if(PassengerPlane.instance!=null)
		{
			anglez=PassengerPlane.instance.transform.eulerAngles.z;
			
			dial.transform.eulerAngles=new Vector3(0,0,anglez);
			
			// For example, a height of 1000 gives -1.5-0.258 = -1.758, which lies inside the -4.6
			// to -0.2 range.
			posy=PassengerPlane.instance.plane_height*k+b;

            if (posy > minPosy)
            {

                posy = minPosy;

            }
            else if (posy < maxPosy)
            {
                posy = maxPosy;
            }

			// The text changes only on frames whose count is a multiple of 5.
			if(Time.frameCount%5==0)
			{
				height.text=((int)PassengerPlane.instance.plane_height).ToString("0000");
			}
		}
	}



    public void Reset()
    {

        // This restores the angle last saved by Loader, or zero if Loader has never run.
        dial.transform.eulerAngles = originAngle;
		
		if(PassengerPlane.instance!=null)
		{
			height.text=((int)PassengerPlane.instance.plane_height).ToString("0000");
		}

    }
}
