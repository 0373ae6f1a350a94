/*
 * Tilts and slides a transform from a GUI joystick: left and right set a target roll, up and down
 * set a target pitch plus a z offset, and each Update moves the current pose toward those targets
 * at fixed rates. The starting pose is captured on the first Update and is the centre for every
 * target and for Reset.
 */
using UnityEngine;
 
public class PassengerJoystick : MonoBehaviour
{
	public JoyStickCtrlBt guiJoy;
	public float maxDeltaAnglez;
	public float maxDeltaAnglex;
 
	public float maxDeltaz;
 
	private float wantedAnglex;
	private float wantedAnglez;
	private float wantedPosz;
 
	private Vector3 originPos;
	private Vector3 originAngle;
	public float rotated_speed;
	private float tranlate_speed;
 
	private bool hasInit = false;
	public static PassengerJoystick instance;
 
	private float anglez;
	private float anglex;
	private float posz;
	private float tempAnglez;
	private float tempAnglex;
 
	void Awake ()
	{
		instance = this;
	}
	void OnDestroy ()
	{
		instance = null;
	}
	/// <summary>
	/// Overwrites any inspector values for the limits and speed. tranlate_speed makes pitch and z
	/// arrive together: 10 / 30 * 50 is about 16.7 units per second, so a full 30° tilt at 50°/s
	/// and a full 10-unit slide both take 0.6 s.
	/// </summary>
	void Init ()
	{
		maxDeltaz = 10;
 
		maxDeltaAnglez = 30;
		maxDeltaAnglex = 30;
		rotated_speed = 50;
		tranlate_speed = maxDeltaz / maxDeltaAnglex * rotated_speed;
 
		originPos = transform.position;
		originAngle = transform.eulerAngles;
 
		wantedPosz = transform.position.z;
		wantedAnglex = transform.eulerAngles.x;
		wantedAnglez = transform.eulerAngles.z;
	}
	void Update ()
	{	
		if (!hasInit) {
			hasInit = true;
			Init ();
		}
 
		// The static ratios from the joystick scale the limits; if no flag on an axis is set, that
		// axis keeps its previous target.
		if (guiJoy.isLeft) {
			wantedAnglez = originAngle.z + JoyStickCtrlBt.ratiox * maxDeltaAnglez;
 
		} else if (guiJoy.isRight) {
			wantedAnglez = originAngle.z - JoyStickCtrlBt.ratiox * maxDeltaAnglez;
		} else if (guiJoy.isMiddleOfLeftRight) {
			wantedAnglez = originAngle.z;
 
		}
		if (guiJoy.isUp) {
			wantedPosz = originPos.z - JoyStickCtrlBt.ratioy * maxDeltaz;
			wantedAnglex = originAngle.x - JoyStickCtrlBt.ratioy * maxDeltaAnglex;
		} else if (guiJoy.isDown) {
			wantedPosz = originPos.z + JoyStickCtrlBt.ratioy * maxDeltaz;
			wantedAnglex = originAngle.x + JoyStickCtrlBt.ratioy * maxDeltaAnglex;
 
		} else if (guiJoy.isMiddleOfUpDown) {
			wantedPosz = originPos.z;
			wantedAnglex = originAngle.x;
		}
 
		anglez = transform.eulerAngles.z;
		anglex = transform.eulerAngles.x;
		posz = transform.position.z;
 
		// MoveTowardsAngle takes the short way across 0/360, so moving from 0 toward -10 ends at
		// 350 rather than turning the long way round.
		anglez = Mathf.MoveTowardsAngle (anglez, wantedAnglez, GameManager.deltaTime * rotated_speed);
		anglex = Mathf.MoveTowardsAngle (anglex, wantedAnglex, GameManager.deltaTime * rotated_speed);
 
		// Yaw is forced to 0 every frame.
		transform.eulerAngles = new Vector3 (anglex, 0, anglez);
 
		posz = Mathf.MoveTowards (posz, wantedPosz, GameManager.deltaTime * tranlate_speed);
		transform.position = new Vector3 (transform.position.x, transform.position.y, posz);
 
		tempAnglez = transform.eulerAngles.z;
		tempAnglex = transform.eulerAngles.x;
		if (tempAnglez > 300) {
			tempAnglez = 360 - tempAnglez;
		}
		if (tempAnglex > 300) {
			tempAnglex = 360 - tempAnglex;
		}
 
	}
	/// <summary>
	/// Snaps straight to the starting pose and clears the targets, so the transform does not ease
	/// back from wherever it was. Before the first Update the pose is not yet captured and has not
	/// moved, so there is nothing to reset.
	/// </summary>
	public void Reset(){
		if (!hasInit) {
			return;
		}
		transform.position = originPos;
		transform.eulerAngles = originAngle;
		wantedPosz = originPos.z;
		wantedAnglex = originAngle.x;
		wantedAnglez = originAngle.z;
	}
}
