/*
 * Runs a heading-relative radar for the passenger plane. Loader picks a target from the task mode
 * and the static airport cursor, then Init resets the display. Each Update then chooses between
 * two displays: a blip drawn inside the dial when the target is within visionDistance, and a
 * blinking pointer aimed at it when the target is farther out. The dial background turns against
 * the plane's yaw, and both the pointer angle and the blip frame are measured from that
 * background. Landing at the current airport advances the cursor and retargets, and landing at the
 * last one ends the task.
 */
using UnityEngine;

public class Radar : MonoBehaviour {
    public Transform target; //目标点
    public Transform radarPointer; //指针

    public Transform radarPlane; //平面
    public Transform radarTarget; //标志
    public Transform radarCenter;
    public Transform aircraft_carrier;
    public Transform virtualTarget;

    private Vector2 planeDirect; //飞机方向
    private Vector2 planeTotargetDirect; //飞机到目标方向
    private Vector2 planePosition; //飞机位置
    private Vector2 targetPosition; //目标位置
    private Vector3 planeTotargetDirect3d;

    private float angleBetweenPlaneAndTarget; //飞机到目标角度

    public BattlePlane battleplane; //飞机

    private float radarPlaneAnglez; //雷达模块背景角度
    private float radarPointerAnglez; //雷达模块指针角度

    /// <summary>
    /// Slope dz/dx of the plane-to-target line on the ground plane; UpdatePointerAngle uses only
    /// its sign and the side test k*x - y.
    /// </summary>
    private float k; //飞机目标线性方程参数

    /// <summary>
    /// Ground-plane distance that separates blip mode from pointer mode; it also decides
    /// auto-landing and scales blip offsets.
    /// </summary>
    public float visionDistance; //视野范围
    public float dialMax; //雷达仪器半径

    /// <summary>
    /// After Init both flags are false, so the first Update with a plane picks a mode; after that,
    /// the Enable methods keep exactly one of them set.
    /// </summary>
    private bool hasEnableTarget; //目标是否可用
    private bool hasEnablePointer; //指针是否可用

    /// <summary>
    /// Index into SceneLoader.airportsId of the airport to land at next; Loader and Init set it to
    /// 1, and Update raises it after each landing.
    /// </summary>
    public static int cursor = 1;
    public RingController ringControl;
    public SceneLoader sceneLoader;

    public GameObject targetArrow;
    public Vector3 arrowOriginPos;

    private float timeDelay;
    public float timeInterval; //指针闪烁时间
    public static Radar instance;

    /// <summary>
    /// Lets Init compute the pointer angle only once until Reset clears it.
    /// </summary>
    private bool updateMark;

    float posx;
    float posy;
    float posz;

    Vector2 TargetPositionToPlane;
    /// <summary>
    /// Last computed distance; DistancePlaneTarget returns it unchanged when target is null.
    /// </summary>
    float distancePlaneTarget;

    void Awake()
    {
        instance = this;
    }
    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Must run before Update can track anything: it picks the target, then calls Init, which also
    /// resets cursor. Non-passenger tasks use the first ring; passenger modes not listed below keep
    /// whatever target was already set.
    /// </summary>
    public void Loader()
    {
        cursor = 1;
        if (!TaskData.isPassengerTask)
        {
            target = ringControl.rings[0].transform;
        }
        else
        {
            // Airport ids are 1-based indexes into SceneLoader.target: with airportsId {3, 7} and
            // cursor 1, the target is entry 6.
            if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand)
                target = SceneLoader.target[SceneLoader.airportsId[cursor] - 1].transform;
            else if (PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
                target = SceneLoader.target[SceneLoader.airportsId[0] - 1].transform;
            else if ((PlayingMethod.method == PlayingMethod.Method.PassengerCollectMedal) || (PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson))
                target = GoalController.goals[GoalController.minDistanceGoalIDToPlane()].transform;
            else if ((PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal) || (PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods))
                target = GoalController.goals[0].transform;
            // Only landing runs get the arrow marker; it is loaded from Resources, placed on the
            // target with zero rotation, and its spot is kept in arrowOriginPos.
            if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand)
            {
                targetArrow = Instantiate(Resources.Load("gameResource/arrow")) as GameObject;
                targetArrow.transform.position = target.position;
                targetArrow.transform.eulerAngles = Vector3.zero;
                arrowOriginPos = target.position;
            }
        }
        Init();
    }

    void Update()
    {
        // After a crash in landing mode, the arrow is hidden and the whole radar update is skipped
        // on every frame.
        if (GameManager.gameOver && (PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand))//奔溃
        {
            if (targetArrow != null && targetArrow.gameObject.active)
                targetArrow.gameObject.SetActiveRecursively(false);
            return;
        }

        if (PassengerPlane.instance != null)
        {
            // A switch happens only into a mode that is not already active; at exactly
            // visionDistance the blip branch wins. Each DistancePlaneTarget call recomputes the
            // distance.
            if (DistancePlaneTarget() <= visionDistance && !hasEnableTarget)
            {
                EnableRadarTarget();
            }
            else if (DistancePlaneTarget() >= visionDistance && !hasEnablePointer)
            {
                EnableRadarPointer();
            }
        }

        if (PassengerPlane.instance != null)
        {
            //动态改变雷达目标位置
            if ((PlayingMethod.method == PlayingMethod.Method.PassengerCollectMedal) || (PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson))
            {
                // In collect and rescue modes the target is re-picked as the goal nearest the
                // plane, but only on frames whose count divides by 11.
                if (Time.frameCount % 11 == 0)
                    target = GoalController.goals[GoalController.minDistanceGoalIDToPlane()].transform;
            }

            // Blinking runs only in pointer mode while play continues; timeDelay adds up frame
            // time and the pointer toggles every timeInterval seconds, so a value of 0.5 flips it
            // twice a second.
            if (hasEnablePointer && !GameManager.gameOver && !(GameManager.instance.isPause))
            {
                timeDelay += Time.deltaTime;
                if (timeDelay >= timeInterval)
                {
                    timeDelay = 0;
                    ChangePointerState();//指针闪烁
                }
            }

            // On pause or game over, a visible pointer is hidden and the rest of this frame,
            // including the landing checks, is skipped; once it is hidden, later frames carry on.
            if ((GameManager.gameOver || GameManager.instance.isPause) && radarPointer.gameObject.active)
            {
                radarPointer.gameObject.active = false;
                return;
            }

            // The background turns by the opposite of the plane's yaw change: a turn with
            // deltaAngley 2 lowers radarPlaneAnglez by 2.
            if (PassengerPlane.instance.isTurn)
            {
                //雷达界面旋转
                radarPlaneAnglez -= PassengerPlane.instance.deltaAngley;
                radarPlane.eulerAngles = new Vector3(0, 0, radarPlaneAnglez);
            }

            //更换目标
            int airportNum = SceneLoader.airportsId.Length;
            // A landing counts when the plane is on a runway and almost stopped, the cursor still
            // points inside airportsId, and getAirport is set for that airport's 1-based id.
            if (PassengerPlane.instance.isOnRunway && PassengerPlane.instance.fly_speed < 0.01f && cursor < airportNum
                && PassengerPlane.instance.getAirport[SceneLoader.airportsId[cursor] - 1])
            {
                cursor++;
                GameData.todayPassengerLandNum++;
                GameData.setTodayPassengerLandNum(GameData.todayPassengerLandNum);
                // With three airports, cursor 1 becomes 2 and the plane is retargeted; a landing
                // at cursor 2 makes it 3, which ends the task as a success.
                if (cursor < airportNum)
                {
                    if (MonoInstance<AudioController>.instance != null)
                    {
                        MonoInstance<AudioController>.instance.stopAll();
                        MonoInstance<AudioController>.instance.play(AudioType.SuccessLand);
                    }
                    target = SceneLoader.target[SceneLoader.airportsId[cursor] - 1].transform;
                    // The arrow exists only in landing mode, so it is moved only there.
                    if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand)
                    {
                        targetArrow.transform.position = target.position;
                        targetArrow.transform.eulerAngles = Vector3.zero;
                        arrowOriginPos = target.position;
                    }
                }
                else
                {
                    GameManager.gameOver = true;
                    PassengerPlane.instance.isSuccess = true;
                    GameManager.instance.Complete(1); //完成
                }
                // Progress is saved after every counted landing, whether or not the task ended.
                GameData.saveData();//save
            }

            // Auto-landing is allowed only while an airport remains and the plane is within
            // visionDistance, checked every sixth frame; after the last airport it is always off.
            if (cursor < airportNum)
            {
                if (Time.frameCount % 6 == 0)
                {
                    if (DistancePlaneTarget() <= visionDistance)
                        PassengerPlane.instance.canAutoLanding = true;
                    else
                        PassengerPlane.instance.canAutoLanding = false;
                }
            }
            else
                PassengerPlane.instance.canAutoLanding = false;
        }

        // Runs after any retargeting above, so the display follows this frame's target.
        if (hasEnablePointer)
            UpdatePointerAngle();
        if (hasEnableTarget)
            UpdateTargetPosition();
    }

    //更换指针状态
    void ChangePointerState()
    {
        if (GameManager.gameOver)
            return;

        if (radarPointer.gameObject.active == true)
            radarPointer.gameObject.active = false;
        else
            radarPointer.gameObject.active = true;
    }

    //初始化
    void Init()
    {
        hasEnableTarget = false;
        hasEnablePointer = false;
        cursor = 1;
        radarPointer.renderer.enabled = true;
        radarTarget.renderer.enabled = false;

        // Both bounds are ints, so Unity picks the integer overload, whose upper bound is
        // exclusive: the starting angle is -89 through -2 degrees.
        radarPlaneAnglez = Random.Range(-89, -1);
        radarPlane.eulerAngles = new Vector3(0, 0, radarPlaneAnglez);

        // The blip's parent frame is aligned with the background, so blip offsets turn with the
        // dial.
        radarCenter.localEulerAngles = radarPlane.eulerAngles;
        if (!updateMark)
        {
            UpdatePointerAngle();
            updateMark = true;
        }

        // Parenting virtualTarget to the plane makes its localPosition the target's position in
        // the plane's own frame, which UpdateTargetPosition reads.
        if (PassengerPlane.instance != null)
            virtualTarget.transform.parent = PassengerPlane.instance.transform;
    }

    //更新指针角度
    void UpdatePointerAngle()
    {
        if (target == null)
            return;
        if (PassengerPlane.instance == null)
            return;
        planeDirect = new Vector2(PassengerPlane.instance.transform.forward.x, PassengerPlane.instance.transform.forward.z);
        planeTotargetDirect3d = target.position - PassengerPlane.instance.transform.position;
        planeTotargetDirect = new Vector2(planeTotargetDirect3d.x, planeTotargetDirect3d.z);

        //求飞机方向与目标方位之间夹角
        angleBetweenPlaneAndTarget = Mathf.Abs(Vector2.Angle(planeDirect, planeTotargetDirect));

        //求飞机与目标直线斜率
        if (planeTotargetDirect.x != 0)
        {
            // k is positive when the x and z offsets share a sign, negative when they differ, and
            // zero when the target lies straight along the x axis.
            k = planeTotargetDirect.y / planeTotargetDirect.x;
            if (k > 0)//（左上，右下）
            {
                //从左下到右上指针方向
                if (k * planeDirect.x - planeDirect.y < 0)//（右）
                {
                    if (planeTotargetDirect.y > 0)
                        radarPointerAnglez = radarPlaneAnglez - angleBetweenPlaneAndTarget;
                    else
                        radarPointerAnglez = radarPlaneAnglez + angleBetweenPlaneAndTarget;
                }
                else//（左）
                {
                    if (planeTotargetDirect.y > 0)
                        radarPointerAnglez = radarPlaneAnglez + angleBetweenPlaneAndTarget;
                    else
                        radarPointerAnglez = radarPlaneAnglez - angleBetweenPlaneAndTarget;
                }
            }
            else if (k < 0)//（左下，右上）
            {
                if (k * planeDirect.x - planeDirect.y < 0)//（右）
                {
                    if (planeTotargetDirect.y > 0)
                        radarPointerAnglez = radarPlaneAnglez + angleBetweenPlaneAndTarget;
                    else
                        radarPointerAnglez = radarPlaneAnglez - angleBetweenPlaneAndTarget;
                }
                else//（左）
                {
                    if (planeTotargetDirect.y > 0)
                        radarPointerAnglez = radarPlaneAnglez - angleBetweenPlaneAndTarget;
                    else
                        radarPointerAnglez = radarPlaneAnglez + angleBetweenPlaneAndTarget;
                }
            }
            else//竖线状态
            {
                if (planeDirect.y > 0)
                {
                    if (planeTotargetDirect.x > 0)
                        radarPointerAnglez = radarPlaneAnglez - angleBetweenPlaneAndTarget;
                    else
                        radarPointerAnglez = radarPlaneAnglez + angleBetweenPlaneAndTarget;
                }
                else
                {
                    if (planeTotargetDirect.x > 0)
                        radarPointerAnglez = radarPlaneAnglez + angleBetweenPlaneAndTarget;
                    else
                        radarPointerAnglez = radarPlaneAnglez - angleBetweenPlaneAndTarget;
                }
            }
        }
        else //横线状态
        {
            if (planeDirect.x > planeTotargetDirect.x)
            {
                if (planeTotargetDirect.y > 0)
                    radarPointerAnglez = radarPlaneAnglez - angleBetweenPlaneAndTarget;
                else
                    radarPointerAnglez = radarPlaneAnglez + angleBetweenPlaneAndTarget;
            }
            else
            {
                if (planeTotargetDirect.y > 0)
                    radarPointerAnglez = radarPlaneAnglez + angleBetweenPlaneAndTarget;
                else
                    radarPointerAnglez = radarPlaneAnglez - angleBetweenPlaneAndTarget;
            }
        }
        // Set in world space, so the pointer keeps its absolute angle whatever its parent's
        // rotation.
        radarPointer.eulerAngles = new Vector3(0, 0, radarPointerAnglez);

    }

    //更新目标位置
    void UpdateTargetPosition()
    {
        virtualTarget.position = target.position;

        TargetPositionToPlane = new Vector2(virtualTarget.localPosition.x, virtualTarget.localPosition.z);

        radarCenter.eulerAngles = radarPlane.eulerAngles;
        posx = TargetPositionToPlane.x * dialMax / (visionDistance + 1);
        posy = TargetPositionToPlane.y * dialMax / (visionDistance + 1);
        posz = radarTarget.localPosition.z;
        radarTarget.localPosition = new Vector3(posx, posy, posz);
    }
    //获取飞机到目标位置的距离
    public float DistancePlaneTarget()
    {
        if (target != null)
        {
            planePosition = new Vector2(PassengerPlane.instance.transform.position.x, PassengerPlane.instance.transform.position.z);
            targetPosition = new Vector2(target.position.x, target.position.z);
            distancePlaneTarget = Vector2.Distance(planePosition, targetPosition);
        }
        return distancePlaneTarget;
    }
    //显示目标(false)
    void EnableRadarTarget()
    {
        radarPointer.renderer.enabled = false;
        radarTarget.renderer.enabled = true;
        hasEnableTarget = true;
        hasEnablePointer = false;
    }
    //显示指针(true)
    void EnableRadarPointer()
    {
        radarPointer.renderer.enabled = true;
        radarTarget.renderer.enabled = false;
        hasEnableTarget = false;
        hasEnablePointer = true;
    }
    /// <summary>
    /// Restarts the radar with the current target: clears updateMark so Init recomputes the pointer
    /// once, shows the arrow again in landing mode, and resets cursor through Init.
    /// </summary>
    public void Reset()
    {
        updateMark = false;
        if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand && targetArrow != null)
            targetArrow.gameObject.SetActiveRecursively(true);
        Init();
    }
}
