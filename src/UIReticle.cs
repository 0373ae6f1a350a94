/*
 * Shifts the reticle away from its start position in proportion to the plane's pitch and roll,
 * sampled every third frame.
 */
using UnityEngine;

public class UIReticle : MonoBehaviour
{
	private Vector3 originPos;
	public float maxDeltaMove;//在记准星内的最大移动
	public UIReticle ()
	{
	}

	private float tempAnglex;
	private float tempAnglez;
	private float ratioy;//垂直值和最大值之比
	private float ratiox;//水平值和最大值之比
	// Use this for initialization
	void Start ()
	{
		originPos = transform.localPosition;
		// Overwrites any value set in the Inspector.
		maxDeltaMove = 0.25f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(PassengerPlane.instance!=null){
			if(Time.frameCount%3==0){
				tempAnglex=PassengerPlane.instance.transform.eulerAngles.x;
				tempAnglez=PassengerPlane.instance.transform.eulerAngles.z;
				
				// Euler angles come as 0–360, so a small negative tilt reads near 360. For
				// example, 350 folds to 10, and the later comparison against 270 picks the
				// direction.
				if(tempAnglex>270){
					tempAnglex=360-tempAnglex ;
					
				}
				if(tempAnglez>270){
					tempAnglez=360-tempAnglez ;
					
				}
				// For example, with a tilt of 10 and maxupAngle 20 the ratio is 0.5, which moves
				// the reticle 0.5 × 0.25 = 0.125 from its origin.
				ratioy=Mathf.Abs(tempAnglex)/PassengerPlane.instance.maxupAngle;
				
				ratiox=Mathf.Abs(tempAnglez)/PassengerPlane.instance.maxAnglez;
				float x;
				float y;
				if(PassengerPlane.instance.transform.eulerAngles.x>270){
					y=originPos.y+ratioy*maxDeltaMove;
				}
				else{
					y=originPos.y-ratioy*maxDeltaMove;
				}
				if(PassengerPlane.instance.transform.eulerAngles.z>270){
					x=originPos.x+ratiox*maxDeltaMove;
				}
				else
				{
					x=originPos.x-ratiox*maxDeltaMove;
				}
				
				
				transform.localPosition=new Vector3(x,y,originPos.z);
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Puts the reticle back at the position recorded in Start.
	/// </summary>
	public void Reset(){
		transform.localPosition = originPos;
	}
}
