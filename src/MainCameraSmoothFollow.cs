/*
 * Drives a follow camera for the passenger plane from LateUpdate, so it places itself after the
 * plane has moved each frame. A vision number picks one of four placements: an eased chase
 * position behind the plane, two views set ahead of the plane that copy its rotation, and a
 * diagonal view. One-shot effects are layered on that placement: a positional shake started by
 * StartShakeWhenPlaneDestroy, a vertical dip started by setLandingMomment, and a viewport jitter
 * during forced landing. setSuccessPos parks the camera and freezes LateUpdate until Reset
 * restores the InitPos placement and clears the shake and park flags.
 */
using UnityEngine;

public class MainCameraSmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance;//camera distance on the xz surface
	public float height;
	public float heightDamping;
	public float rotationDamping;
	private float posx;
	private float posy;
	private float posz;
	private float anglex;
	private float angley;
	private float anglez;
	/// <summary>
	/// Three chained phases of the landing dip; setLandingMomment starts the first and LateUpdate
	/// hands each phase on to the next.
	/// </summary>
	private bool landing_momment1=false;
	private bool landing_momment2=false;
	private bool landing_momment3=false;
 
	/// <summary>
	/// Bounds that the chase distance eases between: maxDistance while the plane is speeding up,
	/// minDistance otherwise.
	/// </summary>
	public float maxDistance;
	public float minDistance;
	public float distanceLerpSpeedWhenAddSpeed;
	public float distanceLerpSpeedWhenReduceSpeed;
 
	public float lookAtFollowSpeed;
 
	//shake when plane (destroy)
	private bool shaking=false;
	public float shakeTimeLength;
	private float hasShakeTime=0;
	public float shakeDistance;
	public float shakeSpeed;
	/// <summary>
	/// Centre that the destroy shake oscillates around, captured once when the shake starts so the
	/// shake does not drift with its own movement.
	/// </summary>
	private Vector3 startShakePos;
	private bool toRight = false;
	private bool toTop = false;
	private bool toForward = false;
 
	//intertial move
	private float intertialMoveSpeed=0;
	public float intertialSpeedLerpSpeed;
	public float intertialMoveTime;
 
	//for vision
	public float forthVisionDistance;
	public float thirdVisionDistance;
 
	/// <summary>
	/// Cached in Start; it is the same object as transform, which InitPos and some branches use
	/// directly.
	/// </summary>
	private Transform myTransform;
	public float successDistance;
	public float successHeight;
	/// <summary>
	/// Set by setSuccessPos; while it is true, LateUpdate returns at once, so the parked view stays
	/// until Reset clears it.
	/// </summary>
	private bool hasSet;
	private float wantedRotationAngle;
	private float wantedHeight;
 
	private float currentRotationAngle;
	private float currentHeight;
	private float newHeight;
	private Vector3 cameraDirect;
	private Quaternion currentRotation;
 
	public int switchVision = 1;//1first 2second 3third 4forth
	public float lookLerpSpeed;
	public float posLerpSpeed;
	private float oldAnglex;
 
	void Start ()
	{
		myTransform = transform;
		landing_momment1=false;	
		landing_momment2=false;	
		landing_momment3=false;	
	}
 
	/// <summary>
	/// Places the camera successDistance ahead of the target along its yaw and successHeight above
	/// it, facing back at it. Example: a target at (0,10,0) with yaw 0, successDistance 30 and
	/// successHeight 5 gives (0,15,30).
	/// </summary>
	public void setSuccessPos ()
	{
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + successHeight;
 
		Quaternion currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
 
		myTransform.position = target.position;
		myTransform.position += currentRotation * Vector3.forward * (successDistance);
 
		posx = myTransform.position.x;
		posy = wantedHeight;
		posz = myTransform.position.z;
		myTransform.position = new Vector3 (posx, posy, posz);
 
		myTransform.LookAt (target);
 
		hasSet = true;
	}
 
	public void Loader ()
	{
		// The plane singleton supplies the target before the camera is placed.
		target = PassengerPlane.instance.transform;
 
		InitPos ();
	}
 
	/// <summary>
	/// Uses the same ahead-of-plane placement as view 4 at forthVisionDistance, but sets
	/// switchVision to 1, so the next LateUpdate switches to the chase view with distance easing
	/// from forthVisionDistance.
	/// </summary>
	private void InitPos ()
	{
		switchVision = 1;
		distance = forthVisionDistance;
		float wantedHeight = PassengerPlane.instance.transform.position.y;
		// Euler angles come back in 0 to 360, so pitch above 300 is a small negative pitch;
		// 0.0174f turns degrees into radians for Mathf.Sin. With distance 20, both pitch 330 and
		// pitch 30 give y - 10 + 8 = y - 2.
		if (PassengerPlane.instance.transform.eulerAngles.x > 300) {
			wantedHeight = PassengerPlane.instance.transform.position.y + Mathf.Sin (PassengerPlane.instance.transform.eulerAngles.x * 0.0174f) * distance + 8;
		} else {
			wantedHeight = PassengerPlane.instance.transform.position.y - Mathf.Sin (PassengerPlane.instance.transform.eulerAngles.x * 0.0174f) * distance + 8;
		}
		float wantedRotationAngle = PassengerPlane.instance.transform.eulerAngles.y;
		Quaternion currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
		transform.position = PassengerPlane.instance.transform.position;
		transform.position += currentRotation * Vector3.forward * (distance);
		posx = transform.position.x;
		posy = wantedHeight;
		posz = transform.position.z;
		transform.position = new Vector3 (posx, posy, posz);
		transform.eulerAngles = PassengerPlane.instance.transform.eulerAngles;
	}
 
	/// <summary>
	/// Snaps straight to the chase placement with no easing: minDistance behind the target along
	/// its yaw and height above it.
	/// </summary>
	public void SetFirstVision ()
	{
		switchVision = 1;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
 
		distance = minDistance;
		Quaternion currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		posx = transform.position.x;
		posy = wantedHeight;
		posz = transform.position.z;
		transform.position = new Vector3 (posx, posy, posz);
		transform.LookAt (target);
	}
 
	void LateUpdate ()
	{
		// Takes the plane again if the target is missing or was destroyed.
		if (!target) {
			target = PassengerPlane.instance.transform;
		}
		// Stops all camera work, including the dip and the force-landing jitter, once the plane
		// has succeeded without the origin-complete flag, or once setSuccessPos has parked the
		// camera.
		if (!target || ((PassengerPlane.instance.isSuccess && !GameManager.instance.isOriginComplete))||hasSet) {
			return;
		}
		// Wraps the counter after 4; values below 1 match no branch and leave the placement as it
		// is this frame.
		if (switchVision > 4)
			switchVision = 1;
		// Eases distance every frame in every view, but only view 1 keeps the result; the other
		// views overwrite it below.
		if (PassengerPlane.instance.isAdd_speed) {
			distance = Mathf.Lerp (distance, maxDistance, GameManager.deltaTime * distanceLerpSpeedWhenAddSpeed);
 
		} else {
			distance = Mathf.Lerp (distance, minDistance, GameManager.deltaTime * distanceLerpSpeedWhenReduceSpeed);
		}
		if (switchVision == 1) {
			// Only yaw and height are eased, with damping times deltaTime as the lerp factor; the
			// horizontal offset is rebuilt from the target each frame, so only the angle and the
			// height trail the plane.
			wantedRotationAngle = target.eulerAngles.y;
			wantedHeight = target.position.y + height;
 
			currentRotationAngle = transform.eulerAngles.y;
			currentHeight = transform.position.y;
 
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * GameManager.deltaTime);
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * GameManager.deltaTime);
			currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
 
			// While the destroy shake runs, the chase placement is skipped and the shake moves the
			// camera from where it already is.
			if (shaking == false) {
				myTransform.position = target.position;
				myTransform.position -= currentRotation * Vector3.forward * distance;
				posx = myTransform.position.x;
				posy = currentHeight;
				posz = myTransform.position.z;
				myTransform.position = new Vector3 (posx, posy, posz);
 
				transform.LookAt (target);
			} else {
				ShakeWhenPlaneDestroy ();
			}
			PassengerPlane.instance.shakeDis = 1;
			
		} else if (switchVision == 2) {
			distance = minDistance;
 
			// View 2 sits minDistance ahead of the plane and copies its full rotation, so it faces
			// the same way as the plane.
			wantedHeight = target.position.y;
			if (target.eulerAngles.x > 300) {
				wantedHeight = target.position.y + Mathf.Sin (target.eulerAngles.x * 0.0174f) * distance + 8;
			} else {
				wantedHeight = target.position.y - Mathf.Sin (target.eulerAngles.x * 0.0174f) * distance + 8;
			}
 
			wantedRotationAngle = target.eulerAngles.y;
 
			currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
			myTransform.position = target.position;
			myTransform.position += currentRotation * Vector3.forward * (distance);
			posx = myTransform.position.x;
			posy = wantedHeight;
			posz = myTransform.position.z;
			myTransform.position = new Vector3 (posx, posy, posz);
			myTransform.eulerAngles = target.eulerAngles;
			PassengerPlane.instance.shakeDis = 5;
		
		} else if (switchVision == 3) {
			// In forced-landing play before success, the pre-increment stores 4 and sends it to
			// the UI; this frame still finishes the view 3 placement.
			if ((PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding) && (PassengerPlane.instance.isSuccess == false)) {
				GameManager.instance.uiCtrl.uiplayPassenger.SetVision (++switchVision);
			}
 
			distance = minDistance;
			wantedHeight = target.position.y + height;
			wantedRotationAngle = target.eulerAngles.y;
 
			currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
			transform.position = target.position;
			// The vector (-1,0,1), turned by the plane's yaw, points forward and to the left, and
			// it is not normalized. Example: yaw 0 and thirdVisionDistance 10 give an offset of
			// (-10,0,10).
			cameraDirect = new Vector3 (-1, 0, 1);
			myTransform.position += currentRotation * cameraDirect * thirdVisionDistance;
			posx = myTransform.position.x;
			posy = wantedHeight;
			posz = myTransform.position.z;
			myTransform.position = new Vector3 (posx, posy, posz);
 
			myTransform.LookAt (target);
			PassengerPlane.instance.shakeDis = 5;
 
		} else if (switchVision == 4) {
			// View 4 is view 2 at forthVisionDistance instead of minDistance.
			distance = forthVisionDistance;
			wantedHeight = target.position.y;
			if (target.eulerAngles.x > 300) {
				wantedHeight = target.position.y + Mathf.Sin (target.eulerAngles.x * 0.0174f) * distance + 8;
			} else {
				wantedHeight = target.position.y - Mathf.Sin (target.eulerAngles.x * 0.0174f) * distance + 8;
			}
			wantedRotationAngle = target.eulerAngles.y;
 
			currentRotation = Quaternion.Euler (0, wantedRotationAngle, 0);
			myTransform.position = target.position;
			myTransform.position += currentRotation * Vector3.forward * (distance);
			posx = myTransform.position.x;
			posy = wantedHeight;
			posz = myTransform.position.z;
			myTransform.position = new Vector3 (posx, posy, posz);
			myTransform.eulerAngles = target.eulerAngles;
 
			PassengerPlane.instance.shakeDis = 5;
		}
 
		// The dip runs after the view placement, so it shifts the freshly placed position; the
		// blocks are checked in order, so a phase that finishes passes to the next within the same
		// frame.
		if (landing_momment1 == true) {
			currentHeight = myTransform.position.y;
			newHeight = currentHeight - 8;
			// Moves a fraction 20*deltaTime of the 8-unit drop. Example: deltaTime 0.02 gives a
			// factor of 0.4 and a 3.2 drop, leaving a gap of 4.8, which is within 8.
			currentHeight = Mathf.Lerp (currentHeight, newHeight, 20 * GameManager.deltaTime);
			posx = myTransform.position.x;
			posy = currentHeight;
			posz = myTransform.position.z;
			transform.position = new Vector3 (posx, posy, posz);
			if (Mathf.Abs (currentHeight - newHeight) <= 8) {
				landing_momment1 = false;
				landing_momment2 = true;
			}
		}
		if (landing_momment2 == true) {
			currentHeight = myTransform.position.y;
			newHeight = currentHeight + 5;
			currentHeight = Mathf.Lerp (currentHeight, newHeight, 10 * GameManager.deltaTime);
			posx = myTransform.position.x;
			posy = currentHeight;
			posz = myTransform.position.z;
			myTransform.position = new Vector3 (posx, posy, posz);
			if (Mathf.Abs (currentHeight - newHeight) < 5) {
				landing_momment2 = false;
				landing_momment3 = true;
			}
		}
		if (landing_momment3 == true) {
			currentHeight = myTransform.position.y;
			newHeight = currentHeight - 5;
			currentHeight = Mathf.Lerp (currentHeight, newHeight, 5 * GameManager.deltaTime);
			posx = myTransform.position.x;
			posy = currentHeight;
			posz = myTransform.position.z;
			myTransform.position = new Vector3 (posx, posy, posz);
			if (Mathf.Abs (currentHeight - newHeight) < 5) {
				landing_momment3= false;
			}
		}
 
		// The jitter runs only during forced landing, while the plane is off the runway and the
		// game is not over.
		if (PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding &&  !PassengerPlane.instance.isOnRunway&&!GameManager.gameOver) {
			shakeWhenForceLanding ();
		}
	}
 
	/// <summary>
	/// Starts phase 1 only; phases 2 and 3 follow from LateUpdate.
	/// </summary>
	public void setLandingMomment ()
	{
		landing_momment1 = true;
	}
 
	void IntertialMove ()
	{
		transform.position += transform.forward * GameManager.deltaTime * PassengerPlane.instance.fly_speed;
	}
 
	/// <summary>
	/// Each axis bounces on its own between startShakePos minus and plus shakeDistance at
	/// shakeSpeed, clamped at each edge before it reverses. Example: with shakeDistance 2, x first
	/// runs down to centre - 2, then up to centre + 2, and so on.
	/// </summary>
	private void ShakeWhenPlaneDestroy ()
	{
		float posx = myTransform.position.x;
		float posy = myTransform.position.y;
		float posz = myTransform.position.z;
 
		if (toRight == true) {
			posx += GameManager.deltaTime * shakeSpeed;
			if (posx >= startShakePos.x + shakeDistance) {
				posx = startShakePos.x + shakeDistance;
				toRight = false;
			}
		} else {
			posx -= GameManager.deltaTime * shakeSpeed;
			if (posx <= startShakePos.x - shakeDistance) {
				posx = startShakePos.x - shakeDistance;
				toRight = true;
			}
		}
		if (toTop == true) {
			posy += GameManager.deltaTime * shakeSpeed;
			if (posy >= startShakePos.y + shakeDistance) {
				toTop = false;
				posy = startShakePos.y + shakeDistance;
			}
		} else {
			posy -= GameManager.deltaTime * shakeSpeed;
			if (posy <= startShakePos.y - shakeDistance) {
				toTop = true;
				posy = startShakePos.y - shakeDistance;
			}
		}
		
		if (toForward == true) {
			posz += GameManager.deltaTime * shakeSpeed;
			if (posz >= startShakePos.z + shakeDistance) {
				toForward = false;
				posz = startShakePos.z + shakeDistance;
			}
		} else {
			posz -= GameManager.deltaTime * shakeSpeed;
			if (posz <= startShakePos.z - shakeDistance) {
				toForward = true;
				posz = startShakePos.z - shakeDistance;
			}
		}
		myTransform.position = new Vector3 (posx, posy, posz);
 
		// The shake ends after shakeTimeLength of summed frame time, and the next frame's chase
		// placement takes over.
		hasShakeTime += GameManager.deltaTime;
		if (hasShakeTime > shakeTimeLength) {
			shaking = false;
		}
	}
 
	/// <summary>
	/// Only the view 1 branch checks shaking, so the shake shows only in that view.
	/// </summary>
	public void StartShakeWhenPlaneDestroy ()
	{
		shaking = true;
		hasShakeTime = 0;
		startShakePos = transform.position;
	}
 
	public float currentShakeSpeed;
	private bool toRightForce = false;
	private bool toTopForce = false;
 
	public Vector2 leftRightRange;
	public Vector2 bottomTopRange;
 
	private float x=0;
	private float y=0;
 
	/// <summary>
	/// Moves the camera's viewport origin, not its world position, bouncing x within leftRightRange
	/// and y within bottomTopRange, where each vector's x is the low bound and y the high bound. It
	/// steps by Time.deltaTime, not GameManager.deltaTime.
	/// </summary>
	public void shakeWhenForceLanding ()
	{
		if (toRightForce == true) {
			x += currentShakeSpeed * Time.deltaTime;
			if (x >= leftRightRange.y) {
				toRightForce = false;
				x = leftRightRange.y;
			}
		} else {
			x -= currentShakeSpeed * Time.deltaTime;
			if (x <= leftRightRange.x) {
				toRightForce = true;
				x = leftRightRange.x;
			}
		}
		
		if (toTopForce == true) {
			y += currentShakeSpeed * Time.deltaTime;
			if (y >= bottomTopRange.y) {
				toTopForce = false;
				y = bottomTopRange.y;
			}
		} else {
			y -= currentShakeSpeed * Time.deltaTime;
			if (y <= bottomTopRange.x) {
				toTopForce = true;
				y = bottomTopRange.x;
			}
		}
		// Width and height stay 1, so the offset slides the whole view across the screen.
		gameObject.camera.rect = new Rect (x, y, 1, 1);
	}
	public void Reset ()
	{
		InitPos ();
		hasShakeTime = 0;
		landing_momment1 = false;
		shaking = false;
		toRight = false;
		toTop = false;
		toForward = false;
		toRightForce = false;
		toTopForce = false;
		hasSet = false;
	}
}
