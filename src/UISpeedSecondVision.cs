/*
 * Slides this object vertically in step with the passenger plane's speed and shows that speed as a
 * four-digit number. Loader sets k and records the starting position for Reset. Update moves the
 * strip every frame but rewrites the text only every third frame.
 */
using UnityEngine;

public class UISpeedSecondVision : MonoBehaviour {
    private float posy;
    public float minPosy ;//0
    public float maxPosy ;//-22
    /// <summary>
    /// Stays 0 until Loader runs, so Update keeps y at 0 before that.
    /// </summary>
    private float k ;
    public GUIText speed;

    private Vector3 originPos;
	
	// Use this for initialization
	void Start () {
        minPosy = 0;
        maxPosy = -22;
    }

    public void Loader()
    {
        // k is -0.055 per unit of speed: fly_speed 200 gives y = -11, and 400 gives -22.
        k = -55f / 1000f;
        if (PassengerPlane.instance != null)
        {
            posy = k * PassengerPlane.instance.fly_speed;
            transform.position = new Vector3(transform.position.x, posy, transform.position.z);

            originPos = transform.position;
            // The speed is scaled by 3.6 and truncated: 200 becomes 720, shown as "0720".
            int speedValue = (int)(PassengerPlane.instance.fly_speed * 3.6f);

            speed.text = speedValue.ToString("0000");
        }
    }
	// Update is called once per frame
	void Update () {

        if (PassengerPlane.instance != null)
        {
            posy = k * PassengerPlane.instance.fly_speed;
            transform.position = new Vector3(transform.position.x, posy, transform.position.z);

            if (Time.frameCount % 3 == 0)
            {
                int speedValue = (int)(PassengerPlane.instance.fly_speed * 3.6f);

                speed.text = speedValue.ToString("0000");
            }
            
        }
        
	}



    /// <summary>
    /// Restores the position recorded by Loader and rewrites the text at once, instead of waiting
    /// for the next third frame.
    /// </summary>
    public void Reset()
    {
        transform.position = originPos;
        if (PassengerPlane.instance != null)
        {
            speed.text = ((int)(PassengerPlane.instance.fly_speed * 3.6f)).ToString("0000");
        }
    }
}
