/*
 * Sways the home camera back and forth while keeping it aimed at the plane. Each frame it steps
 * along its own right axis, or the opposite way, then turns to face the plane, so its path bends
 * around the plane. After rockDistance units of travel it reverses. Init restores the start pose.
 */
using UnityEngine;

public class HomeCamera : MonoBehaviour {

	public int switchVision = 1;

	public float rockDistance;
	public float moveSpeed;
	public Transform plane;
	public Vector3[] originPos = new Vector3[3];
	public float visionTime;

	private float hasMoveDistance;
	private float currentVisionTime;
	private bool isRight;
	private bool isLeft;
	
	private Vector3 direction;

	void Start () 
	{
		Init();
	}

	public void Init()
	{
		switchVision = 1;
		transform.position = originPos[0];
		transform.LookAt(plane);
		
		hasMoveDistance = 0;
		isRight = true;
		isLeft = false;
		
		currentVisionTime = 0;
	}

	void Update () 
	{
		CameraMove();
	}

	void CameraMove()
	{		
		direction = transform.right;
		
		if(isLeft)
		{
			direction = - direction;
		}
		
		transform.position += PlaneShowGameManager.deltaTime * moveSpeed * direction;
		
		transform.LookAt(plane);
		
		hasMoveDistance += PlaneShowGameManager.deltaTime * moveSpeed;
		
		// Example: rockDistance 5, moveSpeed 1 and 1/60 s steps make each leg 300 frames.
		if(hasMoveDistance >= rockDistance)
		{
			hasMoveDistance = 0;
			
			if(isRight)
			{
				isRight = false;
				isLeft = true;
			}
			else
			{
				isRight = true;
				isLeft= false;
			}
		}
	}
}
