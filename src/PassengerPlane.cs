/*
 * Moves the passenger plane each frame and ends the run when it crashes. Update checks bounds
 * every 50 frames and then refuels or burns fuel. It then runs controlled flight, fuel-out gliding
 * or the forced-landing drift, and finally updates the shadow. Awake picks the shadow prefab and
 * texture by GameData.currentPassengerPlane. Start and Reset both run base.Init and then
 * PassengerInit, around a spawn pose that Start saves and Reset restores. Collider scripts reach
 * the plane through the static instance, and OnPlaneDestroy hides plane and shadow and hands the
 * failure to GameManager.instance.Complete.
 */
using UnityEngine;

public class PassengerPlane : AirPlane {
	public float oil;
	public bool canAutoLanding;
	private Texture shadowPicture;
	public float maxOil;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; the body and wheel collider scripts reach the plane
	/// only through this, and a second plane's Awake would replace it.
	/// </summary>
	public static PassengerPlane instance;
	private bool hasTutorialFlyUp;
	public float gravityAcc = 9.8f;
	public float dragAcc;
	public float maxLandSpeed = 80f;
	/// <summary>
	/// Fuel burned per unit moved is oil_reduce_speed * 0.001, so with 25 every 1000 units of
	/// travel cost 25 fuel.
	/// </summary>
	private float oil_reduce_speed = 25f;
	public float landSpeed;
	public float shakeDis = 2f;		//force landing状态抖动距离，越大PlaneShake越频繁，抖动越明显
	private float timeInterval;		//force landing状态抖动间隔，越大PlaneShake越不频繁
	private float minTimeInterval = 1f;
	private float maxTimeInterval = 4f;
	private float randomRotateAngle;	//force landing状态抖动旋转，越大PlaneShake越明显
	private float wantedRandomAngle;
	private float minRandomAngle = 15f;
	private float maxRandomAngle = 60f;
	public float downSpeed;		//force landing状态下降速度
	public float maxDownSpeed = 80f;
	public float airDragAcc = 8f;	//空中阻力加速度
	public float minDownSpeed = 10f;
	private Vector3 oldPos = Vector3.zero;	//记录上一次飞机的位置
	
	void Awake()
	{
		instance = this;
		myTransform = transform;
		planeWheel = myTransform.FindChild ("wheel");
		//给不同飞机初始化阴影,并载入阴影贴图
		if(GameData.currentPassengerPlane == 1)
		{
			shadow = Instantiate(Resources.Load("gameResource/SR-22_shadow")) as GameObject;
		}
		else if(GameData.currentPassengerPlane == 2)
		{
			shadow = Instantiate(Resources.Load("gameResource/Legacy650_shadow")) as GameObject;
		}
		else if(GameData.currentPassengerPlane == 3)
		{
			shadow = Instantiate(Resources.Load("gameResource/B737_shadow")) as GameObject;
		}
		else
		{
			shadow = Instantiate(Resources.Load("gameResource/airplaneshadow")) as GameObject;
		}
		// Ids 11 and 12 get dedicated textures and any other id above 3 the generic one; ids 1 to
		// 3 keep the texture of their own prefab.
		if(GameData.currentPassengerPlane == 11)
		{
			shadowPicture = Resources.Load("pictures/planeShadow/A400M_shadow") as Texture;
		}
		else if(GameData.currentPassengerPlane == 12)
		{
			shadowPicture = Resources.Load("pictures/planeShadow/xieheshi_shadow") as Texture;
		}
		else if(GameData.currentPassengerPlane > 3)
		{
			shadowPicture = Resources.Load("pictures/planeShadow/planeshadow") as Texture;
		}
		
		if(GameData.currentPassengerPlane > 3)
		{
			// This writes sharedMaterial, so the texture applies to every renderer sharing that
			// material, not just this shadow instance.
			shadow.renderer.sharedMaterial.mainTexture = shadowPicture;
		}
		
		// Cached for OnPlaneDestroy, which switches the view; GameManager.instance must already
		// exist when the plane wakes.
		main_camera = GameManager.instance.mainCamera;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	void Start () 
	{
		// PassengerInit runs after base.Init, so its values win for any field both of them set.
		base.Init();
		PassengerInit();
     	// Saved here and restored by Reset, so a retry starts from the spawn pose.
     	originPos = transform.position;
     	originAngle = transform.eulerAngles;
		shadow.transform.position = transform.position;
		shadow.transform.eulerAngles = transform.eulerAngles;
		
		// Delayed half a second; playWarning rechecks the mode and the audio controller when it
		// fires.
		Invoke("playWarning", 0.5f);
	}
	
	void playWarning()
	{
		//如果游戏模式为Force Landing，则开场会播放警笛声
		if(PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding && MonoInstance<AudioController>.instance != null)
		{
			MonoInstance<AudioController>.instance.play(AudioType.Warning);
		}
	}
	
	//初始化各项参数
	private void PassengerInit()
	{
		//根据当前飞机等级读取飞行参数
		maxOil = PlaneData.GetPassengerMaxOil(GameData.currentPassengerPlane, 
			GameData.readPassengerPlaneLevelId(GameData.currentPassengerPlane));
		minUpSpeed = 120f;
		maxFlySpeed = PlaneData.GetPassengerMaxSpeed(GameData.currentPassengerPlane, 
			GameData.readPassengerPlaneLevelId(GameData.currentPassengerPlane));
		minFlyspeed = 50f;
		stopSpeed = 1f;
		canAutoLanding = false;
		addspeed = 10f;
		maxAnglez = 20f;
		maxupAngle = 20f;
		rotate_speed = 0.5f;
		rotate_back_speed = 0.5f;
		landSpeed = 0;	//landSpeed为非滑行状态下飞机速度
		downSpeed = 0;	//downSpeed为force landing状态下飞机下降速度
		fly_speed = 0;
		turn_speed = 20f;
		isWill_landing = false;
		isLanding = false;
		// Force landing softens steering: turn_speed drops from 20 to 10 and the roll lerp rate
		// from 0.5 to 0.25.
		if(PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
		{
			turn_speed = 10f;
			rotate_speed = 0.25f;
		}
		up_speed = 0.5f;
		wantedUpAngleLerpSpeed = 200;
		isOnRunway = true;	//刚开始在机场
		if(PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
		{
			//强制迫降模式开场在飞机在机场外
			isOnRunway = false;
		}
		seaHeight = 0f;
		isAdd_speed = false;
		isLeft = false;
		isRight = false;
		isTurnDown = false;
		isSuccess = false;
		isFly = false;
		isTurn = false;
		maxHeight = 2000;
		// Every run, including one started by Reset, begins with a full tank.
		oil = maxOil;
		if(PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
		{
			isOnRunway = false;
			fly_speed = 100f;		//强制迫降模式开场速度为100
		}
		if(PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
		{
			drag = 1f;		//强制迫降飞机阻力减小到1
		}
		else
		{
			drag = 10f;
		}
		flyDistance = 0;
		
		// These overwrite inspector or runtime changes on every init; dragAcc has no initialiser,
		// and at 5.8 a fuel-out glide gains sink speed at 9.8 - 5.8 = 4 per second.
		gravityAcc = 9.8f;
		dragAcc = 5.8f;
		maxLandSpeed = 80;
		shakeDis = 2;
		maxDownSpeed = 80;
		airDragAcc = 8;
		minDownSpeed = 10;
		hasTutorialFlyUp = false;
		
		shadowVisionDis = 1000f;
	}
	
	void Update()
	{
		// The interval counts frames, so in seconds it depends on frame rate: 50 frames is about
		// 0.83 s at 60 fps.
		if(Time.frameCount % 50 ==0)
		{
			//间隔一段时间进行一次越界判断
			bounderJudge();
		}
		
		if(GameManager.gameOver 
			&& !(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand || PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand || PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
			&& shadow.gameObject.active == true)
		{
			//游戏结束(失败时)，在非FlyingLand模式下关闭阴影
			shadow.gameObject.active = false;
		}
		
		wheelControl();
		// In the PassengerFlyingLand and PassengerForceLanding modes success never takes this
		// branch, so fuel, movement and SetShadow keep running after landing. Elsewhere
		// controlAfterSuccess takes over and SetShadow stops.
		if(isSuccess && !GameManager.instance.isOriginComplete && PlayingMethod.method != PlayingMethod.Method.PassengerFlyingLand && PlayingMethod.method != PlayingMethod.Method.PassengerForceLanding)
		{
			//游戏成功，非滑行降落模式下进行落地后的操作控制
			controlAfterSuccess();
		}
		else
		{
			//游戏未成功，进行正常的状态控制
			if(isOnRunway && oil < maxOil && fly_speed < 0.5f)
			{
				//如果正在跑道滑行，且速度为0，则燃油为满
				oil = maxOil;
			}
			else if(oil > 0)
			{
				//其他情况下燃油会正常消耗
				oil -= oil_reduce_speed * 0.001f * deltaMove.magnitude;
			}
			
			// Once empty, the plane stays in the fuel-out path until the runway refill above
			// restores oil. That needs the plane on the runway with fly_speed below 0.5.
			if(oil <= 0)
			{
				oil = 0;
				//控制缺少燃油的情况
				controlWhenLackOil();
			}
			else
			{
				//正常状态
				if(PlayingMethod.method != PlayingMethod.Method.PassengerForceLanding)
				{
					//非强制迫降模式
					NormalControl();
				}
				else
				{
					//强制迫降模式
					forceLanding();
				}
				//飞行模式中飞机飞行的距离开始计算
				if(PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand)
				{
					// flyDistance grows only in PassengerFlyingLand; PassengerInit zeroes it.
					flyDistance += fly_speed * Time.deltaTime;
				}
				
				if(MonoInstance<TurtorialManager>.instance != null)
				{
					//教程模式下通知教程系统当前飞机状态
   					if(fly_speed >= minUpSpeed)
					{
						MonoInstance<TurtorialManager>.instance.onHintFlyUp();
					}
					if(!isOnRunway && plane_height > 400 && !MonoInstance<TurtorialManager>.instance.isInTurtorial)
					{
						MonoInstance<TurtorialManager>.instance.onHintRadar();
					}
				}
				
				if(MonoInstance<AudioController>.instance != null)
				{
					//播放相关的音效
					if(isOnRunway && !MonoInstance<AudioController>.instance.isPlayEngine && !isSuccess)
					{
						MonoInstance<AudioController>.instance.play(AudioType.PassengerPlaneEngine);
						MonoInstance<AudioController>.instance.isPlayFlyUp = false;
						MonoInstance<AudioController>.instance.isPlayEngine = true;
					}
					if(isOnRunway && fly_speed > minUpSpeed && !MonoInstance<AudioController>.instance.isPlayFlyUp && isFly)
					{
						MonoInstance<AudioController>.instance.play(AudioType.PassengerFlyUp);
						MonoInstance<AudioController>.instance.stop(AudioType.PassengerPlaneEngine);
						MonoInstance<AudioController>.instance.isPlayFlyUp = true;
						MonoInstance<AudioController>.instance.isPlayEngine = false;
					}
					if(!isOnRunway && !MonoInstance<AudioController>.instance.audioSources[(int)AudioType.PassengerFlyUp].isPlaying && !MonoInstance<AudioController>.instance.isPlayEngine && !isFloatEquel(Time.timeScale , 0f))
					{
						MonoInstance<AudioController>.instance.play(AudioType.PassengerPlaneEngine);
						MonoInstance<AudioController>.instance.isPlayEngine = true;
					}
				}
			}
			SetShadow();
		}
	}
	
	//缺少燃油情况下的飞机控制
	public void controlWhenLackOil()
	{
		// The rest of this method still runs this frame; once OnPlaneDestroy deactivates the
		// object, Update stops, unless it returned early on success.
		if(myTransform.position.y <= seaHeight)
		{
			//飞机销毁机制
			OnPlaneDestroy();
		}
		// Speed, roll, sink and pitch recovery are all applied before deltaMove is built, so the
		// forward step uses this frame's speed and orientation.
		speedControlWhenLackOil();	//缺少燃油情况下的速度控制
		leftAndRightControl();		//左右移动控制
		landWhenLackOil();		//飞机着陆控制
		TurnBackFromUpDown();
		
		//高度计算，移动向量计算，最后进行飞机移动
		plane_height = myTransform.position.y - seaHeight;
		deltaMove = myTransform.forward * fly_speed * GameManager.deltaTime;
		if(isOnRunway)
		{
			//滑行状态下，若俯仰角度低于阈值，Y轴移动向量为0
			if(fly_speed <= minUpSpeed || transform.eulerAngles.x < 5)
			{
				deltaMove = new Vector3(deltaMove.x, 0, deltaMove.z);
			}
		}
		myTransform.position += deltaMove;
	}
	
	//缺少燃油情况下的着陆控制
	public void landWhenLackOil()
	{
		if(!isOnRunway)
		{
			//若不在机场上，则飞机在重力作用下加速下降，直到着陆
			if(landSpeed < maxLandSpeed)
			{
				// The cap is checked before adding, so landSpeed may pass maxLandSpeed by one
				// step; at 4 per second it reaches 80 after about 20 s.
				landSpeed += (gravityAcc - dragAcc) * GameManager.deltaTime;
			}
			float land_y = myTransform.position.y;
			// The sink is applied straight to position, on top of any vertical part of deltaMove.
			land_y -= landSpeed * GameManager.deltaTime; 
			myTransform.position = new Vector3(myTransform.position.x, land_y, myTransform.position.z);
		}
	}
	
	//缺少燃油情况下的速度控制
	public void speedControlWhenLackOil()
	{
		if(!isOnRunway)
		{
			//若在机场外，受空气阻力，速度逐渐减小
			if(fly_speed > minFlyspeed)
			{
				fly_speed -= GameManager.deltaTime * dragAcc;
			}
			else
			{
				fly_speed = minFlyspeed;
			}
		}
		else
		{
			//在机场上，则进行滑行情况下的速度控制
			SetDragOnLanding();		//滑行状态下阻力速度设定
		}
	}
	
	//强制迫降情况下的飞机控制
	public void forceLanding()
	{
		if(plane_height <= seaHeight)
		{
			//飞机销毁机制
			OnPlaneDestroy();
		}
		SpeedControl();		//速度控制
		leftAndRightControl();		//左右控制
		downForceLanding();			//飞机垂直控制
		randomForceWhenForceLanding();		//强制迫降模式下的飞机抖动模拟
		
		//高度计算，移动向量计算，最后进行飞机移动
		plane_height = transform.position.y - seaHeight;
		deltaMove = transform.forward * fly_speed * Time.deltaTime;
		if(isOnRunway)
		{
			//滑行状态下，若俯仰角度低于阈值，Y轴移动向量为0
			if(fly_speed <= minUpSpeed || transform.eulerAngles.x < 5)
			{
				deltaMove = new Vector3(deltaMove.x, 0, deltaMove.z);
			}
		}
		transform.position += deltaMove;
		
		//滑行情况下的速度控制
		if(isOnRunway && !isAdd_speed)
		{
			SetDragOnLanding();
		}
		//检查游戏是否成功
		if(isOnRunway && fly_speed < 0.01f && !isSuccess)
		{
			isSuccess = true;
			GameData.todayPassengerLandNum++;
			GameData.setTodayPassengerLandNum(GameData.todayPassengerLandNum);
			GameManager.instance.Complete(1f);
		}
	}
	
	//强制迫降下的飞机抖动模拟
	public void randomForceWhenForceLanding()
	{
		if(!isOnRunway)
		{
			// insideUnitSphere has length at most 1, so each frame the plane jumps up to shakeDis
			// (2) units in any direction. Multiplying by Time.timeScale stops the jitter while
			// paused.
			transform.position += Random.insideUnitSphere * Time.timeScale * shakeDis;
		}
	}
	
	//强制迫降下的飞机垂直控制
	public void downForceLanding()
	{
		if(!isOnRunway)
		{
			//强制迫降下的飞机垂直控制，若在机场外，则飞机根据重力垂直下降
			if(downSpeed < maxDownSpeed && !isFloatEquel(1f, direct_control.y))
			{
				downSpeed += (gravityAcc - airDragAcc) * GameManager.deltaTime;
			}
			else if(isFloatEquel(1f, direct_control.y) && downSpeed > minDownSpeed)
			{
				downSpeed -= (gravityAcc - airDragAcc) * GameManager.deltaTime;
			}
			// Holding down also pitches the nose; neutral or up lets TurnBackFromUpDown level it
			// again below.
			if(isFloatEquel(-1f, direct_control.y))
			{
				TurnDown();
			}
			float down_y = myTransform.position.y;
			down_y -= downSpeed * Time.deltaTime; 
			myTransform.position = new Vector3(myTransform.position.x, down_y, myTransform.position.z);
		}
		if(isFloatEquel(0, direct_control.y) || isFloatEquel(1f, direct_control.y))
		{
			//松开down_button则不旋转，将全局表示角度复原
			TurnBackFromUpDown();
		}
	}
	
	public override void OnPlaneDestroy()
	{
		// Once the game is over with isSuccess set, late collider hits cannot destroy the plane.
		if(GameManager.gameOver && isSuccess)
		{
			//当游戏成功时，返回不销毁
			return;
		}
		//游戏失败时，飞机消失，相应的阴影也消失
		if(shadow != null)
		{
			shadow.gameObject.SetActiveRecursively(false);
		}
		
		//切换为第一视角，以显示Play Again按钮
		main_camera.switchVision = 1;
		GameManager.instance.uiCtrl.uiplayPassenger.SetVision(main_camera.switchVision);
		main_camera.StartShakeWhenPlaneDestroy();
		//播放相应的音效
		if(MonoInstance<AudioController>.instance != null)
		{
			MonoInstance<AudioController>.instance.stopAll();
			MonoInstance<AudioController>.instance.play(AudioType.PlaneDestroy);
		}
		//判断失败原因
		if(oil < 0.001f)
		{
			GameManager.instance.failReason = GameManager.FailReason.LackOil;
		}
		else
		{
			GameManager.instance.failReason = GameManager.FailReason.PlaneDestroy;
		}
		
		// The effects below still use transform.position, which stays readable on an inactive
		// object, so they appear where the plane was.
		gameObject.SetActiveRecursively(false);
		GameManager.instance.Complete(3f);
		//播放相应的粒子特效
		if(FXManager.instance != null)
		{
			FXManager.instance.play(FXManager.ParticleType.Explode, transform.position);
			FXManager.instance.play(FXManager.ParticleType.Smoke, transform.position);
		}
	}
	
	protected override void TurnLeft()
	{
		//向左转向
		if (fly_speed != 0f)
		{
			if(GameData.isGravityContrl)
			{
				tempRatio = GravityCtrlButton.ratiox;
			}
			else
			{
				tempRatio = JoyStickCtrlBt.ratiox;
			}
			wantedAnglez = GameManager.instance.curveCtrlX.Evaluate(tempRatio) * maxAnglez;
			next_anglex = transform.eulerAngles.x;
			if(!isOnRunway)
			{
				// LerpAngle handles the 0/360 wrap of eulerAngles; each frame closes deltaTime *
				// rotate_speed of the gap, under 1% at 60 fps, so banking is gradual.
				next_anglez = Mathf.LerpAngle(transform.eulerAngles.z, wantedAnglez, Time.deltaTime * rotate_speed);
			}
			transform.eulerAngles = new Vector3(next_anglex, transform.eulerAngles.y, next_anglez);
		}
	}
	
	protected override void TurnRight()
	{
		//向右转向
		if (fly_speed != 0f)
		{
			if(GameData.isGravityContrl)
			{
				tempRatio = GravityCtrlButton.ratiox;
			}
			else
			{
				tempRatio = JoyStickCtrlBt.ratiox;
			}
			wantedAnglez = GameManager.instance.curveCtrlX.Evaluate(tempRatio) * maxAnglez;
			next_anglex = transform.eulerAngles.x;
			if(!isOnRunway)
			{
				next_anglez = Mathf.LerpAngle(transform.eulerAngles.z, -wantedAnglez, Time.deltaTime * rotate_speed);
			}
			transform.eulerAngles = new Vector3(next_anglex, transform.eulerAngles.y, next_anglez);
		}
	}
	
	//设置自动降落模式下自动降落的一系列参数
	public void SetAutoLanding()
	{
		// Radar.cursor picks an entry of SceneLoader.airportsId, whose ids are 1-based, hence the
		// - 1. The plane snaps to that airport's target point, stopped on the runway, and the
		// airport is marked reached.
		transform.position = AirportAndPlaneData.targetPos[SceneLoader.airportsId[Radar.cursor] - 1];
		transform.eulerAngles = AirportAndPlaneData.planeInitAngleOnAirport[SceneLoader.airportsId[Radar.cursor] - 1];
		fly_speed = 0;
		isOnRunway = true;
		isWill_landing = false;
		getAirport[SceneLoader.airportsId[Radar.cursor] - 1] = true;
		GameManager.instance.speedBt.transform.position = GameManager.instance.speedBt.originPos;
	}
	
	public void Reset()
	{
		// Reactivation comes first because OnPlaneDestroy deactivated the whole object; the saved
		// pose and both initialisers follow.
		gameObject.SetActiveRecursively(true);
		transform.eulerAngles = originAngle;
		transform.position = originPos;
		base.Init();
		PassengerInit();
		shadow.gameObject.active = true;
		shadow.transform.position = transform.position;
		shadow.transform.eulerAngles = transform.eulerAngles;
		
		Invoke("playWarning", 0.5f);
	}
}
