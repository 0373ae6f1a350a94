/*
 * Drives the player's battle aircraft each frame: a scripted takeoff run, then either free flight
 * with landing checks or, in the ring mode, flight held to a spline path read from a text asset.
 * In the ring mode, Start loads the path and samples it into evenly spaced key points. Two cursors
 * walk those points as the plane passes them, one steering the heading and one setting the target
 * height. Update checks the countdown and the success delay first, then PlaneControl picks
 * AutoMove, NormalControl or planeNormalFlyControl from isAutoMove and the PlayingMethod mode.
 * Outcomes go through GameManager.Complete, with a fail reason or isSuccess set first, and Reset
 * restores the start pose and reruns Init.
 */
using UnityEngine;
using System.Globalization;
public class BattlePlane : AirPlane
{
    /// <summary>
    /// Per-second lerp rates used by AutoMove for the failed-takeoff dive (pitch) and the rocking
    /// roll.
    /// </summary>
    private const float FailDownSpeed = 10F;
    private const float FailRotatedSpeed = 20F;
    /// <summary>
    /// When set, AutoMove eases the starting yaw of -8 degrees to 0 and clears this flag once it
    /// gets there; Init clears it.
    /// </summary>
    public bool isAutoTurn;
    /// <summary>
    /// Takeoff stage flags that AutoMove and PlaneControl read; in this class Init only ever clears
    /// them.
    /// </summary>
    public bool isWillFly = false;
    public bool isFlySuccess = false;
    public bool isExitRunway = false;
    public bool isControlled = false;
    /// <summary>
    /// Takeoff angles in degrees that AutoMove eases. Init starts yaw at -8 and pitch and roll at
    /// 0, which replaces these initializers. A negative pitch in Unity raises the nose, so
    /// willFlyanglex -10 and startFlyanglex -15 tilt it up, while failDownAnglex 8 points it down.
    /// </summary>
    float originAngley;
    float originAnglex = -8;
    float originAnglez;
    float failDownAnglex = 8;
    /// <summary>
    /// These two flags alternate the rocking roll of a failed takeoff between +failRotateAnglez and
    /// -failRotateAnglez; Init does not reset them.
    /// </summary>
    bool isFailRotateLeft = true;
    bool isFailRotateRight;
    float failRotateAnglez = 10;
    float willFlyanglex = -10;
    float startFlyanglex = -15;
    /// <summary>
    /// Set once pitch reaches startFlyanglex; after that AutoMove levels the nose and hands over
    /// control.
    /// </summary>
    bool hasReachedClimbAngle;

    /// <summary>
    /// Evenly spaced samples of the path spline, filled by PlaneKeyPoint only in the ring mode;
    /// keyCount is their number. With no path both stay empty, and every cursor check below fails
    /// at once.
    /// </summary>
    private Vector3[] keyPoint = new Vector3[0];
    private int keyCount = 0;

    public TextAsset nodeText;
    /// <summary>
    /// True while the code steers along the path and false while the player holds left or right. It
    /// turns true again once the roll has come back to level (see leftRightBack).
    /// </summary>
    bool isAutoFly = true;

    /// <summary>
    /// cursor indexes the key point the heading follows, and heightCursor the one used for height.
    /// Each only moves forward, and reaching keyCount means the path is finished.
    /// </summary>
    int cursor = 0;
    int heightCursor = 0;

    /// <summary>
    /// Largest sideways distance from the current path segment, in world units, before
    /// NormalControl steers back; Init sets it to 50.
    /// </summary>
    public float maxDis;
    bool isAutoCorrect = false;

    public bool isAutoMove = true;
    /// <summary>
    /// NormalControl sets these to show whether the height cursor is still on the path;
    /// PlaneControl clears both while the takeoff runs.
    /// </summary>
    public bool isPassingRing = false;
    public bool isEndPass = false;

    /// <summary>
    /// Spline control points read from nodeText; the first and last only shape the curve's end
    /// tangents.
    /// </summary>
    Vector3[] nodes = new Vector3[0];

    int ringId = 0;

    /// <summary>
    /// Guards the end-of-path scoring in NormalControl so that it runs once.
    /// </summary>
    public bool hasEnd = false;

    public bool isMasterLevel = false;
    public float speedFactor = 1;
    public float maxTranslateSpeed;
    public float angleyLerpSpeed;
    public float translateRatio;

    /// <summary>
    /// Unit direction of the current path segment; PlaneMoveForward and UpdateAngley blend the
    /// forward vector toward it.
    /// </summary>
    Vector3 wantedDirection = Vector3.zero;
    public float directionLerpSpeed;
    /// <summary>
    /// Set when the roll has come back to level after a player turn; NormalControl then turns
    /// isAutoFly back on.
    /// </summary>
    bool leftRightBack = true;

    public float planeBackSpeed;
    public float anglexLerpSpeedWhenBack;
    public float maxAngleBetweenPlaneAndPath;
    

	/// <summary>
	/// How many of the airports in BattleSceneLoader.airportsId have been landed at, in list order.
	/// </summary>
	public int hasGotAirportNum = 0;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so static access reaches the live plane or null.
	/// </summary>
	public static BattlePlane instance;
	Texture shadowPicture;

    /// <summary>
    /// In the fighting mode, success is applied this many seconds after isSuccess is set;
    /// hasDelayTime counts up to it and hasDelay marks it done.
    /// </summary>
    float delaySuccessTimeWhenFighting = 3;
    float hasDelayTime;
    public bool hasDelay = false;

    Vector3 targetDir;
    Vector3 planeOriginPos;
    Vector3 targetToPlane;
    Vector3 targetToPrevious;
    bool hasSetOriginSpeed;
    float timeFactor;
    float ySpeed;
    float heightCorrection;
    float heightError;
    float wantedHeight;
    Vector3 previousToPlane;
    Vector2 previousToCurrent;
    public float showSpeed;
    Vector3 previousToTarget;
    float planeToPreviousDistance;
    float tempAngle;
    float planeDis;
    Vector3 targetDirect;
    bool hasGetLeft;
    bool hasGetRight;
    float tempAnglex;
    float tempAnglez;
    float currentAnglex;
    float previousToSubPlaneDistance;
    Vector3 subPlane;
    Vector3 PlaneToSubDirection;
    Vector3 pathRight;
    float currentTranslateSpeed;
    Vector3 direction;
    Vector3 normalLeft;
    Vector3 normalRight;
    Vector3 pathDirection;
	
	/// <summary>
	/// Registers the singleton, picks a shadow prefab and texture by GameData.currentBattlePlane,
	/// then resets state. Ids 11 and 12 use their own shadow prefabs and keep those prefabs'
	/// textures. Id 3 uses a fixed texture. Any other id loads the texture named BattlePlaneName[id
	/// - 1] plus "_shadow", so the ids are 1-based.
	/// </summary>
	void Awake()
	{
	
		instance = this;
		battleCamera = GameManager.instance.battleCamera;
        myTransform = transform;
        planeWheel = myTransform.FindChild("wheel");
			
		if(GameData.currentBattlePlane == 11){
			shadow = Instantiate(Resources.Load("gameResource/B2_shadow")) as GameObject;
		}else if(GameData.currentBattlePlane == 12){
			shadow = Instantiate(Resources.Load("gameResource/blackswift_shadow")) as GameObject;
		}else{
			shadow = Instantiate(Resources.Load("gameResource/battleshadow")) as GameObject;
		}

		if(GameData.currentBattlePlane == 3){
			shadowPicture = Resources.Load("pictures/planeShadow/A400M_shadow") as Texture;
		}else if(GameData.currentBattlePlane != 11 
			&& GameData.currentBattlePlane != 12){

			shadowPicture = Resources.Load("pictures/planeShadow/" + AirportAndPlaneData.BattlePlaneName[GameData.currentBattlePlane - 1] + "_shadow") as Texture;
		}
 
 		if (GameData.currentBattlePlane != 11 && GameData.currentBattlePlane != 12) {
			// sharedMaterial changes the material asset used by every renderer that shares it, not
			// a per-object copy.
			shadow.renderer.sharedMaterial.mainTexture = shadowPicture;
		}

		Init();
	}

	void OnDestroy()
	{
		instance = null;
	}

    /// <summary>
    /// Runs after Awake, so Init runs a second time here, after base.Init. In the ring mode the
    /// path asset is chosen by BattleSceneLoader.ringId (ringId 4 loads gameData/Path4), and the
    /// key points exist before the first Update. The pose saved at the end is what Reset returns
    /// to.
    /// </summary>
    void Start()
    {
        base.Init();
        Init();
        if (PlayingMethod.method == PlayingMethod.Method.BattlePassRing)
        {
            ringId = BattleSceneLoader.ringId;
            nodeText = Instantiate(Resources.Load("gameData/Path" + ringId)) as TextAsset;
            PlaceKeyPoint();
        }
		originPos = transform.position;
		originAngle = transform.eulerAngles;
    }


    void GetNodes()
    {
        string s = nodeText.text;
        string number = s.Split('\n')[0];
        int count = int.Parse(number, CultureInfo.InvariantCulture);
        nodes = new Vector3[count];
        string tmp;
        for (int i = 0; i < count; i++)
        {
            // Only the text between the first '(' and the next ')' is used; anything else on the
            // line is ignored.
            tmp = s.Split('\n')[i + 1];
            tmp = tmp.Split('(')[1];
            tmp = tmp.Split(')')[0];
            nodes[i] = new Vector3(float.Parse(tmp.Split(',')[0], CultureInfo.InvariantCulture), float.Parse(tmp.Split(',')[1], CultureInfo.InvariantCulture), float.Parse(tmp.Split(',')[2], CultureInfo.InvariantCulture));

        }
        tmp = s.Split('\n')[count + 1];
        keyCount = int.Parse(tmp, CultureInfo.InvariantCulture);
        keyCount = keyCount * 2;
    }


    /// <summary>
    /// Samples the spline at t = i / (keyCount - 1), so the first and last key points are the
    /// curve's two ends. Example: keyCount 4 gives t = 0, 1/3, 2/3 and 1.
    /// </summary>
    void PlaceKeyPoint()
    {
        GetNodes();

        keyPoint = new Vector3[keyCount];

        for (int i = 0; i < keyCount; i++)
        {

            keyPoint[i] = Interp(nodes, (float)i / (keyCount - 1));

        }

    }


	/// <summary>
	/// Ends the round as a timeout: hides the shadow, stops audio, deactivates the plane and passes
	/// NoTime to GameManager.Complete with 0.5.
	/// </summary>
	private void controlWhenNoTime()
	{
		if (shadow != null) {

			shadow.gameObject.SetActiveRecursively(false);
		}
		
		if(MonoInstance<AudioController>.instance != null){
			
			MonoInstance<AudioController>.instance.stopAll();
		}
		
		
		gameObject.SetActiveRecursively(false);
		
		isSuccess = false;
		
		GameManager.instance.failReason = GameManager.FailReason.NoTime;
		
		GameManager.instance.Complete(0.5f);
	}

    /// <summary>
    /// Order matters here. The timeout check returns before anything moves the plane. Once a
    /// success is confirmed, controlAfterSuccess replaces PlaneControl and SetShadow for that
    /// frame.
    /// </summary>
    void Update()
    {

		// bounderJudge runs once every 50 frames rather than every frame.
		if(Time.frameCount % 50 == 0){
			bounderJudge();
		}
		
        wheelControl();

		
		// Only these three modes have a countdown; the ring mode is judged on elapsed time at the
		// end of the path.
		if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal 
		   || PlayingMethod.method == PlayingMethod.Method.BattleFighting
		   || PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand){
			
			if(UITimeLeft.timeLeft <= 0){				

				controlWhenNoTime();
				
				return;
			}
		}

        // Landing-mode success completes directly in PlaneControl, so it is left out here. Other
        // non-fighting modes set hasDelay at once. In the fighting mode the hasDelayTime check
        // comes before the increment, so hasDelay is set on the frame after the total passes 3
        // seconds. Until then the plane keeps flying under PlaneControl.
        if (isSuccess && !GameManager.instance.isOriginComplete && PlayingMethod.method != PlayingMethod.Method.BattleFlyingLand)
        {

            if (!hasDelay && PlayingMethod.method != PlayingMethod.Method.BattleFighting)
            {
                hasDelay = true;
            }

            if (!hasDelay && hasDelayTime >= delaySuccessTimeWhenFighting)
            {
                hasDelay = true;
            }

            if (!hasDelay && PlayingMethod.method == PlayingMethod.Method.BattleFighting)
            {
                hasDelayTime += Time.deltaTime;
            }


            if (hasDelay)
            {
                controlAfterSuccess();
                return;
            }
        }
        PlaneControl();
		
        
        SetShadow();

    }

    /// <summary>
    /// isAutoMove selects the scripted takeoff; once AutoMove clears it, the mode picks ring-path
    /// flight or free flight.
    /// </summary>
    void PlaneControl()
    {
        if (isAutoMove)
        {
			
			// Background music starts once unless the takeoff sound is already playing. The engine
			// loop starts after the plane leaves the runway and the takeoff clip has stopped, and
			// isPlayEngine keeps it from restarting.
			if(MonoInstance<AudioController>.instance != null){
				
				if(!MonoInstance<AudioController>.instance.isPlayBattleScene 
				   && !MonoInstance<AudioController>.instance.isPlayFlyUp){
					
					MonoInstance<AudioController>.instance.play(AudioType.BattleScene);
					MonoInstance<AudioController>.instance.isPlayBattleScene = true;
				}

				if(isExitRunway && !MonoInstance<AudioController>.instance.isPlayEngine &&
				   !MonoInstance<AudioController>.instance.audioSources[(int)AudioType.BattleFlyUp].isPlaying){

					
					MonoInstance<AudioController>.instance.play(AudioType.BattleEngine);
					MonoInstance<AudioController>.instance.isPlayEngine = true;
				}

			}
			
            AutoMove();

            // The ring progress flags stay cleared during the takeoff.
            if (isEndPass || isPassingRing)
            {
                isPassingRing = false;
                isEndPass = false;
            }

        }
        else
        {
			
			if(MonoInstance<AudioController>.instance != null
			   && !MonoInstance<AudioController>.instance.isPlayEngine){
				MonoInstance<AudioController>.instance.play(AudioType.BattleEngine);
				MonoInstance<AudioController>.instance.isPlayEngine = true;
			}
			

            if (PlayingMethod.method == PlayingMethod.Method.BattlePassRing)
            {
                NormalControl();
            }
			else if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal 
			   || PlayingMethod.method == PlayingMethod.Method.BattleFighting
				|| PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
			{
				
				planeNormalFlyControl();
				
				
				// A landing counts when the plane is on a runway and almost stopped, below speed
				// 0.01. Airports must be landed at in list order, with getAirport indexed by the
				// next airport's 1-based id. Example: airportsId {2, 5} first needs getAirport[1]
				// and plays the landing sound, then needs getAirport[4] and completes with
				// success. The count check keeps later stops from counting again.
				if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand && isOnRunway && fly_speed < 0.01f)
				{
					
					int airportNum = BattleSceneLoader.airportsId.Length;
					
					if(hasGotAirportNum < airportNum && getAirport[BattleSceneLoader.airportsId[hasGotAirportNum] - 1])
					{
						
						hasGotAirportNum ++;
						
						if(hasGotAirportNum < airportNum){
							if(MonoInstance<AudioController>.instance != null){
								MonoInstance<AudioController>.instance.stopAll();
								MonoInstance<AudioController>.instance.play(AudioType.SuccessLand);
							}
						}else{
							
							GameManager.gameOver = true;
							isSuccess = true;
						
							GameManager.instance.Complete(1f);
						}
					}
					
				}
				
			}
        }

    }


    /// <summary>
    /// Rolls toward a target of curveCtrlX(ratiox) times maxAnglez, negated for a right turn, with
    /// the input taken from gravity or joystick as GameData.isGravityContrl selects. Does nothing
    /// at zero speed. On a runway next_anglez is not recomputed, so the previous roll target is
    /// written back.
    /// </summary>
    public void normalTurn(bool right)
    {
        if (fly_speed != 0)
        {
            isTurn = true;
			float ratiox;
			if (GameData.isGravityContrl) {
				ratiox = GravityCtrlButton.ratiox;
			} else {
				ratiox = JoyStickCtrlBt.ratiox;
			}
            wantedAnglez = GameManager.instance.curveCtrlX.Evaluate(ratiox) * maxAnglez;
            if (!isOnRunway)
            {
                if (right)
                    next_anglez = Mathf.LerpAngle(transform.eulerAngles.z, -wantedAnglez, Time.deltaTime * rotate_speed);
                else
                    next_anglez = Mathf.LerpAngle(transform.eulerAngles.z, wantedAnglez, Time.deltaTime * rotate_speed);
            }
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, next_anglez);
        }
    }

    

    /// <summary>
    /// Ignored once the round is already won. Stops the clock, switches to vision 1 with a camera
    /// shake and the destroy sound, records PlaneDestroy and completes with 3. The explosion and
    /// smoke spawn after the object is deactivated, at its last position.
    /// </summary>
    public override void OnPlaneDestroy()
    {
        if (GameManager.gameOver && isSuccess) return;
		
		GameManager.instance.StopCountTime();
		
        if (shadow != null)
        {
            
            shadow.gameObject.SetActiveRecursively(false);
        }
		battleCamera.switchVision = 1;
		GameManager.instance.uiCtrl.uiplayBattle.SetVision(battleCamera.switchVision);
        battleCamera.StartShakeWhenPlaneDestroy();
		
		if(MonoInstance<AudioController>.instance != null){
			
			MonoInstance<AudioController>.instance.stopAll();
			MonoInstance<AudioController>.instance.play(AudioType.PlaneDestroy);
		}

		GameManager.instance.failReason = GameManager.FailReason.PlaneDestroy;
        gameObject.SetActiveRecursively(false);
        GameManager.instance.Complete(3);

        if (FXManager.instance != null)
		{
			FXManager.instance.play(FXManager.ParticleType.Explode, transform.position);
			FXManager.instance.play(FXManager.ParticleType.Smoke, transform.position);
		}
        
    }

    /// <summary>
    /// Free flight for the medal, fighting and landing modes. Pitch follows direct_control.y: 1
    /// turns up, -1 turns down, and 0 levels any nonzero pitch. Landing gravity and runway drag
    /// apply before the plane moves along its forward vector.
    /// </summary>
    public void planeNormalFlyControl()
    {
        if (transform.position.y <= seaHeight)
        {
            OnPlaneDestroy();
        }

        leftAndRightControl();

        if (direct_control.y == 1)
        {
            TurnUp();
        }
        else if (direct_control.y == -1)
        {
            TurnDown();
        }
        else if (direct_control.y == 0)
        {
            if (transform.eulerAngles.x != 0)
            {
                TurnBackFromUpDown();
            }
        }
		plane_height = transform.position.y - seaHeight;

        if (isWill_landing)
        {
            SetGravityOnWillLanding();
        }
        if (isOnRunway && !isAdd_speed)
        {
            SetDragOnLanding();
        }

        deltaMove = transform.forward * fly_speed * Time.deltaTime;
        if(isOnRunway){
            // On a runway, vertical motion is removed unless speed is above minUpSpeed and the
            // pitch reading is at least 5. Because eulerAngles.x is reported in 0 to 360, a
            // nose-up pitch of -10 reads 350 and lets the plane climb, while a pitch of 3 keeps it
            // on the ground.
            if (fly_speed <= minUpSpeed || transform.eulerAngles.x < 5f) {
                deltaMove = new Vector3(deltaMove.x, 0f, deltaMove.z);
            }
        }

		// flyDistance builds up only in the landing mode.
		if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand){
			flyDistance += fly_speed * Time.deltaTime;
		}
				
        transform.position += deltaMove;
    }


    /// <summary>
    /// Ring-mode flight. Holding left or right rolls and yaws the plane, slides it sideways
    /// relative to the path and turns off automatic steering; on release the roll eases back and
    /// the heading is pulled toward the path. Then the plane moves horizontally, height follows the
    /// path, the cursors advance, end-of-path scoring runs once, and a plane more than maxDis off
    /// the path is steered back.
    /// </summary>
    protected override void NormalControl()
    {

        if (myTransform.position.y <= seaHeight)
        {
            OnPlaneDestroy();
        }

        if (isFloatEquel(-1,direct_control.x))
        {
            if (!isTurn || !isLeft)
            {
                isTurn = true;
                isLeft = true;
            }
            if (isRight || isAutoFly || leftRightBack)
            {
                isRight = false;
                isAutoFly = false;
                leftRightBack = false;
            }
            TurnLeft();
            ControlAngley();
            UpdatePosition();
        }
        else if (isFloatEquel(1, direct_control.x))
        {


            if (!isTurn || !isRight)
            {
                isTurn = true;
                isRight = true;
            }
            if (isLeft || isAutoFly || leftRightBack)
            {
                isLeft = false;
                isAutoFly = false;
                leftRightBack = false;
            }
            TurnRight();
            ControlAngley();
            UpdatePosition();
        }
        else if (isFloatEquel(0 , direct_control.x))
        {
            if (isLeft || isRight)
            {
                isLeft = false;
                isRight = false;
            }
            if (!isAutoFly && isTurn)
            {
                TurnBackFromLeftRight();
                UpdateAngley();

                if (isFloatEquel(0,transform.eulerAngles.z) || isFloatEquel(360 , transform.eulerAngles.z))
                {
                    leftRightBack = true;
                }

                // eulerAngles.z lies in 0 to 360, so a leftover roll of -5 reads 355, and folding
                // values above 270 gives 5. A roll within 0.01 of level is snapped to 0, which
                // ends the turn.
                float tempz = transform.eulerAngles.z;
                if (tempz > 270)
                {
                    tempz = 360 - tempz;
                }
                if (Mathf.Abs(tempz) < 0.01f)
                {
                    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
                    isTurn = false;
                }
            }

        }
        plane_height = myTransform.position.y - seaHeight;

        PlaneMoveForward();

        HeightFollow();

        //定向寻路
        if (cursor < keyCount)
        {
            // Path following starts when the plane's z passes the first key point; the heading
            // then aims along the first segment.
            if (cursor == 0)
            {
                if (myTransform.position.z > keyPoint[cursor].z)
                {
                    cursor++;
                    wantedDirection = keyPoint[cursor] - keyPoint[cursor - 1];
                    wantedDirection.Normalize();
                }
            }
            else
            {
                // A segment counts as passed once the plane crosses the plane through the point
                // 75% along it, so the heading switches early. Example: for segment (0,0,0) to
                // (0,0,100) the checkpoint is at z 75, and a plane at z 80 gives a dot product of
                // 5 × -75 = -375, which advances the cursor. The loop can skip several short
                // segments in one frame.
                targetToPlane = myTransform.position - Vector3.Lerp(keyPoint[cursor - 1], keyPoint[cursor], 0.75f);
                targetToPrevious = keyPoint[cursor - 1] - Vector3.Lerp(keyPoint[cursor - 1], keyPoint[cursor], 0.75f);
                while (Vector3.Dot(targetToPlane, targetToPrevious) <= 0)
                {
                    cursor++;

                    if (cursor < keyCount)
                    {
                        targetToPlane = myTransform.position - Vector3.Lerp(keyPoint[cursor - 1], keyPoint[cursor], 0.75f);
                        targetToPrevious = keyPoint[cursor - 1] - Vector3.Lerp(keyPoint[cursor - 1], keyPoint[cursor], 0.75f);
                        wantedDirection = keyPoint[cursor] - keyPoint[cursor - 1];
                        wantedDirection.Normalize();
                    }
                    else break;
                }
            }
        }

        // The ring flags follow the height cursor, so the path ends when the height cursor passes
        // the last key point.
        if (heightCursor < keyCount)
        {
            if (!isPassingRing)
            {
                isPassingRing = true;
            }

            if (isEndPass)
            {
                isEndPass = false;
            }
        }
        else
        {
            if (!isEndPass)
            {
                isEndPass = true;
            }

            if (isPassingRing)
            {
                isPassingRing = false;
            }

            if (!hasEnd)
            {
				battleCamera.switchVision = 3;
				GameManager.instance.uiCtrl.uiplayBattle.SetVision(battleCamera.switchVision);
				GameManager.instance.StopCountTime();
				// hit_rate is the mean of RingController.rate over all rings. A last-ring rate of
				// at least 0.9 subtracts 1 from hasPassedTime before it is checked against the
				// task's maxTime and masterTime. Example: rates 1, 0.8 and 0.95 give a hit rate of
				// about 0.917, and 61 becomes 60. Going over maxTime fails with TimeNotEnough.
				float hitsum = 0;
                for (int ringNum = 0; ringNum < RingController.ringCount; ringNum++)
                {
                    hitsum += RingController.rate[ringNum];
                }
                RingController.hit_rate = hitsum / RingController.ringCount;

                if (RingController.rate[RingController.ringCount - 1] >= 0.9f)
                {
                    UITimeCount.hasPassedTime--;
                }



                if (UITimeCount.hasPassedTime > TaskData.battleTask[TaskData.currentBattleTask].maxTime)
                {
                    isSuccess = false;

					GameManager.instance.failReason = GameManager.FailReason.TimeNotEnough;
                    
                }
                else
                {
                    isSuccess = true;



                    if (UITimeCount.hasPassedTime <= TaskData.battleTask[TaskData.currentBattleTask].masterTime)
                    {
                        isMasterLevel = true;
                    }
					
					if(MonoInstance<AudioController>.instance != null){
						MonoInstance<AudioController>.instance.play(AudioType.PassRing);
					}
                }

                hasEnd = true;
                GameManager.instance.Complete(2);

            }

        }

        //定高度
        if (heightCursor < keyCount)
        {

            // The height cursor uses the key point itself as its checkpoint (lerp factor 1). Each
            // advance records the current position as the start of the next height ramp for
            // HeightFollow and resets timeFactor.
            if (heightCursor == 0)
            {
                if (myTransform.position.z > keyPoint[heightCursor].z)
                {
                    heightCursor++;
                    planeOriginPos = myTransform.position;
                    timeFactor = 0;
                }
            }
            else
            {
                targetToPlane = myTransform.position - Vector3.Lerp(keyPoint[heightCursor - 1], keyPoint[heightCursor], 1f);
                targetToPrevious = keyPoint[heightCursor - 1] - Vector3.Lerp(keyPoint[heightCursor - 1], keyPoint[heightCursor], 1f);

                while (Vector3.Dot(targetToPlane, targetToPrevious) <= 0)
                {
                    heightCursor++;
                    planeOriginPos = myTransform.position;
                    timeFactor = 0;
                    if (heightCursor < keyCount)
                    {
                        targetToPlane = myTransform.position - Vector3.Lerp(keyPoint[heightCursor - 1], keyPoint[heightCursor], 1f);
                        targetToPrevious = keyPoint[heightCursor - 1] - Vector3.Lerp(keyPoint[heightCursor - 1], keyPoint[heightCursor], 1f);
                    }
                    else break;
                }
            }
        }
        //超出了路径过大时返回路径
        if (PlaneToPathDis() > maxDis && cursor < keyCount)
        {
            // Under automatic steering, straying too far turns on isAutoCorrect, which yaws toward
            // the key point until within 5 degrees of it. While the player steers, PlaneBack pulls
            // the plane back instead and marks which side of the path it is on.
            targetDir = keyPoint[cursor] - myTransform.position;

            if (isAutoFly)
            {
                if (!isAutoCorrect)
                {
                    isAutoCorrect = true;
                }
            }
            else
            {
                PlaneBack(keyPoint[cursor]);
            }
        }
        else if (cursor < keyCount)
        {
            // On the path, only pitch is aimed at the key point, and the side flags that block yaw
            // are cleared.
            PlaneHeadSetting(keyPoint[cursor]);
            if (hasGetLeft || hasGetRight)
            {
                hasGetLeft = false;
                hasGetRight = false;
            }
        }
        else if (cursor >= keyCount || cursor == 0)
        {

            // Reached once the cursor has passed the last key point: the plane levels its pitch,
            // and its roll too when automatic steering is on.
            if (isAutoFly)
            {
                TurnBackFromLeftRight();
            }
            TurnBackFromUpDown();
        }

        if (isAutoCorrect && cursor < keyCount)
        {
            PlanePathFinding(keyPoint[cursor]);
            if (Vector3.Angle(targetDir, myTransform.forward) <= 5)
            {
                isAutoCorrect = false;
            }
        }

        // Automatic steering resumes only after a player turn has leveled out.
        if (leftRightBack && !isAutoFly)
        {
            isAutoFly = true;
        }

    }


    /// <summary>
    /// Resets flight state and tuning to start values; Awake, Start and Reset call it. maxFlySpeed
    /// comes from PlaneData for the current plane and its level id. The start yaw of -8 degrees is
    /// later eased to 0 by AutoMove. isFailRotateLeft, isAutoFly, heightCorrection and the key
    /// point arrays are not reset here.
    /// </summary>
    public override void Init()
    {

		// The shadow is reactivated and placed on the plane first, since controlWhenNoTime and
		// OnPlaneDestroy hide it.
		if (shadow != null) {
			shadow.gameObject.SetActiveRecursively(true);
			shadow.transform.position = transform.position;
			shadow.transform.eulerAngles = transform.eulerAngles;
		}
		
		
		isSuccess = false;
		shadowVisionDis = 1000;
		
		flyDistance = 0;

        hasSetOriginSpeed = false;

        maxHeight = 2000;
        posx = transform.position.x;
        posy = transform.position.y;
        posz = transform.position.z;
        origin_height = transform.position.y;
        plane_height = transform.position.y - seaHeight;

        hasEnd = false;
        isMasterLevel = false;
        isAutoTurn = false;
        isWillFly = false;
        isFlySuccess = false;
        isExitRunway = false;
        willFlyanglex = -10;
        startFlyanglex = -15;
        isControlled = false;
        hasReachedClimbAngle = false;
        isOnRunway = true;
        isWill_landing = false;
        isLanding = false;
        isAutoMove = true;
        originAngley = -8;
        originAnglex = 0;
        originAnglez = 0;
        transform.eulerAngles = new Vector3(0, originAngley, 0);
        minUpSpeed = 60;
		
		maxFlySpeed = PlaneData.GetBattleMaxSpeed(GameData.currentBattlePlane,
		                                          GameData.readBattlePlaneLevelId(GameData.currentBattlePlane));
		
        minFlyspeed = 50;
        stopSpeed = 1;
        addspeed = 1;

        maxAnglez = 75;
        maxupAngle = 30;
        isPassingRing = false;
        isEndPass = false;
        rotate_speed = 3;
        rotate_back_speed = 2;
        turn_speed = 40;
        seaHeight = 0;
        maxDis = 50;
        cursor = 0;
        heightCursor = 0;
        hasGotAirportNum = 0;

        isTurn = false;

        up_speed = 10;
        wantedUpAngleLerpSpeed = 35;

        maxTranslateSpeed = 1;
        angleyLerpSpeed = 100;
        translateRatio = 0.1f;
        directionLerpSpeed = 1;
        planeBackSpeed = 20;
        anglexLerpSpeedWhenBack = 5;
        maxAngleBetweenPlaneAndPath = 40;

        showSpeed = 0;
        drag = 100;
        
        hasDelay = false;
        hasDelayTime = 0;

    }

    /// <summary>
    /// Sets height by projecting horizontal progress onto the line from where the height cursor
    /// last advanced to the current key point, then easing toward the interpolated height. Example:
    /// a start at xz (0,0) with height 100, a key point at xz (0,200) with height 150, and the
    /// plane at xz (0,50) give 10000 / 40000 = 0.25, so the wanted height is 112.5. Mathf.Lerp
    /// clamps the factor, so an overshoot holds the key point's height.
    /// </summary>
    void HeightFollow()
    {
        if (heightCursor > 0 && heightCursor < keyCount)
        {
            //定高度
            previousToPlane = new Vector2(myTransform.position.x, myTransform.position.z) - new Vector2(planeOriginPos.x, planeOriginPos.z);
            previousToCurrent = new Vector2(keyPoint[heightCursor].x, keyPoint[heightCursor].z) - new Vector2(planeOriginPos.x, planeOriginPos.z);
            float tempLength = Vector2.Dot(previousToPlane, previousToCurrent);
            float tempDis2 = Vector2.Distance(new Vector2(planeOriginPos.x, planeOriginPos.z), new Vector2(keyPoint[heightCursor].x, keyPoint[heightCursor].z)) * Vector2.Distance(new Vector2(planeOriginPos.x, planeOriginPos.z), new Vector2(keyPoint[heightCursor].x, keyPoint[heightCursor].z));
            timeFactor = tempLength / tempDis2;

            posy = myTransform.position.y;

            wantedHeight = Mathf.Lerp(planeOriginPos.y, keyPoint[heightCursor].y, timeFactor);
            heightError = wantedHeight - posy;
            // The correction is smoothed at a rate of deltaTime × 0.1, so the height error closes
            // gradually. It is zeroed while the game is paused at timeScale 0.
            heightCorrection = Mathf.Lerp(heightCorrection, heightError, GameManager.deltaTime * 0.1f);
            if (isFloatEquel(0, Time.timeScale))
            {
                heightCorrection = 0;
            }

            posy += heightCorrection;
            myTransform.position = new Vector3(myTransform.position.x, posy, myTransform.position.z);

        }
    }

    /// <summary>
    /// Accelerates at 50 per second and clamps the displayed speed to the range minFlyspeed to
    /// maxFlySpeed. Because of the lower clamp, a stopped plane jumps straight to minFlyspeed (50
    /// after Init) on the first call.
    /// </summary>
    public void AddSpeed()
    {
        isAdd_speed = true;
        addspeed = 50;
        float tempSpeed = showSpeed;
        tempSpeed += addspeed * GameManager.deltaTime;
        if (tempSpeed <= maxFlySpeed && tempSpeed >= minFlyspeed)
        {
            showSpeed = tempSpeed;
        }
        else if (tempSpeed > maxFlySpeed)
        {
            showSpeed = maxFlySpeed;
        }
        else if (tempSpeed < minFlyspeed)
        {
            showSpeed = minFlyspeed;
        }


        fly_speed = showSpeed;

    }

    /// <summary>
    /// Decelerates at 15 per second. In the air, speed stops at minFlyspeed. On a runway it may
    /// fall below that, with fly_speed floored at 0 so the plane can stop for the landing check.
    /// Clearing isAdd_speed lets SetDragOnLanding act on the runway.
    /// </summary>
    public void ReduceSpeed()
    {
        isAdd_speed = false;
        addspeed = -15;
        float tempSpeed = showSpeed;

        tempSpeed += addspeed * GameManager.deltaTime;
        if (tempSpeed <= maxFlySpeed && tempSpeed >= minFlyspeed)
        {
            showSpeed = tempSpeed;
        }
        else if (tempSpeed > maxFlySpeed)
        {
            showSpeed = maxFlySpeed;
        }
        else if (tempSpeed < minFlyspeed && !isOnRunway)
        {
            showSpeed = minFlyspeed;
        }
        else if (isOnRunway)
        {
            showSpeed = tempSpeed;
        }

        fly_speed = showSpeed;
        
        if (fly_speed < 0)
        {
            fly_speed = 0;
        }
        
    }
    /// <summary>
    /// Distance from the plane to the line through the current segment: the distance to the
    /// previous key point times the sine of the angle between them, where 0.0174 converts degrees
    /// to radians. Example: 100 units at 30 degrees gives about 50. Returns 0 before the first key
    /// point and after the last.
    /// </summary>
    float PlaneToPathDis()
    {
        if (cursor < keyCount && cursor > 0)
        {
            previousToTarget = keyPoint[cursor] - keyPoint[cursor - 1];
            previousToPlane = myTransform.position - keyPoint[cursor - 1];
            planeToPreviousDistance = Vector3.Distance(keyPoint[cursor - 1], transform.position);
            tempAngle = Vector3.Angle(previousToTarget, previousToPlane);

            planeDis = planeToPreviousDistance * Mathf.Sin(tempAngle * 0.0174f);

            return planeDis;
        }
        return 0;
    }

    /// <summary>
    /// Scripted takeoff. The acceleration ramps from 1 to 11 to 21 over the first frames, and speed
    /// rises to maxFlySpeed. The stage flags then set the attitude: yaw settles to 0, and pitch
    /// lifts toward -10 before liftoff and -15 after, then levels. Below 0.1 degrees, control
    /// passes to the player. On a failed takeoff the nose drops toward 8 degrees while the roll
    /// rocks between 10 and -10, and the sea check destroys the plane on reaching seaHeight.
    /// </summary>
    void AutoMove()
    {
        if (myTransform.position.y <= seaHeight)
        {
            OnPlaneDestroy();
        }
        if (addspeed < 20) addspeed += 10;
        if (showSpeed < maxFlySpeed)
        {
            showSpeed += addspeed * GameManager.deltaTime;
            fly_speed = showSpeed;
        }
        
        if (isAutoTurn)
        {
            originAngley = Mathf.Lerp(originAngley, 0, 10 * GameManager.deltaTime);
            myTransform.eulerAngles = new Vector3(0, originAngley, 0);
            if (isFloatEquel(originAngley , 0))
            {
                isAutoTurn = false;
            }
        }

        if (isWillFly)
        {
            originAnglex = Mathf.Lerp(originAnglex, willFlyanglex, 20 * GameManager.deltaTime);
            myTransform.eulerAngles = new Vector3(originAnglex, originAngley, 0);
        }

        if (isFlySuccess && isExitRunway)
        {
            if (!hasReachedClimbAngle)
            {
                originAnglex = Mathf.Lerp(originAnglex, startFlyanglex, 5 * GameManager.deltaTime);
                myTransform.eulerAngles = new Vector3(originAnglex, 0, 0);
                if (isFloatEquel(originAnglex , startFlyanglex))
                {
                    hasReachedClimbAngle = true;
                }
            }
            else
            {
                originAnglex = Mathf.Lerp(originAnglex, 0, 5 * GameManager.deltaTime);
                myTransform.eulerAngles = new Vector3(originAnglex, 0, 0);
                if (Mathf.Abs(originAnglex) <= 0.1f)
                {
                    isControlled = true;
                    isAutoMove = false;
                }
            }
        }

        if (!isFlySuccess && isExitRunway)
        {
            originAnglex = Mathf.Lerp(originAnglex, failDownAnglex, FailDownSpeed * GameManager.deltaTime);

            if (isFailRotateLeft)
            {
                originAnglez = Mathf.Lerp(originAnglez, failRotateAnglez, FailRotatedSpeed * GameManager.deltaTime);
                if (isFloatEquel(originAnglez , failRotateAnglez))
                {
                    isFailRotateLeft = false;
                    isFailRotateRight = true;

                }
            }
            else if (isFailRotateRight)
            {
                originAnglez = Mathf.Lerp(originAnglez, -failRotateAnglez, FailRotatedSpeed * GameManager.deltaTime);
                if (isFloatEquel(originAnglez , -failRotateAnglez))
                {
                    isFailRotateLeft = true;
                    isFailRotateRight = false;
                }
            }
            myTransform.eulerAngles = new Vector3(originAnglex, 0, originAnglez);
        }

		
        // Unlike PlaneMoveForward, this step keeps the vertical component, so pitch makes the
        // plane climb or sink.
        myTransform.position = myTransform.position + myTransform.forward * fly_speed * GameManager.deltaTime;
    }

    /// <summary>
    /// Moves only in x and z, since HeightFollow sets the height in the ring mode. Before the first
    /// key point the plane moves along its forward vector; on the path it moves along forward
    /// blended toward wantedDirection. After the last key point deltaMove is not recomputed, so the
    /// previous step repeats.
    /// </summary>
    void PlaneMoveForward()
    {
        if (cursor <= 0)
        {
            deltaMove = fly_speed * GameManager.deltaTime * myTransform.forward;
        }
        else if (cursor < keyCount)
        {
            Vector3 tempDir = myTransform.forward;
            tempDir = Vector3.Lerp(tempDir, wantedDirection, GameManager.deltaTime * directionLerpSpeed);

            deltaMove = fly_speed * GameManager.deltaTime * tempDir;

        }
        myTransform.position = myTransform.position + new Vector3(deltaMove.x, 0, deltaMove.z);
    }

    /// <summary>
    /// Turns toward the target but restores the previous pitch, so only yaw and roll change.
    /// Quaternion.Lerp with deltaTime closes a small part of the gap each frame.
    /// </summary>
    protected void PlanePathFinding(Vector3 targetPos)
    {

        targetDirect = targetPos - myTransform.position;

        float tempx = myTransform.eulerAngles.x;
        myTransform.rotation = Quaternion.Lerp(myTransform.rotation, Quaternion.LookRotation(targetDirect), GameManager.deltaTime);

        myTransform.eulerAngles = new Vector3(tempx, myTransform.eulerAngles.y, myTransform.eulerAngles.z);
    }

    /// <summary>
    /// The opposite split: yaw and roll are restored, so only pitch follows the target and the nose
    /// aims at the key point's height.
    /// </summary>
    protected void PlaneHeadSetting(Vector3 targetPos)
    {
        targetDirect = targetPos - myTransform.position;
        float tempy = myTransform.eulerAngles.y;
        float tempz = myTransform.eulerAngles.z;
        myTransform.rotation = Quaternion.Lerp(myTransform.rotation, Quaternion.LookRotation(targetDirect), GameManager.deltaTime);

        myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, tempy, tempz);

    }

    /// <summary>
    /// Turns toward the key point, keeping roll and easing pitch to 0, then decides which side of
    /// the path the plane is on. The plane is projected onto the segment line, and the direction
    /// from the plane to that foot point is tested against the segment's right-hand vector. For a
    /// segment along +z, pathRight is +x, so a foot point on the -x side means the plane is right
    /// of the path. That sets hasGetRight, which ControlAngley uses to block more right yaw.
    /// </summary>
    private void PlaneBack(Vector3 targetPos)
    {
        targetDirect = targetPos - myTransform.position;
        tempAnglex = myTransform.eulerAngles.x;
        tempAnglez = myTransform.eulerAngles.z;
        myTransform.rotation = Quaternion.Lerp(myTransform.rotation, Quaternion.LookRotation(targetDirect), 1 * GameManager.deltaTime);
        currentAnglex = myTransform.eulerAngles.x;
        currentAnglex = Mathf.LerpAngle(currentAnglex, 0, GameManager.deltaTime * anglexLerpSpeedWhenBack);
        myTransform.eulerAngles = new Vector3(currentAnglex, myTransform.eulerAngles.y, tempAnglez);

        //判断应该往左飞还是右飞；

        if (cursor < keyCount && cursor > 0)
        {
            previousToTarget = keyPoint[cursor] - keyPoint[cursor - 1];
            previousToPlane = myTransform.position - keyPoint[cursor - 1];
            planeToPreviousDistance = Vector3.Distance(keyPoint[cursor - 1], myTransform.position);
            tempAngle = Vector3.Angle(previousToTarget, previousToPlane);

            previousToSubPlaneDistance = planeToPreviousDistance * Mathf.Cos(tempAngle * 0.0174f);
            subPlane = keyPoint[cursor - 1] + previousToSubPlaneDistance * previousToTarget.normalized;
            PlaneToSubDirection = subPlane - myTransform.position;

            previousToTarget.Normalize();

            pathRight = new Vector3(previousToTarget.z, previousToTarget.y, -previousToTarget.x);

            if (Vector3.Dot(PlaneToSubDirection, pathRight) < 0)
            {
                if (!hasGetRight)
                {
                    hasGetRight = true;
                }

                if (hasGetLeft)
                {
                    hasGetLeft = false;
                }
            }
            else
            {

                if (hasGetRight)
                {
                    hasGetRight = false;
                }

                if (!hasGetLeft)
                {
                    hasGetLeft = true;
                }
            }

        }
    }

    /// <summary>
    /// Catmull-Rom interpolation over pts with t in 0 to 1, which needs at least four points. The t
    /// range is split into Length - 3 sections, each running from pts[k+1] to pts[k+2]. Example: 6
    /// points give 3 sections, and t 0.5 maps to section 1 with u 0.5, using pts[1] to pts[4].
    /// Clamping the section index maps t 1 to the last section with u 1, which returns pts[Length -
    /// 2].
    /// </summary>
    Vector3 Interp(Vector3[] pts, float t)
    {
        int numSections = pts.Length - 3;
        int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
        float u = t * numSections - currPt;

        Vector3 a = pts[currPt];
        Vector3 b = pts[currPt + 1];
        Vector3 c = pts[currPt + 2];
        Vector3 d = pts[currPt + 3];

        return .5f * (
            (-a + 3f * b - 3f * c + d) * (u * u * u)
            + (2f * a - 5f * b + 4f * c - d) * (u * u)
            + (-a + c) * u
            + 2f * b
            );
    }

    /// <summary>
    /// Left banking uses a positive roll target of curveCtrlX(input) × maxAnglez. On a runway
    /// next_anglez is left as it is, so the last computed roll is written back.
    /// </summary>
    protected override void TurnLeft()
    {

		if (GameData.isGravityContrl) {
			tempRatio = GravityCtrlButton.ratiox;
		} else {
			tempRatio = JoyStickCtrlBt.ratiox;
		}
		
        wantedAnglez = GameManager.instance.curveCtrlX.Evaluate(tempRatio) * maxAnglez;

        if (!isOnRunway)
        {
            next_anglez = Mathf.LerpAngle(myTransform.eulerAngles.z, wantedAnglez, rotate_speed * GameManager.deltaTime);
        }

        myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, next_anglez);

    }

    /// <summary>
    /// Mirror of TurnLeft with the roll target negated; it also copies the current pitch into
    /// next_anglex.
    /// </summary>
    protected override void TurnRight()
    {
		
		if (GameData.isGravityContrl) {
			tempRatio = GravityCtrlButton.ratiox;
		} else {
			tempRatio = JoyStickCtrlBt.ratiox;
		}
		
        wantedAnglez = GameManager.instance.curveCtrlX.Evaluate(tempRatio) * maxAnglez;

        next_anglex = myTransform.eulerAngles.x;
        if (!isOnRunway)
        {
            next_anglez = Mathf.LerpAngle(transform.eulerAngles.z, -wantedAnglez, rotate_speed * GameManager.deltaTime);
        }

        myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, myTransform.eulerAngles.y, next_anglez);
    }

    /// <summary>
    /// While a turn is held on the path, slides the plane sideways relative to the segment at
    /// maxTranslateSpeed × translateRatio × fly_speed × curve value. With Init's 1 and 0.1,
    /// fly_speed 200 and a curve value of 1 give 20 units per second. The normals swap the
    /// segment's x and z, so for a segment along +z left is -x and right is +x.
    /// </summary>
    void UpdatePosition()
    {
        if (cursor > 0 && cursor < keyCount)
        {


			if (GameData.isGravityContrl) {
				tempRatio = GravityCtrlButton.ratiox;
			} else {
				tempRatio = JoyStickCtrlBt.ratiox;
			}

            currentTranslateSpeed = maxTranslateSpeed * translateRatio * fly_speed * GameManager.instance.curveCtrlX.Evaluate(tempRatio);
            direction = keyPoint[cursor] - Vector3.Lerp(keyPoint[cursor], keyPoint[cursor - 1], 0.75f);
            normalLeft = new Vector3(-direction.z, direction.y, direction.x).normalized;
            normalRight = new Vector3(direction.z, direction.y, -direction.x).normalized;

            if (isFloatEquel(-1 , direct_control.x))
            {
                myTransform.position += currentTranslateSpeed * GameManager.deltaTime * normalLeft;
            }
            else if (isFloatEquel(1, direct_control.x))
            {
                myTransform.position += currentTranslateSpeed * GameManager.deltaTime * normalRight;
            }
        }
    }

    /// <summary>
    /// In the ring mode the heading is blended toward wantedDirection while pitch and roll are
    /// restored. With angleyLerpSpeed 100, the Quaternion.Lerp factor is clamped to 1 at any
    /// deltaTime of 0.01 or more, so the smoothing comes mostly from the direction blend at
    /// directionLerpSpeed.
    /// </summary>
    protected override void UpdateAngley()
    {

        if (PlayingMethod.method == PlayingMethod.Method.BattlePassRing)
        {

            if (cursor > 0 && cursor < keyCount)
            {
                direction = myTransform.forward;
                direction = Vector3.Lerp(direction, wantedDirection, GameManager.deltaTime * directionLerpSpeed);
                float tempAnglex = myTransform.eulerAngles.x;
                float tempAnglez = myTransform.eulerAngles.z;
                Quaternion newRotation = myTransform.rotation;
                newRotation = Quaternion.Lerp(newRotation, Quaternion.LookRotation(direction), (angleyLerpSpeed) * GameManager.deltaTime);
                myTransform.rotation = newRotation;
                myTransform.eulerAngles = new Vector3(tempAnglex, myTransform.eulerAngles.y, tempAnglez);
            }

        }
        else
        {
            base.UpdateAngley();
        }
    }

    /// <summary>
    /// Yaws by curve value × turn_speed × deltaTime, negated for left input; at 40 degrees per
    /// second and deltaTime 0.02 that is 0.8 degrees per frame. Yaw is blocked toward the side
    /// PlaneBack flagged. It is also blocked whenever the heading is already more than
    /// maxAngleBetweenPlaneAndPath (40) degrees from the segment.
    /// </summary>
    void ControlAngley()
    {

        float tempAngley = 0;
		float ratiox;
		if (GameData.isGravityContrl) {
			ratiox = GravityCtrlButton.ratiox;
		} else {
			ratiox = JoyStickCtrlBt.ratiox;
		}
        tempAngley = GameManager.instance.curveCtrlX.Evaluate(ratiox) * turn_speed * GameManager.deltaTime;
        
        if (isFloatEquel(-1 , direct_control.x))
        {
            tempAngley = -tempAngley;
        }

        if (isFloatEquel(-1, direct_control.x) && hasGetLeft)
        {
            tempAngley = 0;
        }

        if (isFloatEquel(1, direct_control.x) && hasGetRight)
        {
            tempAngley = 0;
        }
        

        if (cursor > 0 && cursor < keyCount)
        {
            pathDirection = keyPoint[cursor] - keyPoint[cursor - 1];
            if (Vector3.Angle(myTransform.forward, pathDirection) > maxAngleBetweenPlaneAndPath)
            {
                tempAngley = 0;
            }
        }

        float tempy = myTransform.eulerAngles.y;
        tempy += tempAngley;
        myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, tempy, myTransform.eulerAngles.z);
    }
	
	/// <summary>
	/// Restores the pose saved in Start and reruns both Init methods with speeds zeroed. Init runs
	/// after the pose is restored and sets the rotation to (0, -8, 0), so that is the rotation the
	/// plane restarts with. The cursors go back to 0, while the key points built in Start stay in
	/// place.
	/// </summary>
	public void Reset()
	{
		gameObject.SetActiveRecursively(true);
		transform.position = originPos;
		transform.eulerAngles = originAngle;
        base.Init();
		Init();
		
		fly_speed = 0;
		showSpeed = 0;
		
		
		hasSetOriginSpeed = false;
	}
}
