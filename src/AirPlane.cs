/*
 * Simulates a plane's flight each time NormalControl runs. The input flags in direct_control are
 * set by the set* methods and cleared by the Cancle* ones, and they pick the roll, yaw and pitch
 * steps; SpeedControl then eases fly_speed toward a throttle target and the position advances
 * along the forward axis. The runway and will-land flags change those steps: on the runway roll is
 * not eased and climbing is blocked at low speed, while the will-land flag adds a steady sink.
 * Reaching seaHeight, diving on the runway at speed or passing maxPosInfo in bounderJudge ends the
 * flight through OnPlaneDestroy.
 */
using UnityEngine;

public class AirPlane : MonoBehaviour {
	/// <summary>
	/// x is -1 for left, 1 for right and 0 for none; y is 1 for up, -1 for down and 0 for level.
	/// Any other value matches no branch, so that axis does nothing.
	/// </summary>
	public Vector2 direct_control = Vector2.zero;
	
	/************最小移动速度必须考虑到下落速度必须比最小移动速度小，否则还小于最小速度是无法往上飞**********/
	public float fly_speed = 0;
	/// <summary>
	/// Runway threshold: at or below it the vertical part of each move is dropped, and below it
	/// TurnUp eases the nose level instead of raising it.
	/// </summary>
	public float minUpSpeed;
	public float maxFlySpeed;

	public float minFlyspeed;
	public float stopSpeed = 0;//降落到地面后停止速度
	public float addspeed;//加速
	protected float posx;
	protected float posy;
	protected float posz;
	 
	public float wantedAnglez;//飞机想要达到的Z角度
	public float maxAnglez;
	public float maxupAngle;//飞机上升时的最大仰角
	public float wantedUpAngle;
	protected float next_anglex;//下次角度
	protected float next_angley;
	protected float next_anglez;
	
	public float rotate_speed;
	public float rotate_back_speed;
	
	public float turn_speed; //转弯的自身旋转时的最大转速
	protected Vector3 current_angle;
	
	protected bool isGood_attitude;
	
	protected float origin_height;//原始高度
	public float plane_height;
	public bool isOnRunway = true;
	
	public bool isAdd_speed = false;//是否加速
	

	public bool isLanding = false;//是否在降落
	public bool isWill_landing = false;//判断摄像机是否要靠近

	public MainCameraSmoothFollow main_camera;
	/// <summary>
	/// Init clears exactly 13 entries with a hard-coded loop, so this array must keep at least that
	/// length.
	/// </summary>
	public bool[] getAirport = new bool[13];
	public BattlePlaneCamera battleCamera;
	public float seaHeight = 0;
	public bool isTurn = false; //判断飞机有没有转弯
	public bool isRight = false;//判断飞机是否在右转
	public bool isLeft = false;//判断飞机是否在左转
	public Vector3 deltaMove;//飞机一帧的移动量
	public float up_speed;//飞机上浮或者下浮的最大速度
	public Vector3 originPos;//飞机的起始位置
	public Vector3 originAngle;//飞机的起始角度
	/// <summary>
	/// Euler angles are held in 0..360, so 340 and 345 mean -20 degrees of pitch and -15 of roll.
	/// </summary>
	protected Vector3 successAngle = new Vector3(340,0,345);//飞机成功的时候指定的角度
	public float oldPosy;//检测用的一个变量
	private float hasShowSuccessTime = 0;//飞机成功后显示了多少时间
	private float successShowTime = 2f;//成功以后要显示的时间
	protected bool isInScreen = true;//飞机是否在屏幕之内
	public bool isTurnDown;//是否是在急坠
	public bool isSuccess;//是否成功
	protected float drag = 10;//阻力
	protected bool isFly = false;//已经起飞
	public float wantedUpAngleLerpSpeed;//飞机倾斜角速度
	public float maxHeight;//飞机最大高度
	public float shadowVisionDis = 200;//机翼阴影显示距离
	/// <summary>
	/// Read by nearly every method here, so it must be assigned before NormalControl or any turn
	/// method runs.
	/// </summary>
	protected Transform myTransform;

	/// <summary>
	/// Forces successAngle (yaw kept) and maxFlySpeed. After more than successShowTime seconds of
	/// Time.deltaTime, tempComplete is called once and isInScreen is cleared, so later calls return
	/// at once until Init sets it again.
	/// </summary>
	protected void controlAfterSuccess()
	{
		if(isInScreen == false)
		{
			return;
		}
		hasShowSuccessTime += Time.deltaTime;
		if(isInScreen && hasShowSuccessTime > successShowTime)
		{
			isInScreen = false;
			hasShowSuccessTime = 0;
			GameManager.instance.tempComplete();
		}
		myTransform.eulerAngles = new Vector3(successAngle.x, myTransform.eulerAngles.y, successAngle.z);
		fly_speed = maxFlySpeed;
		myTransform.position += fly_speed * Time.deltaTime * myTransform.forward;
	}
	
	public float flyDistance = 0; //飞机飞过的距离
	public Transform planeWheel;
	/// <summary>
	/// The wheel shows on the runway or while the will-land flag is set and hides otherwise; the
	/// renderer is written only when its state must change.
	/// </summary>
	protected void wheelControl()
	{
		if(isOnRunway)
		{
			if(planeWheel != null && planeWheel.gameObject.renderer.enabled == false)
			{
				planeWheel.gameObject.renderer.enabled = true;
			}
		}
		else
		{
			if(planeWheel != null&&isOnRunway == false)
			{
				if (isWill_landing)
				{
					if(planeWheel.gameObject.renderer.enabled == false)
					{
						planeWheel.gameObject.renderer.enabled = true;
					}
				}
				else
				{
					if(planeWheel.gameObject.renderer.enabled==true)
					{
						planeWheel.gameObject.renderer.enabled = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// Seeding next_angle* matters: on the runway TurnLeft and TurnRight do not ease roll and write
	/// back the stored next_anglez, so the roll held there is the one captured here or by the
	/// latest pitch step.
	/// </summary>
	public void setLeft(){
		direct_control.x = -1;
		next_anglex = transform.eulerAngles.x;
		next_angley = transform.eulerAngles.y;
		next_anglez = transform.eulerAngles.z;
	}
	public void setRight(){
		direct_control.x = 1;
		next_anglex = transform.eulerAngles.x;
		next_angley = transform.eulerAngles.y;
		next_anglez = transform.eulerAngles.z;
	}
	public void setUp(){
		direct_control.y = 1;
		next_anglex = transform.eulerAngles.x;
		next_angley = transform.eulerAngles.y;
		next_anglez = transform.eulerAngles.z;
	}
	public void setDown(){
		direct_control.y = -1;
		next_anglex = transform.eulerAngles.x;
		next_angley = transform.eulerAngles.y;
		next_anglez =transform.eulerAngles.z;
	}
	public void CancleLeftRight(){
		direct_control.x = 0;
	}
	public void CancleUpDown(){
		direct_control.y = 0;
	}
	public void setLanding(){
		isLanding = true;
	}
	public void CancleLanding(){
		isLanding = false;
	}
	public void setWillLanding()
	{
		isWill_landing = true;
	}
	public void CancleWillLanding(){
		isWill_landing = false;
	}
	public void setLandingMomment(){
		main_camera.setLandingMomment();
	}
	
	/// <summary>
	/// No angle wrapping, so a pitch of 359.99995 does not count as 0 and TurnBackFromUpDown keeps
	/// easing it.
	/// </summary>
	public bool isFloatEquel(float a, float b)
	{
		return Mathf.Abs(a - b) < 0.0001f;
	}
	
	public void setOnRunway(){
		isOnRunway = true;
	}
	
	public void setExitRunway(){
		isOnRunway = false;
	}
	
	protected float tempRatio = 0;
	
	/// <summary>
	/// Roll and yaw come first, then pitch, then drag and speed, and only then the move, so each
	/// position step uses the attitude and speed just computed. After OnPlaneDestroy the rest of
	/// this call still runs.
	/// </summary>
	protected virtual void NormalControl()
	{
		if(transform.position.y <= this.seaHeight)
		{
			OnPlaneDestroy();
		}
		leftAndRightControl();// 飞机控制模块
		if(direct_control.y == 1)//往上飞的时候
		{
			TurnUp();
		}
		else if(direct_control.y == -1) //往下飞的时候
		{
			TurnDown();
		}
		else if(direct_control.y == 0)//左右飞的时候
		{
			if(isFloatEquel(myTransform.eulerAngles.x,0) == false)
			{
				TurnBackFromUpDown();
			}
		}
		// Set after the pitch step, so TurnUp's maxHeight check reads the value from the previous
		// call.
		plane_height = myTransform.position.y - seaHeight;
		if(isWill_landing)
		{
			SetGravityOnWillLanding();
		}
		if(isOnRunway)
		{
			if(isAdd_speed == false)
			{
				SetDragOnLanding();
			}
		}
        SpeedControl(); 
        deltaMove = myTransform.forward * fly_speed * GameManager.deltaTime;
		// On the runway the plane cannot climb until it is faster than minUpSpeed and pitched at
		// least 5 degrees from level (nose-up Euler x wraps to just under 360), so vertical motion
		// is dropped.
		if(isOnRunway)
		{
			//飞机起飞速度太小或者太大
			if(fly_speed<=minUpSpeed || transform.eulerAngles.x < 5 || transform.eulerAngles.x > 355)
			{
				deltaMove = new Vector3(deltaMove.x,0,deltaMove.z);
			}
		}
		myTransform.position += deltaMove; //每一阵移动的大小
	}
	
	public float deltaAngley = 0;
	/// <summary>
	/// Keeps isTurn, isLeft and isRight in step with the x input, then applies the roll step and
	/// the yaw it produces. With no input it eases roll back while isTurn is set and clears isTurn
	/// once roll is within 0.01 of level.
	/// </summary>
	public void leftAndRightControl()
	{
		if(direct_control.x==-1)
		{
			if(isTurn == false||isLeft == false)
			{
				isTurn = true;
				isLeft = true;
			}
			if(isRight == true)
			{
				isRight = false;
			}
			TurnLeft();
			UpdateAngley();
		}
		else if(direct_control.x==1)
		{
			if(isTurn == false||isRight == false)
			{
				isTurn = true;
				isRight = true;
			}
			if(isLeft == true)
			{
				isLeft = false;
			}
			TurnRight();
			UpdateAngley();
		}
		else if(direct_control.x == 0)
		{
			if(isLeft == true || isRight == true)
			{
				isLeft = false;
				isRight = false;
			}
			if(isTurn == true)
			{
				TurnBackFromLeftRight();
				UpdateAngley();
				float temp_rota = myTransform.eulerAngles.z;
				// Folds roll near 360 onto small values, e.g. 359.995 becomes 0.005, which passes
				// the 0.01 test and snaps roll to exactly 0.
				if(temp_rota>270)
				{
					temp_rota = 360 - temp_rota;
				}
				if(Mathf.Abs(temp_rota)<0.01f)
				{
					myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x,myTransform.eulerAngles.y,0);
					isTurn = false;
					
				}
			}
		}	
	}
	
	public LayerMask layer;
	public RaycastHit hit;
	public GameObject shadow;
	protected Vector3 originScale;
	/// <summary>
	/// The shadow is hidden in BattlePassRing, above a height of 1000, and after game over except
	/// in the three landing modes, where it is left as it was.
	/// </summary>
	public void SetShadow()
	{
		if(PlayingMethod.method == PlayingMethod.Method.BattlePassRing){
			if (shadow.gameObject.active == true)
			{
				shadow.gameObject.active = false;
			}
			return;
		}
		if (GameManager.gameOver)
		{
			if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand
				|| PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand
				|| PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
			{
				return;
			}
			else
			{
				if (shadow.gameObject.active == true)
				{
					shadow.gameObject.active = false;
				}
				return;
			}
		}
		//机翼阴影性能优化
		if (myTransform.position.y <= 1000)
		{
			if (shadow.gameObject.active == false)
			{
				shadow.gameObject.active = true;
			}
			// The ray starts 10 above the plane, so with shadowVisionDis 200 ground is found up to
			// 190 below it. A hit within 200 while off the runway raises the will-land flag; with
			// no hit the shadow sits just above sea height.
			if (Physics.Raycast(myTransform.position + Vector3.up*10, -Vector3.up, out hit, shadowVisionDis, layer))
			{
				shadow.transform.position = hit.point + Vector3.up * 0.1f;
				if(Vector3.Distance(myTransform.position,hit.point) <= 200&&isOnRunway == false)
				{
					setWillLanding();
				}
			}
			else
			{
				shadow.transform.position = new Vector3(myTransform.position.x,seaHeight + 0.5f,myTransform.position.z);
			}
			

			shadow.transform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
			// 0.0174 is close to degrees-to-radians, so a roll of 60 shrinks the width to about
			// 0.5, and pitch shrinks the length the same way.
			float shx = Mathf.Abs(Mathf.Cos(myTransform.eulerAngles.z * 0.0174f));
			float shz = Mathf.Abs(Mathf.Cos(myTransform.eulerAngles.x * 0.0174f));
			shadow.transform.localScale = new Vector3(shx, 1, shz);
		}
		else
		{
			if (shadow.gameObject.active == true)
			{
				shadow.gameObject.active = false;
			}

		}
		
	}
	
	/// <summary>
	/// Clears the airport flags, records the start position and height, restarts the success timer
	/// and shows the shadow, which must be assigned.
	/// </summary>
	public virtual void Init()
	{
		for(int i = 0;i<13;i++)
		{

			getAirport[i] = false;
		}
		posx = transform.position.x;
		posy = transform.position.y;
		posz = transform.position.z;
		
		origin_height = transform.position.y;
		plane_height = transform.position.y - seaHeight;
		isInScreen = true;
		hasShowSuccessTime = 0;
		shadow.gameObject.active = true;
	}
	
	/// <summary>
	/// The target is maxFlySpeed times SpeedPushBt.speedRatio, raised to minFlyspeed off the
	/// runway. fly_speed moves toward it by addspeed per unit of GameManager.deltaTime and is
	/// clamped so it never overshoots. For example, maxFlySpeed 100, ratio 0.3 and minFlyspeed 40
	/// give 30 on the runway but 40 in the air.
	/// </summary>
	protected virtual void SpeedControl() //速度控制
	{
		float speed = maxFlySpeed * SpeedPushBt.speedRatio;
		if(isOnRunway == false)
		{
			if(speed<minFlyspeed)
			{
				speed = minFlyspeed;
			}
		}
		if(fly_speed < speed) //加速
		{
			isAdd_speed = true;
			fly_speed += addspeed*GameManager.deltaTime;
			if(fly_speed > speed)//当速度到最大的时候
			{
				fly_speed = speed;
				isAdd_speed = false;
			}
		}
		else if(fly_speed>speed)//减速
		{
			
			isAdd_speed = false;
			fly_speed-= addspeed*GameManager.deltaTime;
			if(fly_speed<speed)
			{
				fly_speed = speed;
			}
		}
	}
	
	/// <summary>
	/// Nose-up is a negative Euler x, so the target is -ratio*maxupAngle, eased by up_speed. Above
	/// maxHeight, or on the runway below minUpSpeed, the target is level. It clears landing, but
	/// clears will-land only off the runway.
	/// </summary>
	protected virtual void TurnUp()
	{
		if(TaskData.isPassengerTask)
		{
			up_speed = 0.5f;
		}
		CancleLanding();
		if(isOnRunway == false)
		{
			CancleWillLanding();
		}
		float ratio = 0;
		if(GameData.isGravityContrl)
		{
			ratio = GravityCtrlButton.ratioy;
		}
		else
		{
			ratio = JoyStickCtrlBt.ratioy;
		}
		
		next_angley = myTransform.eulerAngles.y;
		next_anglez = myTransform.eulerAngles.z;
		if(isOnRunway&&fly_speed>minFlyspeed &&isFly == false)
		{
			isFly = true;
		}
		if(fly_speed>= minUpSpeed || isOnRunway == false)
		{
			if(this.plane_height < maxHeight)
			{
				wantedUpAngle = ratio*maxupAngle;
				next_anglex = Mathf.LerpAngle(myTransform.eulerAngles.x,-wantedUpAngle,up_speed*GameManager.deltaTime);
				myTransform.eulerAngles = new Vector3(next_anglex,next_angley,next_anglez);
			}
			else
			{
				wantedUpAngle = 0;
				next_anglex = Mathf.LerpAngle(myTransform.eulerAngles.x,wantedUpAngle,up_speed*GameManager.deltaTime);
				myTransform.eulerAngles = new Vector3(next_anglex,next_angley,next_anglez);
			}
		}
		else
		{
			wantedUpAngle = 0;
			next_anglex = Mathf.LerpAngle(myTransform.eulerAngles.x,wantedUpAngle,up_speed*GameManager.deltaTime);
			myTransform.eulerAngles = new Vector3(next_anglex,next_angley,next_anglez);
		}
		
	}
	
	/// <summary>
	/// In the air, pitch eases toward ratio*maxupAngle without TurnUp's negation. On the runway at
	/// or above minUpSpeed the plane is destroyed; below that nothing changes.
	/// </summary>
	protected virtual void TurnDown()
	{
		if(TaskData.isPassengerTask)
		{
			up_speed = 0.5f;
		}
		
		float ratio = 0;
		if(GameData.isGravityContrl)
		{
			ratio = GravityCtrlButton.ratioy;
		}
		else
		{
			ratio = JoyStickCtrlBt.ratioy;
		}
		
		next_angley = myTransform.eulerAngles.y;
        next_anglez = myTransform.eulerAngles.z;
        if(isOnRunway==false)
        {
     		wantedUpAngle = ratio*maxupAngle;
			next_anglex = Mathf.LerpAngle(myTransform.eulerAngles.x,wantedUpAngle,up_speed*GameManager.deltaTime);
			myTransform.eulerAngles = new Vector3(next_anglex,next_angley,next_anglez);
        }
        else
        {
        	if(fly_speed >= minUpSpeed)
        	{
        		this.OnPlaneDestroy();
        		return;
        	}
        }
	}
	
	/// <summary>
	/// Passenger tasks use up_speed 10 on the runway, twenty times their airborne 0.5, so the nose
	/// levels far faster there.
	/// </summary>
	protected virtual void TurnBackFromUpDown()
	{
		if(TaskData.isPassengerTask)
		{
			if(isOnRunway){
				up_speed = 10;
			}
			else{
				up_speed = 0.5f;
			}
		}
		next_angley = myTransform.eulerAngles.y;
		next_anglez =myTransform.eulerAngles.z;
		float wantedAnglex = 0;
		next_anglex = Mathf.LerpAngle(myTransform.eulerAngles.x,wantedAnglex,up_speed*GameManager.deltaTime);
		myTransform.eulerAngles = new Vector3(next_anglex,next_angley,next_anglez);
	}
	
	/// <summary>
	/// The roll target is ratiox*maxAnglez, eased by rotate_speed, and TurnRight negates it.
	/// Nothing happens while fly_speed is exactly 0.
	/// </summary>
	protected virtual void TurnLeft()
	{
		if(fly_speed != 0)
		{
			if(GameData.isGravityContrl)
			{
				wantedAnglez = GravityCtrlButton.ratiox*maxAnglez;
			}
			else
			{
				wantedAnglez = JoyStickCtrlBt.ratiox*maxAnglez;
			}
			next_anglex = myTransform.eulerAngles.x;
			
			if (isOnRunway==false)
			{
				next_anglez = Mathf.LerpAngle(myTransform.eulerAngles.z,wantedAnglez,rotate_speed*GameManager.deltaTime);
			}
			myTransform.eulerAngles = new Vector3(next_anglex,myTransform.eulerAngles.y,next_anglez);
		}
	}
	
	protected virtual void TurnRight()
	{
		if(fly_speed !=0)
		{
			if(GameData.isGravityContrl)
			{
				wantedAnglez = GravityCtrlButton.ratiox*maxAnglez;
			}
			else
			{
				wantedAnglez = JoyStickCtrlBt.ratiox*maxAnglez;
			}
			next_anglex = myTransform.eulerAngles.x;
			if(isOnRunway == false)
			{
				next_anglez = Mathf.LerpAngle(myTransform.eulerAngles.z,-wantedAnglez,rotate_speed*GameManager.deltaTime);
			}
			myTransform.eulerAngles = new Vector3(next_anglex,myTransform.eulerAngles.y,next_anglez);
		}
	}
	
	protected virtual void TurnBackFromLeftRight()
	{
		next_anglez = Mathf.LerpAngle(myTransform.eulerAngles.z,0,rotate_back_speed*GameManager.deltaTime);
		next_anglex = myTransform.eulerAngles.x;
		next_angley = myTransform.eulerAngles.y;
		myTransform.eulerAngles = new Vector3(next_anglex, next_angley, next_anglez);
	}
	
	/// <summary>
	/// In the air the yaw rate grows with roll: roll near 360 is folded, then divided by maxAnglez.
	/// A roll of 350 (10 degrees) with maxAnglez 30 gives turn_speed/3, and Lerp clamps anything
	/// past maxAnglez to the full rate. On the runway yaw follows the stick while isTurn is set,
	/// negated for left.
	/// </summary>
	protected virtual void UpdateAngley()
	{
		if(isFloatEquel(fly_speed,0))
		{
			return;
		}
		float temp_speed = turn_speed;
		float anglez = myTransform.eulerAngles.z;
		float angley = myTransform.eulerAngles.y;
		if(isOnRunway == false)
		{
			if(anglez>270)
			{
				anglez = 360 - anglez;
			}
			temp_speed = Mathf.Lerp(0,turn_speed,Mathf.Abs(anglez)/maxAnglez);
			deltaAngley = temp_speed*GameManager.deltaTime;
			if (myTransform.eulerAngles.z < 270)
			{
				deltaAngley = -deltaAngley;
			}
		}
		else
		{
			deltaAngley = 0;
			if(isTurn)
			{
				if(GameData.isGravityContrl)
				{
					deltaAngley = GravityCtrlButton.ratiox*turn_speed*GameManager.deltaTime;
				}
				else
				{
					deltaAngley = JoyStickCtrlBt.ratiox*turn_speed*GameManager.deltaTime;
				}
			}
			if(isLeft)
			{
				deltaAngley = -deltaAngley;
			}
		}
		angley += deltaAngley;
		myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x,angley,myTransform.eulerAngles.z);
	}
	
	/// <summary>
	/// Once speed reaches stopSpeed or less it snaps to 0, and a later call at 0 clears the landing
	/// flag.
	/// </summary>
	protected virtual void SetDragOnLanding() //阻力模拟
	{
		if(fly_speed != 0)
		{
			fly_speed -= drag*GameManager.deltaTime;
			if(fly_speed <= stopSpeed)
			{
				fly_speed = 0;
			}
		}
		else
		{
			if(isFloatEquel(fly_speed,0))
			{
				
				CancleLanding();
			}
		}
	}
	 
	protected void bounderJudge()// 安全判断
	{
		if(Mathf.Abs(myTransform.position.x) > maxPosInfo
			||Mathf.Abs(myTransform.position.y)>maxPosInfo
			||Mathf.Abs(myTransform.position.z)>maxPosInfo)
		{
			if(!GameManager.gameOver)
			{
				OnPlaneDestroy();
			}
		}
	}
	public const float maxPosInfo = 1000000;

	/// <summary>
	/// Lowers the plane by 0.5*10 = 5 per unit of GameManager.deltaTime, a constant rate added on
	/// top of the forward move.
	/// </summary>
	protected virtual void SetGravityOnWillLanding()
	{
		float grav = 10;
		posx = myTransform.position.x;
		posy = myTransform.position.y - 0.5f*grav*GameManager.deltaTime;
		posz = myTransform.position.z;
		myTransform.position = new Vector3(posx,posy,posz);
	}

	/// <summary>
	/// The shadow hides even after game over. Otherwise the plane is deactivated, audio is replaced
	/// by the destroy sound, Complete(3) is called, and explosion and smoke play at its position.
	/// </summary>
	public virtual void OnPlaneDestroy()
	{
		if (shadow != null)
		{
			shadow.gameObject.SetActiveRecursively(false);
		}
		if (GameManager.gameOver)
		{
			return;
		}
		if (AudioController.instance != null)
		{
			AudioController.instance.stopAll();
			AudioController.instance.play(AudioType.PlaneDestroy);
		}
		this.gameObject.SetActiveRecursively(false); //飞机碰撞后消失了
		GameManager.instance.Complete(3);
		if (FXManager.instance != null)
		{
			FXManager.instance.play(FXManager.ParticleType.Explode, transform.position);
			FXManager.instance.play(FXManager.ParticleType.Smoke, transform.position);
		}
	}
}
