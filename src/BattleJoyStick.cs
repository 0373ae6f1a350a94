/*
 * Tilts the object toward angles driven by the joystick each frame. Start records the starting
 * Euler angles as the neutral pose and sets the tilt limits. Update picks a target z from
 * left/right input, and a target x from up/down input only in three battle play modes. It then
 * eases the current angles toward those targets.
 */
using UnityEngine;

public class BattleJoyStick : MonoBehaviour 
{
	float maxDeltaAnglex;
	float maxDeltaAnglez;
	
	float wantedAnglex;
	float wantedAnglez;
	
	public float rotated_speed;
	
	Vector3 originAngle;
	
	public JoyStickCtrlBt guiJoy;
	
	public Transform myTransform;
	
	static public BattleJoyStick instance;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	
	
	// Use this for initialization
	void Start () 
	{
		maxDeltaAnglex = 45f;
		maxDeltaAnglez = 30f;
		
		myTransform = transform;
		
		originAngle = transform.eulerAngles;
	}

	
	float currentAnglex;
	float currentAnglez;
	float tempAnglex;
	float tempAnglez;
	// Update is called once per frame
	void Update () 
	{
		//borad左右转动
		if(guiJoy.isLeft)
		{
			// The ratio scales the tilt limit, so a ratiox of 0.5 gives the origin z plus 15
			// degrees.
			wantedAnglez = originAngle.z + JoyStickCtrlBt.ratiox * maxDeltaAnglez;
		}
		else if(guiJoy.isRight)
		{
			wantedAnglez = originAngle.z - JoyStickCtrlBt.ratiox * maxDeltaAnglez;
		}
		else if(guiJoy.isMiddleOfLeftRight)
		{
			wantedAnglez = originAngle.z;
		}
		
		//borad绕x轴 y轴进行俯仰
		if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal ||
		   PlayingMethod.method == PlayingMethod.Method.BattleFighting ||
		   PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
		{
			if(guiJoy.isUp)
			{
				// Pushing up lowers x. A ratioy of 1 gives the origin x minus 45 degrees.
				wantedAnglex = originAngle.x - JoyStickCtrlBt.ratioy * maxDeltaAnglex;
			}
			else if(guiJoy.isDown)
			{
				wantedAnglex = originAngle.x + JoyStickCtrlBt.ratioy * maxDeltaAnglex;
			}
			else if(guiJoy.isMiddleOfUpDown)
			{
				wantedAnglex = originAngle.x;
			}
		}
		currentAnglex = myTransform.eulerAngles.x;
		currentAnglez = myTransform.eulerAngles.z;
		
		// MoveTowardsAngle wraps across 0/360, so the board turns the short way. Each frame it
		// moves at most rotated_speed times the frame time in degrees.
		currentAnglex = Mathf.MoveTowardsAngle(currentAnglex , wantedAnglex , rotated_speed * Time.deltaTime);
		currentAnglez = Mathf.MoveTowardsAngle(currentAnglez , wantedAnglez , rotated_speed * GameManager.deltaTime);
		
		myTransform.eulerAngles = new Vector3(currentAnglex ,transform.eulerAngles.y , currentAnglez);
		
		tempAnglex = myTransform.eulerAngles.x;
		tempAnglez = myTransform.eulerAngles.z;
		
		if(tempAnglex > 300)
			tempAnglex = 360 - tempAnglex;
		
		if(tempAnglez > 300)
			tempAnglez = 360 - tempAnglez;
		
	}
	
	/// <summary>
	/// The targets are reset too. If no input branch sets them, Update keeps the old targets and
	/// would rotate the board straight back.
	/// </summary>
	public void Reset()
	{
		transform.eulerAngles = originAngle;
		wantedAnglez = originAngle.z;
		wantedAnglex = originAngle.x;
	}
	
	
}
