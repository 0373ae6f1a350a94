/*
 * Animates the task preview globe and tracks energy refill time across focus changes. Start
 * initialises the data, then builds a route only for the two flying-land methods, and Update
 * likewise does nothing for other methods. Each leg rotates planeHolder about the earth from the
 * start point's direction to the end point's direction. It also turns the plane toward the end
 * with its up vector pointing away from the earth, scales the plane by its position along the leg,
 * and drops route markers through RouteController at fixed intervals. When the last leg finishes,
 * the legs wrap back to the first.
 */
using System;
using UnityEngine;

public class TaskPreview : MonoBehaviour
{
	/// <summary>
	/// These are linear coefficients that HaloScale uses to derive the halo's scale and height from
	/// the camera z. For example, a z of -10 gives a scale of 0.0016*-10+1.1337 = 1.1177.
	/// </summary>
	float scaleK=0.0016f;
	float scaleB=1.1337f;
    float posyK=-0.0863f;
	float posyB=-11.4347f;
	
	public GestureRecognition gesture;
	
	public float borderAngle;
	
	public float maxSpeed;
	
	public GameObject routePrefab;
	
	public float routeInterval;
	
	bool hasGenerateTrack;
	
	
	public Transform plane;
	
	public float planeSpeed;
	
	public Transform earth;
	
	public GameObject mainCamera;
	
	public float cameraFarPos;
	
	public float cameraNearPos;
	
	float cameraPosz;

    public float scaleSpeed;

	public GameObject halo;
	
	public Transform[] airportIcon=new Transform[13];
	
	public Transform planeHolder;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it is null once this object has been destroyed.
	/// </summary>
	public static TaskPreview instance;
	
	Vector3 originAngle=new Vector3();
	
	Vector3 originPos=new Vector3();
	
	float planeAngley=0;

    Vector3 normalVctor;

    bool isCountNomalVector;

    public float planeScale;

    GameObject audioCtrl;
	
	void Awake()
	{
		instance=this;
	}
	
	void OnDestroy()
	{
		instance=null;
	}

    /// <summary>
    /// When focus is lost, the current time is saved. When focus returns with energy below 10, the
    /// remaining refill time is worked out as the saved need time minus the time between the count
    /// start and leaving.
    /// </summary>
    private void OnApplicationFocus(bool focus)
    {
        if (focus==false)
        {
            // Dividing Ticks by TicksPerSecond gives whole seconds, which is the unit every saved
            // time here uses.
            GameData.leaveTime = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
            GameData.setLeaveTime(GameData.leaveTime);
            GameData.saveData();
        }
        else
        {
            long currentCountTime = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
            if (currentCountTime < GameData.readLeaveTime() && GameData.readEnergy() < 10)
            {

                // For example, a need time of 300, a start of 1000 and a leave time of 1200 give
                // 100 seconds left, so the count restarts at 1200 with 100 to go. A result of zero
                // or less refills the energy to 10.
                float timeleft = GameData.readEnergyNeedTime() - (GameData.readLeaveTime() - GameData.readStartCountTime());
                if (timeleft <= 0)
                {
                    GameData.currentEnergy = 10;
                    GameData.setEnergy(GameData.currentEnergy);
                }
                else
                {
                    GameData.energyNeedTime = (int)timeleft;
                    GameData.setEnergyNeedTime(GameData.energyNeedTime);
                    GameData.startCountTime = GameData.readLeaveTime();
                    GameData.setStartCountTime(GameData.startCountTime);
                }
                GameData.saveData();
            }
        }
    }

	// Use this for initialization
	void Start () 
	{
        loadAudioController();
        // In debug runs the data that earlier scenes would normally set up is initialised here.
        if (PlaneShowGameManager.isDebuging)
        {
            TaskData.isPassengerTask = true;
            PlaneData.BattlePlaneDataInit();
            PlaneData.PassengerPlaneDataInit();
            DailyTask.Init();
            PlayerLevel.Init();
            GameData.Init();
        }
		// The route markers and the task UI are initialised before initCurrentTask, which relies
		// on RouteController.
		RouteController.instance.init(); 
		UITask.instance.init();

        if (MonoInstance<TurtorialManager>.instance != null)
        {
            MonoInstance<TurtorialManager>.instance.onTaskPreviewStart();
        }

        // Invoke looks the method up by name, so this string must match playMenu.
        Invoke("playMenu", 0.5f);

        Platform.showFeatureView(FeatureViewPosType.MIDDLE_SHORT);


		if((PlayingMethod.method==PlayingMethod.Method.BattleFlyingLand)
		   ||(PlayingMethod.method==PlayingMethod.Method.PassengerFlyingLand))
		{
				initCurrentTask(TaskData.isPassengerTask);
		}
		
	}

    void loadAudioController()
    {
        audioCtrl = Instantiate(Resources.Load("gameResource/AudioInPlaneShow"))as GameObject;
    }

    void playMenu()
    {
        if (MonoInstance<AudioController>.instance != null)
        {
            MonoInstance<AudioController>.instance.play(AudioType.Menu);
        }
    }
	
	void Update()
	{
		
		if((PlayingMethod.method!=PlayingMethod.Method.BattleFlyingLand)&&(PlayingMethod.method!=PlayingMethod.Method.PassengerFlyingLand))
		{
				return;
		}
		
		// Until the earth reaches its wanted rotation, the leg's origin and target rotations are
		// recomputed from the current world positions every frame.
		if(!EarthAndPlaneControl.instance.earthGetWantedRotation)
		{
			UpdateOriginAndTargetRotation(startPoint,endPoint);
		}
		
		PlaneMove(startPoint,endPoint);
		
		PlaneScale();
		
	}
	
	/// <summary>
	/// Counts the legs finished since the route last wrapped, and is reset to 0 when it wraps.
	/// </summary>
	int targetNum;
	
	int[] airportId;
	
	/// <summary>
	/// Resets the leg state and picks the plane and the first leg. A passenger task sets the points
	/// only when its taskID is 1, and a battle task only when its taskID is 7, starting from the
	/// aircraft. In any other case startPoint and endPoint keep their previous values.
	/// </summary>
	public void initCurrentTask(bool passenger)
	{
		
		hasInitCurrentMove=false;
        hasPassenTime = 0;

		if(passenger==true)
		{
            
			plane=EarthAndPlaneControl.instance.passengerPlane;
			airportId=new int[TaskData.passengerTask[TaskData.currentPassengerTask].airports.Length];
			airportId=TaskData.passengerTask[TaskData.currentPassengerTask].airports;
			if(TaskData.passengerTask[TaskData.currentPassengerTask].taskID==1)
			{
				// Airport ids are 1-based, so id 3 maps to airportIcon[2].
				startPoint=airportIcon[airportId[0]-1];
				endPoint=airportIcon[airportId[1]-1];
			}
		}
		else
		{
            if (TaskData.battleTask[TaskData.currentBattleTask].taskID == 7)
            {
                plane = EarthAndPlaneControl.instance.battlePlane;
                airportId = TaskData.battleTask[TaskData.currentBattleTask].airports;
                startPoint = aircraft;
                endPoint = airportIcon[TaskData.battleTask[TaskData.currentBattleTask].airports[0] - 1];
            }
		}

		UpdateOriginAndTargetRotation(startPoint,endPoint);
		
		InitPlane();

	}
	
	public Transform aircraft;

	Transform startPoint;

	Transform endPoint;

    public float setRouteTimeInterval;

    float hasPassenTime = 0;

	bool hasInitCurrentMove;
	
	/// <summary>
	/// Converts the angle between the two points, seen from the earth centre, from degrees to
	/// radians and divides it by rotateSpeed. For example, 90 degrees at a speed of 0.5 gives about
	/// 3.14 seconds. This also writes the lerpTime field.
	/// </summary>
	float GetLerpTime(Transform start,Transform end)
	{
            Vector3 from = start.transform.position - earth.position;
            Vector3 to = end.transform.position - earth.position;
            float angle = Vector3.Angle(from, to);
            lerpTime = angle * Mathf.PI / 180 / rotateSpeed;
       
		
		if(lerpTime<0)
		{
			lerpTime=0f;
		}
		return lerpTime;
	}
	
	public float rotateSpeed;
	
	/// <summary>
	/// Seconds elapsed in the current leg, compared against lerpTime to end the leg.
	/// </summary>
	float legTime;
	
	float lerpTime;
	
	Quaternion originRotation;
	
	Quaternion targetRotation;
	
	void PlaneMove(Transform start,Transform end)
	{
		
				// On the first frame of a leg the holder is snapped to the start direction and the
				// plane is placed on the start point.
				if(hasInitCurrentMove==false)
				{
					hasInitCurrentMove=true;
					
					
						Vector3 from=start.transform.position-earth.position;
						
						Vector3 to=end.transform.position-earth.position;
                   
						originRotation=Quaternion.LookRotation(from);

						planeHolder.rotation=originRotation;
						
						plane.position=start.transform.position;

						targetRotation=Quaternion.LookRotation(to);
						
						lerpTime=GetLerpTime(start,end);
						
				}
			
				UpdatePlaneAngle(start,end);
			
				legTime+=Time.deltaTime;

				// The added 0.1 keeps the divisor above zero for a zero-length leg, and
				// Quaternion.Lerp clamps t to 1.
				planeHolder.rotation=Quaternion.Lerp(originRotation,targetRotation,legTime/(lerpTime+0.1f));

              hasPassenTime += Time.deltaTime;

              // Every setRouteTimeInterval seconds the next unused marker is placed at the plane.
              // This stops once hasShowCursor reaches routeNum.
              if (hasPassenTime >= setRouteTimeInterval)
              {
                    hasPassenTime = 0f;
                    if ((RouteController.instance.hasShowCursor < RouteController.routeNum) && (plane != null))
                    {
               
                      RouteController.instance.setRoute(RouteController.instance.hasShowCursor, plane);
                
                      RouteController.instance.hasShowCursor++;
                    
                    }

              }

				// When a leg ends, the next pair of airports is chosen. For a passenger route with
				// airports [2,5,7], the first leg ends with leg 1, giving icons 4 to 6. The second
				// ends with leg 2, which is not below 2, so the markers are hidden and the route
				// restarts at its first pair.
				if(legTime>=lerpTime)
				{
					hasInitCurrentMove=false;

					targetNum++;

					legTime=0;

					// A battle route's first leg starts at the aircraft carrier, so its airports
					// stand one leg later than a passenger route's.
					int leg=TaskData.isPassengerTask?targetNum:targetNum-1;
					if(leg<(airportId.Length-1))
					{
						startPoint=airportIcon[airportId[leg]-1];

						endPoint=airportIcon[airportId[leg+1]-1];
					}
					else
					{
                        RouteController.instance.hideAll();
						targetNum=0;
                    
                        if(TaskData.isPassengerTask)
                        {
                            startPoint=airportIcon[airportId[0]-1];
						
                            endPoint=airportIcon[airportId[1]-1];
                        }
                        else
                        {
                            startPoint=aircraft;

                            endPoint=airportIcon[airportId[0]-1];
                        }

					}
				}
		
	}
	
	public float maxScale,minScale;
	
	/// <summary>
	/// The plane is largest at mid-leg, where its distances to both ends are equal and t is 0. It
	/// is smallest at an end, where the difference equals the leg length. For example, distances of
	/// 3 and 7 on a leg of 10 give t = 0.4. Battle planes use six times the scale range.
	/// </summary>
	void PlaneScale()
	{
		
		float disDifference=Mathf.Abs((Vector3.Distance(plane.position,startPoint.position)-Vector3.Distance(plane.position, endPoint.position)));
		
		float disBetweenTwoAirPort=Vector3.Distance(startPoint.position, endPoint.position);
		float maxTimes,minTimes;

		if(TaskData.isPassengerTask==false)
		{
			minTimes=this.minScale*6;
			
			maxTimes=this.maxScale*6;
		}
		else
		{
			minTimes=this.minScale;
			
			maxTimes=this.maxScale;
		}
		planeScale=Mathf.Lerp(maxTimes,minTimes,disDifference/disBetweenTwoAirPort);
		
		plane.transform.localScale=new Vector3(planeScale,planeScale,planeScale);
		
	}
	
	/// <summary>
	/// Eases cameraPosz toward cameraPosz plus 0.1 times the pinch delta. The camera and halo move
	/// only while the new z lies between cameraFarPos and cameraNearPos. Outside that range
	/// cameraPosz still changes, but nothing moves.
	/// </summary>
	void HaloScale()
	{
		float dis=gesture.deltaDistance;
		
		cameraPosz=Mathf.Lerp(cameraPosz,cameraPosz+0.1f*dis,scaleSpeed*Time.deltaTime);

		if(cameraPosz>=cameraFarPos && cameraPosz<=cameraNearPos)
		{
			mainCamera.transform.position=new Vector3(mainCamera.transform.position.x,mainCamera.transform.position.y,cameraPosz);
			
			halo.transform.position=new Vector3(halo.transform.position.x,posyK*cameraPosz+posyB,halo.transform.position.z);
			
			float haloScale=scaleK*cameraPosz+scaleB;
			
			halo.transform.localScale=new Vector3(haloScale,haloScale,1f);
		}
	}
	
	/// <summary>
	/// Drag movement is scaled by 10 and deltaTime and limited to maxSpeed in size.
	/// </summary>
	void EarthRotate()
	{
		float moveX=gesture.deltaMove.x*Time.deltaTime*10;

		float moveY=gesture.deltaMove.y*Time.deltaTime*10;
		
		if(Mathf.Abs(moveY)>maxSpeed)
		{
			if(moveY<0)
			{
				moveY=maxSpeed;
			}
			else
			{
				moveY=-maxSpeed;
			}
		}

		if(Mathf.Abs(moveX)>maxSpeed)
		{
			if(moveX<0)
			{
				moveX=maxSpeed;
			}
			else
			{
				moveX=-maxSpeed;
			}
		}

		float angley=earth.eulerAngles.y-moveX;
		
		float anglex=earth.eulerAngles.x+moveY;

		
		// A yaw falling between borderAngle and 360-borderAngle snaps to the nearer edge. With a
		// borderAngle of 40, a yaw of 100 becomes 40 and a yaw of 300 becomes 320.
		if((angley>borderAngle)&&(angley<(360-borderAngle)))
		{
			
			if(Mathf.Abs(angley-borderAngle)<Mathf.Abs(angley-(360-borderAngle)))
			{
				angley=borderAngle;
			}
			else
			{
				angley=360-borderAngle;
			}
			
		}
		
		
		earth.eulerAngles=new Vector3(earth.transform.eulerAngles.x,angley,0);
		
		// Pitch is applied only when the new x angle lies between 330 and 360 or is at most 0.
		// Otherwise the earth keeps its current tilt.
		if((anglex>=(360-30) && anglex<=360)||(anglex<=0))
		{
			earth.eulerAngles=new Vector3(anglex,earth.transform.eulerAngles.y,0);
		}
		
	}

    public float startMoveMinDistance;
	
	public Vector2 touchPosLeftBottom;
	
	public Vector2 touchPosRightTop;
	
	/// <summary>
	/// The corners are fractions of the screen. With a left-bottom of (0.1, 0.2) on an
	/// 800-pixel-wide screen, the touch must begin at x of 80 or more.
	/// </summary>
	bool IsInSlidePos()
	{
		if((gesture.beganPos.x>=touchPosLeftBottom.x*Screen.width)
		   &&(gesture.beganPos.x<=touchPosRightTop.x*Screen.width)
		   &&(gesture.beganPos.y>=touchPosLeftBottom.y*Screen.height)
		   &&(gesture.beganPos.y<=touchPosRightTop.y*Screen.height))
		{
			return true;
		}
		return false;
	}

    void UpdatePlaneAngle(Transform start,Transform end)
	{
		// Using the direction from the earth centre as the up vector keeps the plane's top facing
		// away from the globe as it turns toward the end point.
		plane.transform.LookAt(end,plane.transform.position-earth.position);
	}
	
	/// <summary>
	/// The holder is centred on the earth with no rotation, so the following leg rotations start
	/// from a known state.
	/// </summary>
	void InitPlane()
	{
		planeHolder.transform.position=earth.transform.position;

		planeHolder.transform.eulerAngles=Vector3.zero;

		plane.transform.position=startPoint.transform.position;
	}
	
	void UpdateOriginAndTargetRotation(Transform start,Transform end)
	{
		// The points stay null when no task branch in initCurrentTask has set them yet.
		if((start==null) || (end==null))
		{
			return;
		}

		Vector3 from=start.transform.position-earth.position;
		
		Vector3 to=end.transform.position-earth.position;

		originRotation=Quaternion.LookRotation(from);
		
		targetRotation=Quaternion.LookRotation(to);
	}
	
}
