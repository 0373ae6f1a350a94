/*
 * Moves this indicator vertically in proportion to the passenger plane's height and shows that
 * height as four-digit text. Loader must run first: it sets the scale factor k and records the
 * position that Reset restores. To limit updates, Update moves the indicator every frame but
 * rewrites the text only every fifth frame.
 */
using UnityEngine;

public class UIHeightSecondVision : MonoBehaviour
{
    private float posy;
    public float minPosy;
    public float maxPosy;
    private float k;
    public GUIText height;
    private Vector3 originPos; 
    // Use this for initialization
    void Start()
    {
        // Start overwrites whatever values the inspector set.
        minPosy = 0f;
        maxPosy = -22f;
    }

    public void Loader()
    {
        // -7.3 units per 1000 height, so a height of 500 puts the indicator at y = -3.65.
        k = -7.3f / 1000;
        if (PassengerPlane.instance != null)
        {
            posy = k * PassengerPlane.instance.plane_height;
            int showHeight = (int)PassengerPlane.instance.plane_height;
            // The "0000" format pads the value, so 85 shows as "0085".
            height.text = showHeight.ToString("0000");
        } 
        transform.position = new Vector3(transform.position.x, posy, transform.position.z);
        originPos = transform.position;
    }
    // Update is called once per frame
    void Update()
    {

        if (PassengerPlane.instance != null)
        {
            posy = k * PassengerPlane.instance.plane_height;
            transform.position = new Vector3(transform.position.x, posy, transform.position.z);
            if (Time.frameCount % 5 == 0)
            {
                int showHeight = (int)PassengerPlane.instance.plane_height;
                height.text = showHeight.ToString("0000");
            }
           
        }
       
    }

    public void Reset() {
        transform.position = originPos;
        if (PassengerPlane.instance != null)
        {
            height.text = ((int)(PassengerPlane.instance.plane_height)).ToString("0000");
        }
    }
}
