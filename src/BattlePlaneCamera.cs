/*
 * Places the follow camera around BattlePlane in each LateUpdate, using one of four views chosen
 * by switchVision. View 1 is a damped chase view whose distance and height react to boosting and
 * ring passes, views 2 and 4 sit ahead of the plane and copy its pitch, and view 3 is an offset
 * view. Loader must set target before Start, because Start calls InitPos, which reads it.
 * StartShakeWhenPlaneDestroy arms a timed shake that replaces the view-1 placement until it runs
 * out. setSuccessPos places the camera once in front of the plane, and Reset snaps it back behind.
 */
using UnityEngine;

public class BattlePlaneCamera : MonoBehaviour {
    public int switchVision=1;
	private Transform target;
	public float distance;
	private float height;
    public float rotationDamping;
	private float posx;
	private float posy;
	private float posz;
  public float heightStandard;
  public float heightDamping;

  public float thirdVisionDistance;
  private float anglex;
  private float angley;
  private float anglez;
  private float currentDistance;
  private int cursor;
  private Quaternion needRotation;
  public float rotationLerpSpeed;
  public float positionLerpSpeed;
  private Vector3 oldNeedPos;
  private Vector3 needPos;
  private Vector3 currentNeedPos;
  float timeFactor;
    public float minFollowDistance;
   public float followPlanePercent;
   float previousToSubPlaneDis;
   public float maxFollowSpeed;
      public float minFollowSpeed;
    float currentFollowSpeed;
   public float addFollowSpeedLerpSpeed;
    public float reduceFollowSpeedLerpSpeed;
    public float wantedPosLerpSpeed;
    public float minflySpeedOnlerp;
    public float autoMoveFollowSpeed;
    bool shaking;
	public float maxDistance;
	public float minDistance;
	public float distanceLerpSpeedWhenAddSpeed;
	public float distanceLerpSpeedWhenReduceSpeed;
	Transform myTransform;
	//成功后的函数
    public float successHeight;
    public float successDistance;
    //只进行一次
    bool hasSet;
    //---飞机炸后抖动     
	bool toRight;
	bool toTop;
	bool toForward;

  public float shakeSpeed;

  public float shakeTimeLength;
  Vector3 startShakePos;

  private float hasShakeTime;
  public float shakeDistance;
    void Start () {
        myTransform = transform;
		// Start overwrites these inspector values with fixed defaults: 20 units behind the plane
		// and 8 above it.
		distance=20;
        rotationDamping=10;
        heightStandard=8;
        height=heightStandard;
        
        currentDistance=distance;
        currentFollowSpeed=minFollowSpeed;
        InitPos();   
    }
    public void Loader()
    {
    	if(BattlePlane.instance!=null)
		{
			target=BattlePlane.instance.transform;
		}

    }

	/// <summary>
	/// Snaps the camera directly behind the plane on its yaw only, distance back and height up,
	/// aims it at the plane and forces view 1.
	/// </summary>
	void InitPos()
	{
        cursor=0;
        switchVision = 1;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		
		Quaternion currentRotation = Quaternion.Euler(0, wantedRotationAngle, 0);
		myTransform.position = target.position;
		myTransform.position -= currentRotation * Vector3.forward * distance;
		posx=transform.position.x;
		posy=wantedHeight;
		posz=transform.position.z;
		transform.position=new Vector3(posx, posy, posz);
		transform.LookAt(target);
	}
	/// <summary>
	/// Same placement as InitPos, but successDistance in front of the plane and successHeight above
	/// it, looking back. hasSet lets LateUpdate stop moving the camera afterwards in fighting mode.
	/// </summary>
	public void setSuccessPos()
    {
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + successHeight;
		
		Quaternion currentRotation = Quaternion.Euler(0, wantedRotationAngle, 0);
		myTransform.position = target.position;
		myTransform.position += currentRotation * Vector3.forward * successDistance;
		posx=transform.position.x;
		posy=wantedHeight;
		posz=transform.position.z;
		transform.position=new Vector3(posx, posy, posz);
		transform.LookAt(target);
		hasSet=true;
    }
	void LateUpdate()
	{
		if(BattlePlane.instance==null)return;
		// Picks up the plane here if Loader ran before the plane existed.
		if(target==null)
			target=BattlePlane.instance.transform;
        // After success and before isOriginComplete, the camera freezes. In non-fighting modes
        // this happens at once; in fighting mode only after setSuccessPos has set hasSet.
        if (target == null||((BattlePlane.instance.isSuccess && !GameManager.instance.isOriginComplete && PlayingMethod.method != PlayingMethod.Method.BattleFighting) 
			||(BattlePlane.instance.isSuccess && !GameManager.instance.isOriginComplete && PlayingMethod.method == PlayingMethod.Method.BattleFighting&&hasSet)))
		{
            return;
		}
          else
            {
                float wantedRotationAngle = target.eulerAngles.y;
                float wantedHeight;
                wantedHeight = target.position.y + height;
                //0----A-----飞机起飞成功转弯成为全自动动化(一般都是自动飞的，只有自动转弯是人为操作)；
                //1-----加速------------至极速：追期飞机----可控制转方向
                //2-----减速########、退出圈：靠近飞机------可控制转方向
                //3-----特技
                //4-----完成
                if (BattlePlane.instance.isAdd_speed ||
                    BattlePlane.instance.fly_speed < minflySpeedOnlerp)
                {
                    // Follow speed eases toward minFollowSpeed while boosting or while flying
                    // below minflySpeedOnlerp, and toward maxFollowSpeed otherwise.
                    currentFollowSpeed = Mathf.Lerp(currentFollowSpeed, minFollowSpeed, GameManager.deltaTime * addFollowSpeedLerpSpeed);
                }
                else
                {
                    currentFollowSpeed = Mathf.Lerp(currentFollowSpeed, maxFollowSpeed, GameManager.deltaTime * reduceFollowSpeedLerpSpeed);
                }
                //调整视角高度
                if (BattlePlane.instance.isAutoMove)
                {
                    height = heightStandard;
                    heightDamping = 5;
                }
                else if (BattlePlane.instance.isPassingRing)
                {
                    // An euler x above 270 means the nose is up, with the pitch reported as 360
                    // minus the angle. 0.0174 approximates the degree-to-radian factor.
                    if (target.eulerAngles.x > 270)
                    {
                        float angle = (360f - target.eulerAngles.x) * 0.0174f;
                        // Rotates the behind-and-above offset (heightStandard up, distance back)
                        // by the pitch. With heightStandard 8, distance 20 and the nose 30° up,
                        // the target height is 8·0.866 − 20·0.5 ≈ −3.1, just below the plane.
                        float pitchedHeight = heightStandard * Mathf.Cos(angle) - distance * Mathf.Sin(angle);
                        height = Mathf.Lerp(height, pitchedHeight, GameManager.deltaTime * 5f);
                    }
                    else
                    {
                        float angle = target.eulerAngles.x * 0.0174f;
                        // Nose down flips the sign: at 30° down the target height is 6.93 + 10 ≈
                        // 16.9 above the plane.
                        float pitchedHeight = heightStandard * Mathf.Cos(angle) + distance * Mathf.Sin(angle);
                        height = Mathf.Lerp(height, pitchedHeight, GameManager.deltaTime * 5f);
                    }
                    // Damping climbs toward 100, so during a pass the camera height tracks the
                    // tilted target almost at once.
                    heightDamping = Mathf.Lerp(heightDamping, 100, GameManager.deltaTime);
                }
                else if (BattlePlane.instance.isEndPass)
                {
                    height = Mathf.Lerp(height, heightStandard, GameManager.deltaTime);
                    heightDamping = 5;
                }

                float flyDistance = distance;

                // Under manual control, boosting puts the forward views 5 units farther out and,
                // at the end of a pass, raises the chase height by 3.
                if (!BattlePlane.instance.isAutoMove)
                {
                    if (BattlePlane.instance.isAdd_speed)
                    {
                        flyDistance = distance + 5;
                        if (BattlePlane.instance.isEndPass)
                        {
                            wantedHeight += 3;
                        }
                    }

                    else
                    {
                        flyDistance = distance;
                        wantedHeight = target.position.y + height;
                    }
                }


                currentDistance = Mathf.Lerp(currentDistance, flyDistance, GameManager.deltaTime);
                #region
                // Views cycle from 1 to 4; any value past 4 wraps back to 1.
                if (switchVision > 4)
                {
                    switchVision = 1;
                }
                //视角1---在加速减速时要变速
                if (switchVision == 1)
                {
                    // In view 1 the chase distance stretches toward maxDistance while boosting and
                    // shrinks toward minDistance otherwise.
                    if (BattlePlane.instance.isAdd_speed)
                    {
                        distance = Mathf.Lerp(distance, maxDistance, GameManager.deltaTime * distanceLerpSpeedWhenAddSpeed);
                    }
                    else
                    {
                        distance = Mathf.Lerp(distance, minDistance, GameManager.deltaTime * distanceLerpSpeedWhenReduceSpeed);
                    }
                    float currentAngle = this.transform.eulerAngles.y;
                    float currentHeight = this.transform.position.y;
                    // Only yaw and height are damped. The horizontal offset is rebuilt from the
                    // damped yaw each frame, so the camera swings around the plane rather than
                    // trailing its position.
                    currentAngle = Mathf.LerpAngle(currentAngle, wantedRotationAngle, rotationDamping * GameManager.deltaTime);
                    currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * GameManager.deltaTime);
                    //摄像架子的高度、角度
                    //直接定位

                    Quaternion currentRotation = Quaternion.Euler(0, currentAngle, 0);
                    // While shaking, the chase placement is skipped, so the shake oscillates
                    // around the point where it started.
                    if (!shaking)
                    {


                        myTransform.position = target.position;
                        myTransform.position -= currentRotation * Vector3.forward * distance;
                        posx = myTransform.position.x;
                        posy = currentHeight;
                        posz = myTransform.position.z;
                        myTransform.position = new Vector3(posx, posy, posz);
                        myTransform.LookAt(target);
                    }
           
                    if (shaking)
                    {
                        ShakeWhenPlaneDestroy();
                    }

                }
                #endregion
                #region
                else if (switchVision == 2)
                {
                    // Views 2 and 4 sit flyDistance ahead of the plane on its yaw, 8 units up plus
                    // a pitch-based term, and take the plane's pitch and yaw. View 2 keeps the
                    // camera's own roll.
                    if (target.eulerAngles.x > 300)
                    {
                        wantedHeight = target.position.y + Mathf.Sin(target.eulerAngles.x * 0.0174f) * distance + 8;

                    }
                    else
                    {
                        wantedHeight = target.position.y - Mathf.Sin(target.eulerAngles.x * 0.0174f) * distance + 8;
                    }
                    Quaternion currentRotation = Quaternion.Euler(0, wantedRotationAngle, 0);
                    myTransform.position = target.position;
                    myTransform.position += currentRotation * Vector3.forward * flyDistance;

                    posx = myTransform.position.x;
                    posy = wantedHeight;
                    posz = myTransform.position.z;
                    myTransform.position = new Vector3(posx, posy, posz);

                    float anglez = myTransform.eulerAngles.z;
                    myTransform.eulerAngles = new Vector3(target.eulerAngles.x, target.eulerAngles.y, anglez);
                }
                #endregion
                #region
                else if (switchVision == 3)                {
                    // In fighting mode, before success or game over, view 3 is passed over:
                    // switchVision advances to 4 and the UI is told. This frame still places the
                    // view-3 camera.
                    if (PlayingMethod.method == PlayingMethod.Method.BattleFighting 
                        && !BattlePlane.instance.isSuccess && !GameManager.gameOver)
                    {
                        GameManager.instance.uiCtrl.uiplayBattle.SetVision(++switchVision);
                        GameManager.instance.uiCtrl.hideHintScreenshot();
                    }
                    //左后方的位置
                    Vector3 needPos = new Vector3(-1, 0, 1);
                    wantedHeight = target.position.y + height;
                    Quaternion currentRotation = Quaternion.Euler(0, wantedRotationAngle, 0);
                    myTransform.position = target.position;
                    myTransform.position += currentRotation * needPos * thirdVisionDistance;
                    posx = myTransform.position.x;
                    posy = wantedHeight;
                    posz = myTransform.position.z;
                    myTransform.position = new Vector3(posx, posy, posz);
                    myTransform.LookAt(target);
                }

                #endregion
                else if (switchVision == 4)
                {
                    if (target.eulerAngles.x > 300)
                    {
                        wantedHeight = target.position.y + Mathf.Sin(target.eulerAngles.x * 0.0174f) * distance + 8;
                    }
                    else
                    {
                        wantedHeight = target.position.y - Mathf.Sin(target.eulerAngles.x * 0.0174f) * distance + 8;
                    }
                    Quaternion currentRotation = Quaternion.Euler(0, wantedRotationAngle, 0);
                    myTransform.position = target.position;
                    myTransform.position += currentRotation * Vector3.forward * flyDistance;

                    posx = myTransform.position.x;
                    posy = wantedHeight;
                    posz = myTransform.position.z;
                    myTransform.position = new Vector3(posx, posy, posz);
                    // View 4 copies all three of the plane's angles, including roll.
                    myTransform.eulerAngles = target.eulerAngles;

                }
            }


	}
	/// <summary>
	/// Moves each axis back and forth between startShakePos ± shakeDistance at shakeSpeed units per
	/// second, reversing and clamping at each bound. For example, shakeDistance 0.5 swings x
	/// between start − 0.5 and start + 0.5. The shake ends once hasShakeTime exceeds
	/// shakeTimeLength, and view 1 then resumes chase placement.
	/// </summary>
	void ShakeWhenPlaneDestroy()
	{
		float x = myTransform .position.x;
		float y = myTransform.position.y;
		float z = myTransform.position.z;
        if (toRight)
        {
            x += GameManager.deltaTime * shakeSpeed;
            if (x >= startShakePos.x + shakeDistance)
            {
                x = startShakePos.x + shakeDistance;
                toRight = false;
            }
        }
        else
        {
            x -= GameManager.deltaTime * shakeSpeed;
            if (x <= startShakePos.x - shakeDistance)
            {
                x = startShakePos.x - shakeDistance;
                toRight = true;
            }
        }

        if (toTop)
        {
            y += GameManager.deltaTime * shakeSpeed;
            if (y >= startShakePos.y + shakeDistance)
            {
                toTop = false;
                y = startShakePos.y + shakeDistance;
            }
        }
        else
        {
            y -= GameManager.deltaTime * shakeSpeed;
            if (y <= startShakePos.y - shakeDistance)
            {
                toTop = true;
                y = startShakePos.y - shakeDistance;
            }
        }

        if (toForward)
        {
            z += GameManager.deltaTime * shakeSpeed;
            if (z >= startShakePos.z + shakeDistance)
            {
                toForward = false;
                z = startShakePos.z + shakeDistance;
            }
        }
        else
        {
            z -= GameManager.deltaTime * shakeSpeed;
            if (z <= startShakePos.z - shakeDistance)
            {
                toForward = true;
                z = startShakePos.z - shakeDistance;
            }
        }


		myTransform.position = new Vector3(x,y,z);
		hasShakeTime += GameManager.deltaTime;
		if(hasShakeTime>shakeTimeLength)
		{
			shaking = false;
		}
	}

	/// <summary>
	/// Takes the current camera position as the shake centre and restarts the timer. The direction
	/// flags keep their last values.
	/// </summary>
	public void StartShakeWhenPlaneDestroy()
	{
		shaking = true;
		hasShakeTime = 0;
		startShakePos = myTransform.position;
	}

	/// <summary>
	/// Snaps back behind the plane in view 1 and clears hasSet, so the success freeze can happen
	/// again.
	/// </summary>
	public void Reset()
	{
		InitPos();
        hasSet = false;
	}
}
