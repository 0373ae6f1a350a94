using UnityEngine;

public class FPS : MonoBehaviour
{
	private static FPS instance;
	
	/// <summary>
	/// Only one FPS display survives scene loads; later copies destroy themselves.
	/// </summary>
	void Awake()
	{
		if (instance != null)
		{
			Destroy(gameObject);
		}
		else
		{
			instance = this;
			gameObject.name = GetType().ToString();
			DontDestroyOnLoad(this);
		}
	}
	
	void OnDestroy()
	{
		if (this == instance)
		{
			instance = null;
		}
	}
	
    // Attach this to a GUIText to make a frames/second indicator.
    //
    // It calculates frames/second over each updateInterval,
    // so the display does not keep changing wildly.
    //
    // It is also fairly accurate at very low FPS counts (<10).
    // We do this not by simply counting frames per interval, but
    // by accumulating FPS for each frame. This way we end up with
    // correct overall FPS even if the interval renders something like
    // 5.5 frames.
 
	public  float updateInterval = 0.5F;
	 
	private float accum   = 0;
	private int   frames  = 0;
	
	private float timeleft;
	 
	void Start()
	{
		if(!guiText)
		{
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
    
    void setFpsText(float fps)
    {
        guiText.text = "FPS:" + string.Format ("{0:F2}FPS",fps);
    }
	 
	void Update()
	{ 
		// Interval ended - update GUI text and start new interval
		timeleft -= Time.deltaTime;
		// Adds each frame's rate scaled by timeScale, so the shown value is the average per-frame
		// rate over the interval.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			float fps = accum/frames;
			setFpsText(fps);
			
			if(fps < 20)
				guiText.material.color = Color.red;	//	Set your colors for your own needs (or take code out completely)
			else if(fps < 30)
				guiText.material.color = Color.yellow;
			else
				guiText.material.color = Color.green;
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
