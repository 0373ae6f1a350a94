/*
 * Runs the passenger-flight HUD every frame. Update polls the custom buttons' isClick flags,
 * clears each flag it acts on, and passes the action to GameManager or PassengerPlane. It also
 * keeps the takeoff hint, low-oil warning, tutorial hand and auto-landing button in step with the
 * plane's state. SetVision lays out the dials, speed slider and auto-landing icon for camera modes
 * 1 to 4; Show calls it, and so does the vision button each time it cycles the camera.
 * passengerCamera, which Loader fills from GameManager, must be set before Show or Update read
 * switchVision. Update always ends with PlaneControl, which sends gravity or joystick input to the
 * plane.
 */
using UnityEngine;
using System.Collections.Generic;


public class UIPlayPassenger : MonoBehaviour
{
    /// <summary>
    /// 所有控件
    /// </summary>
    public Button changeVisionBt;
    public Button screenShotBt;
    public Button pauseBt;
    public Button autoLanding;
    /// <summary>
    /// SetVision swaps this slider's texture, pixelInset and vision mode. Update calls its Reset
    /// once auto-landing starts.
    /// </summary>
    public SpeedPushBt speedBt;
    public GameObject joy;
    public JoyStickCtrlBt joyControlBt;
    public GravityCtrlButton gravityControlBt;
    public GameObject speed_slot;
    //贴图
    private Texture firstSpeedPush;
    private Texture forthSpeedPush;
    private Texture firstSpeedSlot;
    private Texture forthSpeeedSlot;
    /// <summary>
    /// Only the width and height of these insets are multiplied by UIadjustScreen.screenScale; x
    /// and y are used as given.
    /// </summary>
    public Rect speedSlotFirstPixel;
    public Rect speedSlotForthPixel;
    public Vector3 speedSlotFirstPos;
    public Vector3 speedSlotForthPos;


    /// <summary>
    /// switchVision on this camera runs from 1 to 4 and picks the layout in SetVision and the
    /// auto-landing rules in Update.
    /// </summary>
    public MainCameraSmoothFollow passengerCamera;   //控制视角控制按钮
    public GameObject secondVision;
    public GameObject forthVision;

    //油量提示
    public int add_oil_cost;//加油的价格
    /// <summary>
    /// ChangeHintState shows and hides this object in turn, which makes it blink while oil is low.
    /// </summary>
    public GameObject oilHint;
    /// <summary>
    /// The oil level at or below which the warning blinks and the alarm repeats. Below half of it,
    /// HintAddOil fires once. For example, 40 starts blinking at 40 and prompts below 20.
    /// </summary>
    public float startHintValue;

    /// <summary>
    /// Init writes a task counter or warning here for most modes. In PassengerFlyingLand mode,
    /// Update overwrites it with the distance to the target.
    /// </summary>
    public GUIText distanceLeft; //distance left to airport

    /// <summary>
    /// Background for the distance text. It is shown in visions 1 and 3 and hidden in vision 4.
    /// </summary>
    public GUITexture distanceBackOnFirstVision;

    public Vector3 radarFirstVisionPos;
    public Vector3 radarForthVisionPos;
    public Vector3 altitudeFirstVisionPos;
    public Vector3 altitudeForthVisionPos;
    public Vector3 oilFirstVisionPos;
    public Vector3 oilForthVisionPos;

    //高度
    public Vector3 heightFirstVisionPos;
    public Vector3 heightForthVisionPos;

    //auto landing第一视角下的图标
    private Texture autoLandingFirst;
    private Texture autoLandingForth;

    //起飞提示
    private Texture canFlyUpHint;
    private Texture runwayHint;

    /// <summary>
    /// Shows runwayHint until the plane reaches takeoff speed on the runway, then canFlyUpHint.
    /// </summary>
    public GUITexture canFlyHint;
    public Vector3 autoLandingFirstVisionPos;
    public Vector3 autoLandingForthVisionPos;
    public Rect autoLandingFirstVisionPixelInset;
    public Rect autoLandingForthVisionPixelInset;

    public Transform radarDial;
    public Transform altitudeDial;
    public Transform oilDial;
    public Transform speedDial;
    public GUIText speedValueOnForthVision;

    //第一视角下的距离
    public Vector3 distanceLeftFirstVisionPos;

    //第四视角下的距离
    public Vector3 distanceLeftForthVisoinPos;

    /// <summary>
    /// Records which hint texture is showing, so Resources.Load and UnloadUnusedAssets run only
    /// when the state flips, not on every frame.
    /// </summary>
    private bool canFly;//飞机可以起飞

    //auto landing的颜色可选
    public Color canAutoLandingColor;
    public Color notAutoLandingColor;

    //提示飞机高度
    public GUIText height;

    //两个logo 需求修改  ：不再显示logo  ，显示 问提反馈  替换掉分享照片
    public GUITexture logo;
    public GUIText hintScreenShotPath;

  
    public UIarriveGoalBtCtrl arriveGoal;
    /// <summary>
    /// Read only in Show, to decide whether the arrive-goal button and its bottom bar appear.
    /// </summary>
    public bool canArriveGoalBtShow;

    //开始速度提示
    public GUITexture speedUpTutorial;


    private bool canAutoLandingClick = true;

    /// <summary>
    /// Becomes true the first time the plane is off the runway while no tutorial runs. After that,
    /// the takeoff hand hint stays hidden until Init clears this flag.
    /// </summary>
    private bool hasTutorialFlyUp;


    //油量检测 加运行效率 让声音不重复播放
    private float oilHintTimeDelay = 0;
    /// <summary>
    /// Period of the low-oil alarm in seconds. The warning blinks at half this period, so with 1
    /// the sound plays every second and the hint toggles every 0.5 s.
    /// </summary>
    private float timeDelay = 1;
    public bool hasHintAddOil;
    /// <summary>
    /// Neither timer is reset when oil recovers, so a later low-oil spell resumes from the leftover
    /// time.
    /// </summary>
    private float oilAudioTimeDelay = 0;
    
    /// <summary>
    /// The true argument also collects inactive child buttons, so DisableButton and EnableButton
    /// reach buttons that SetVision has hidden.
    /// </summary>
    private void Awake()
    {
        //add button to list for disable accept input use    
        Button[] btns = GetComponentsInChildren<Button>(true);
        for (int i = 0; i < btns.Length; i++)
        {
            allBts.Add(btns[i]);
        }
    }

    /// <summary>
    /// Filled once in Awake. Null entries are skipped in both loops, so destroyed buttons left in
    /// the list do no harm.
    /// </summary>
    public List<Button> allBts = new List<Button>();
    /// <summary>
    /// Only clears isAccepetInput. Active state and pending isClick flags are left untouched.
    /// </summary>
    public void DisableButton()
    {
        
        for (int i = 0; i < allBts.Count; i++)
        {
            Button bt = allBts[i];
            if (bt != null)
            {
                bt.isAccepetInput = false;
            }
        }
    }


    /// <summary>
    /// Update rewrites autoLanding.isAccepetInput on its own. When auto-landing is unavailable in
    /// vision 4, the next frame turns its input off again.
    /// </summary>
    public void EnableButton() 
    {
        for (int i = 0; i < allBts.Count; i++)
        {
            Button bt = allBts[i];
            if (bt != null)
            {
                bt.isAccepetInput = true;
            }
        }
    }
    //-------------------------------------------------------------------

    // Use this for initialization
    void Start()
    {
        // Init calls Show, which reads passengerCamera.switchVision, so the camera must be
        // assigned by this point.
        Init();
    }

    //init the ui controller
    void Init()
    {
        // Show reactivates the whole hierarchy first. The lines below then hide the pieces this
        // screen does not use.
        Show();
        hasHintAddOil = false;
       hasTutorialFlyUp = false;

    logo.gameObject.SetActiveRecursively(false);
        hintScreenShotPath.gameObject.SetActiveRecursively(false);

        //set the left text
        if (PlayingMethod.method == PlayingMethod.Method.PassengerCollectMedal || PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal || PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson|| PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
        {
            // For example, goalNum 5 gives "TASK:0/5".
            distanceLeft.text ="TASK:0/" +GoalController.goalNum;
        }
        else if (PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
        {
            distanceLeft.text = "WARNING!";
        }


        //开始时的飞机起飞状态
        runwayHint = Resources.Load("pictures/speed_light") as Texture;
        // Dropping the reference to the takeoff texture before UnloadUnusedAssets lets Unity
        // release it. Only the runway hint stays loaded.
        canFlyUpHint = null;
        Resources.UnloadUnusedAssets();
        canFlyHint.guiTexture.texture = runwayHint;
        // Puts the takeoff state back to "on the runway, too slow", to match the texture just set.
        canFly = false;
        canAutoLandingClick = true;
        
    }

    /// <summary>
    /// Must run before the HUD is shown, because Show, SetVision and Update all read
    /// passengerCamera.
    /// </summary>
    public void Loader()
    {
        passengerCamera = GameManager.instance.mainCamera;
        arriveGoal.loader();
    }
    // Update is called once per frame
    void Update()
    {
        //仅仅为了测试方便
        if (PassengerPlane.instance == null) return;
        //设置距离
        if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand)
        {
            // Refreshed every third frame. The distance is truncated, so 1234.7 shows as
            // "D:1234M".
            if (Time.frameCount % 3 == 0)
                distanceLeft.text = "D:" + (int)Radar.instance.DistancePlaneTarget() + "M";
        }

        //设置速度
        if (speedValueOnForthVision.gameObject.active)
        {
            // Refreshed every sixth frame. The speed is scaled by 3.6 and truncated, so 50.4 gives
            // 181.44 and shows "181".
            if (Time.frameCount % 6 == 0)
                speedValueOnForthVision.text = ((int)(PassengerPlane.instance.fly_speed*3.6f)).ToString();
        }


        //检测暂停按钮
        if (pauseBt.isClick || Input.GetKeyDown(KeyCode.Escape))
        {
            // isClick is cleared only when the pause is accepted. A press made during a tutorial
            // or after game over stays pending.
            if (!MonoInstance<TurtorialManager>.instance.isInTurtorial && !GameManager.gameOver)
            {
                pauseBt.isClick = false;
                GameManager.instance.Pause();
            }
        }
        //检测飞机是不是可以开始飞了
        if (!canFly)
        {
            // Takeoff readiness is only checked on the runway. Reaching minUpSpeed there swaps the
            // hint to the takeoff picture.
            if (PassengerPlane.instance.isOnRunway && PassengerPlane.instance.fly_speed >= PassengerPlane.instance.minUpSpeed)
            {
                canFly = true;
                canFlyUpHint = Resources.Load("pictures/first_title_3") as Texture;
                runwayHint = null;
                Resources.UnloadUnusedAssets();
                canFlyHint.guiTexture.texture = canFlyUpHint;
            }
        }
        else
        {
            // Going back to the runway hint also needs the plane on the runway. Once airborne,
            // canFly stays true whatever the speed.
            if (PassengerPlane.instance.fly_speed < PassengerPlane.instance.minUpSpeed && PassengerPlane.instance.isOnRunway)
            {
                canFly = false;
                runwayHint = Resources.Load("pictures/speed_light") as Texture;
                canFlyUpHint = null;
                Resources.UnloadUnusedAssets();
                canFlyHint.guiTexture.texture = runwayHint;
            }
        }

        //检测视角按钮 
        if (changeVisionBt.isClick && !GameManager.gameOver)
        {
            changeVisionBt.isClick = false;
            // Cycles 1→2→3→4→1, then applies the new layout right away.
            passengerCamera.switchVision++;
            if (passengerCamera.switchVision > 4)
            {
                passengerCamera.switchVision = 1;
            }
            SetVision(passengerCamera.switchVision);
        }

        //检测油量
        if (PassengerPlane.instance.oil <= startHintValue && !GameManager.instance.isPause && !GameManager.gameOver)
        {
           
            oilAudioTimeDelay += Time.deltaTime;
            oilHintTimeDelay += Time.deltaTime;
            if (oilAudioTimeDelay >= timeDelay)
            {
                oilAudioTimeDelay = 0;
                playLackOilAudio();
            }
            // With timeDelay 1, the hint toggles every half second, while the alarm above plays
            // once a second.
            if (oilHintTimeDelay > 0.5f * timeDelay)
            {
                oilHintTimeDelay = 0;
                ChangeHintState();
            }
        }
        else
        {
            if (oilHint.gameObject.active)
                oilHint.gameObject.active = false;
        }
    


        //提示加油速度的ui事件
        if (GameManager.gameOver || GameManager.instance.isPause || MonoInstance<TurtorialManager>.instance.isInTurtorial)
        {
            // During pause, game over or a tutorial, the speed-up tutorial picture is forced off.
            if (speedUpTutorial.gameObject.active)
                speedUpTutorial.gameObject.active = false;
        }
        else
        {
            // Hidden once the plane moves or the view is 3 or 4. Shown again only while the plane
            // is still in views 1 or 2.
            if (speedUpTutorial.gameObject.active
                && (PassengerPlane.instance.fly_speed != 0 || GameManager.instance.mainCamera.switchVision > 2))
            {
                speedUpTutorial.gameObject.active = false;
            }
            else if (!speedUpTutorial.gameObject.active
                && PassengerPlane.instance.fly_speed < 0.001f && GameManager.instance.mainCamera.switchVision <= 2)
            {
                speedUpTutorial.gameObject.active = true;
            }
        }

        //起飞教学
        TurtorialManager tutorial = MonoInstance<TurtorialManager>.instance;
        if (tutorial != null && !tutorial.isInTurtorial)
        {
            if (!hasTutorialFlyUp)
            {
                if (PassengerPlane.instance.isOnRunway)
                {
                    // The hand appears only with joystick control, outside vision 3 (which hides
                    // the controls), and while the plane is fast enough to lift off on the runway.
                    // In every other case it is stopped.
                    if (PassengerPlane.instance.fly_speed >= PassengerPlane.instance.minUpSpeed && !GameData.isGravityContrl
                        && !GameManager.gameOver && !GameManager.instance.isPause && GameManager.instance.mainCamera.switchVision != 3)
                    {
                        if (!tutorial.ojHand.active)
                        {
                            tutorial.ojHand.active = true;
                            // Fixed inset for the hand sprite. The "handMoveDown" animation is
                            // started only when the hand was hidden, so it does not restart every
                            // frame.
                            tutorial.ojHand.guiTexture.pixelInset = new Rect(-12f, -60f, 38f, 60f);
                            tutorial.playAnimation(tutorial.ojHand.animation, "handMoveDown");
                        }
                    }
                    else
                    {
                        stopTutorailFlyUp();
                    }
                }
                else
                {
                    // Leaving the runway marks the takeoff lesson as done for good.
                    hasTutorialFlyUp = true;
                    stopTutorailFlyUp();
                }
            }
            else
            {
                stopTutorailFlyUp();
            }
        }

        //刷新自动降落按钮状态
        if (!PassengerPlane.instance.canAutoLanding)
        {
            // Auto-landing unavailable: hidden outside vision 4, shown grey and inactive in vision
            // 4. Checking isAccepetInput makes the grey-out run only once.
            if (passengerCamera.switchVision != 4 && autoLanding.gameObject.active)
            {
                autoLanding.gameObject.active = false;
            }
            else if (passengerCamera.switchVision == 4 && autoLanding.isAccepetInput)
            {
                autoLanding.gameObject.active = true;
                autoLanding.guiTexture.color = notAutoLandingColor;
                autoLanding.isAccepetInput = false;
            }
        }
        else if (passengerCamera.switchVision != 4)
        {
            // Available outside vision 4: shown with the active colour when hidden, unless paused
            // or over, in which case it is hidden.
            if (!autoLanding.gameObject.active && !GameManager.instance.isPause && !GameManager.gameOver)
            {
                autoLanding.gameObject.active = true;
                autoLanding.guiTexture.color = canAutoLandingColor;
                autoLanding.isAccepetInput = true;
            }
            else if (GameManager.instance.isPause || GameManager.gameOver)
            {
                if (autoLanding.gameObject.active)
                    autoLanding.gameObject.active = false;
            }
        }
        else
        {
            // In vision 4 the button stays visible, so isAccepetInput serves as the marker for
            // whether it has already been enabled.
            if (!autoLanding.isAccepetInput && !GameManager.instance.isPause && !GameManager.gameOver)
            {
                autoLanding.gameObject.active = true;
                autoLanding.guiTexture.color = canAutoLandingColor;
                autoLanding.isAccepetInput = true;
            }
            else if (GameManager.instance.isPause || GameManager.gameOver)
            {
                if (autoLanding.gameObject.active)
                    autoLanding.gameObject.active = false;
            }
        }

        //检测自动降落按钮
        if (autoLanding.isClick)
        {
            autoLanding.isClick = false;
            // If auto-landing is owned, it starts once: the button is hidden, canAutoLanding is
            // cleared and the speed slider is reset.
            if (GameData.readHasBuyAutoLanding())
            {
                autoLanding.gameObject.active = false;
                PassengerPlane.instance.SetAutoLanding();
                PassengerPlane.instance.canAutoLanding = false;
                speedBt.Reset();
            }
            else
            {
                // Freezes the game clock while the purchase prompt is shown.
                Time.timeScale = 0;
                GameManager.instance.HintBuyAutoLanding();
            }
        }

        //检测截图按钮
        if (screenShotBt.isClick && !GameManager.gameOver)
        {
            // Screenshots are ignored after game over, and the flag stays set in that case.
            screenShotBt.isClick = false;
            GameManager.instance.ScreenShot();
        }

        //检测油料
        if (!hasHintAddOil)
        {
            // One-shot prompt. For example, with startHintValue 40 it fires once oil drops below
            // 20, then waits until Init clears hasHintAddOil.
            if (PassengerPlane.instance.oil < startHintValue * 0.5f)
            {
                GameManager.instance.HintAddOil();
                hasHintAddOil = true;
            }
        }
        //飞机操作
        PlaneControl();
    }

    /// <summary>
    /// Plays nothing when no AudioController instance exists.
    /// </summary>
    private void playLackOilAudio()
    {
        if (MonoInstance<AudioController>.instance != null)
        {
            MonoInstance<AudioController>.instance.play(AudioType.LackOfOil);
        }

    }


    /// <summary>
    /// Flips the warning's visibility. Update calls it every half period to make it blink.
    /// </summary>
    public void ChangeHintState()
    {
        if (oilHint.gameObject.active)
        {
            oilHint.gameObject.active = false;
        }
        else
        {
            oilHint.gameObject.active = true;
        }
    }

    /// <summary>
    /// Does nothing unless the hand is showing, so Update can call it every frame at little cost.
    /// </summary>
    private void stopTutorailFlyUp()
    {
        if (MonoInstance<TurtorialManager>.instance != null && MonoInstance<TurtorialManager>.instance.ojHand.active)
        {
            MonoInstance<TurtorialManager>.instance.stopAnimation(MonoInstance<TurtorialManager>.instance.ojHand.animation, "handMoveDown");
            MonoInstance<TurtorialManager>.instance.ojHand.active = false;
        }
    }

    /// <summary>
    /// Activates the whole HUD, places the arrive-goal button for the current view, and then lets
    /// SetVision hide what that view does not use.
    /// </summary>
    public void Show()
    {
        base.gameObject.SetActiveRecursively(true);
        //display the arriveGoal button

        if (canArriveGoalBtShow)
        {
            if (GameManager.instance.mainCamera.switchVision == 4)
            {
                // The bottom bar of the arrive-goal button is shown only in vision 4.
                arriveGoal.showBottom();
            }
            else
            {
                arriveGoal.hideBottom();
            }
            arriveGoal.showArriveGoalBt();
            arriveGoal.setBtPos(GameManager.instance.mainCamera.switchVision);
        }
        else
        {
            arriveGoal.hideBottom();
            arriveGoal.hideArriveGoalBt();
        }


        // Must come last so the per-view layout overrides the blanket activation above.
        SetVision(passengerCamera.switchVision);

    }

    /// <summary>
    /// Deactivates the HUD and all its children, including the buttons collected in allBts.
    /// </summary>
    public void Hide()
    {
        base.gameObject.SetActiveRecursively(false);
    }


    /// <summary>
    /// On each axis, the first true flag wins: left before right before centre, and up before down
    /// before centre. With no flag set, the plane keeps its last command on that axis.
    /// </summary>
    public void PlaneControl()//飞行的控制器  可以选择重力控制还是摇杆控制
    {
        if (GameData.isGravityContrl)
        {
            if (gravityControlBt.isLeft)
            {
                PassengerPlane.instance.setLeft();
            }
            else if (gravityControlBt.isRight)
            {
                PassengerPlane.instance.setRight();
            }
            else if (gravityControlBt.isMiddleOfLeftRight)
            {
                PassengerPlane.instance.CancleLeftRight();
            }
            if (gravityControlBt.isUp)
            {
                PassengerPlane.instance.setUp();
            }
            else if (gravityControlBt.isDown)
            {
                PassengerPlane.instance.setDown();
            }
            else if (gravityControlBt.isMiddleOfUpDown)
            {
                PassengerPlane.instance.CancleUpDown();
            }
        }
        else
        {
            //结算飞机的飞行情况
            if (joyControlBt.isLeft)
            {
                PassengerPlane.instance.setLeft();
            }
            else if (joyControlBt.isRight)
            {
                PassengerPlane.instance.setRight();
            }
            else if (joyControlBt.isMiddleOfLeftRight)
            {
                PassengerPlane.instance.CancleLeftRight();
            }
            if (joyControlBt.isUp)
            {
                PassengerPlane.instance.setUp();
            }
            else if (joyControlBt.isDown)
            {
                PassengerPlane.instance.setDown();
            }
            else if (joyControlBt.isMiddleOfUpDown)
            {
                PassengerPlane.instance.CancleUpDown();
            }


        }


    }
    //--------------------------------------------
    public void SetVision(int visionID)
    {
        //设置控制视角
        if (GameData.isGravityContrl)
        {
            // Picks the control widget from the saved control mode before applying the
            // view-specific layout.
            gravityControlBt.gameObject.SetActiveRecursively(true);
            joy.gameObject.SetActiveRecursively(false);
        }
        else
        {
            gravityControlBt.gameObject.SetActiveRecursively(false);
            joy.gameObject.SetActiveRecursively(true);
        }



        // Vision 1 layout: dials at their first-view positions, the speed dial shown, and
        // first-view textures for the auto-landing button and speed slider.
        if (visionID == 1)
        {
            if (GameData.isGravityContrl)
            {
                gravityControlBt.enabled = true;
            }
            else
            {
                joy.gameObject.SetActiveRecursively(true);
                joyControlBt.gameObject.SetActiveRecursively(true);
            }
            //显示视角一
            secondVision.gameObject.SetActiveRecursively(false);
            forthVision.gameObject.SetActiveRecursively(false);

            //设置指针的位置 
            radarDial.position = radarFirstVisionPos;
            oilDial.position = oilFirstVisionPos;
            altitudeDial.position = altitudeFirstVisionPos;
            speedDial.gameObject.SetActiveRecursively(true);

            //附加着陆ui的位置
            autoLanding.transform.position = autoLandingFirstVisionPos;
            // Loads only the first-view icon and drops the fourth-view one.
            autoLandingFirst = Resources.Load("pictures/langding") as Texture;
            autoLandingForth = null;
            autoLanding.guiTexture.texture = autoLandingFirst;
            // Only the size is scaled. For example, width 100 with screenScale.x 1.5 gives 150.
            autoLanding.guiTexture.pixelInset
                = new Rect(autoLandingFirstVisionPixelInset.x, autoLandingFirstVisionPixelInset.y,
                    autoLandingFirstVisionPixelInset.width*UIadjustScreen.screenScale.x,
                    autoLandingFirstVisionPixelInset.height*UIadjustScreen.screenScale.y);

            distanceBackOnFirstVision.gameObject.active = true;
            distanceLeft.transform.position = distanceLeftFirstVisionPos;

            height.transform.localPosition = heightFirstVisionPos;

            passengerCamera.SetFirstVision();
            arriveGoal.setBtPos(visionID);
            //贴图信息修改
            firstSpeedPush = Resources.Load("pictures/first_push2") as Texture;
            firstSpeedSlot = Resources.Load("pictures/first_down_02") as Texture;
            forthSpeedPush = null;
            forthSpeeedSlot = null;
            // Runs after the fourth-view textures are nulled, so they can be released.
            Resources.UnloadUnusedAssets();
            speedBt.guiTexture.texture = firstSpeedPush;
            speed_slot.guiTexture.texture = firstSpeedSlot;
            speedBt.guiTexture.pixelInset
                = new Rect(speedBt.firstVisionPixel.x, speedBt.firstVisionPixel.y,
                    speedBt.firstVisionPixel.width*UIadjustScreen.screenScale.x,
                    speedBt.firstVisionPixel.height*UIadjustScreen.screenScale.y);

            // Tells the slider which view it is in, after its inset is set.
            speedBt.setVision(1);
            speed_slot.transform.position = speedSlotFirstPos;
            speed_slot.guiTexture.pixelInset
                = new Rect(speedSlotFirstPixel.x,
                    speedSlotFirstPixel.y,
                    speedSlotFirstPixel.width*UIadjustScreen.screenScale.x,
                    speedSlotFirstPixel.height*UIadjustScreen.screenScale.y); 




        }
        else if (visionID == 2)
        {

            // Vision 2 only toggles overlays and hides the speed and altitude dials. Positions and
            // textures stay as the previous view left them.
            if (GameData.isGravityContrl)
            {
                gravityControlBt.enabled = true;
            }
            else
            {
                joy.gameObject.SetActiveRecursively(true);
                joyControlBt.gameObject.SetActiveRecursively(true);
            }
            secondVision.gameObject.SetActiveRecursively(true);
            forthVision.gameObject.SetActiveRecursively(false);
            
            speedDial.gameObject.SetActiveRecursively(false);
            altitudeDial.gameObject.SetActiveRecursively(false);
            arriveGoal.setBtPos(visionID);


        }
        else if (visionID == 3)
        {
            // Vision 3 hides the overlays, the speed controls and the joystick, and disables the
            // gravity component, so the plane cannot be steered from the HUD. Dials go to their
            // first-view positions.
            secondVision.gameObject.SetActiveRecursively(false);
            forthVision.gameObject.SetActiveRecursively(false);
            speedBt.gameObject.active = false;
            speed_slot.gameObject.active = false;
            gravityControlBt.enabled = false;
            joy.gameObject.SetActiveRecursively(false);
            joyControlBt.gameObject.SetActiveRecursively(false);
            //设置指针的位置 
            radarDial.position = radarFirstVisionPos;
            oilDial.position = oilFirstVisionPos;
            altitudeDial.position = altitudeFirstVisionPos;
            speedDial.gameObject.SetActiveRecursively(true);
            distanceBackOnFirstVision.gameObject.active = true;

            distanceLeft.transform.position = distanceLeftFirstVisionPos;

            height.transform.localPosition = heightFirstVisionPos;
            arriveGoal.setBtPos(visionID);
        }
        else if (visionID == 4)
        {

            // Vision 4 layout: the fourth-view overlay, slider and altitude dial are shown, the
            // speed dial is hidden, and the fourth-view positions and textures are applied.
            if (GameData.isGravityContrl)
            {
                gravityControlBt.enabled = true;
            }
            else
            {
                joy.gameObject.SetActiveRecursively(true);
                joyControlBt.gameObject.SetActiveRecursively(true);
            }

            secondVision.gameObject.SetActiveRecursively(false);
            forthVision.gameObject.SetActiveRecursively(true);
            speedBt.gameObject.active = true;
            speed_slot.gameObject.active = true;
            speedDial.gameObject.SetActiveRecursively(false);
            altitudeDial.gameObject.SetActiveRecursively(true);

            height.transform.localPosition = heightForthVisionPos;
            //设置指针的位置
            radarDial.position = radarForthVisionPos;
            altitudeDial.position = altitudeForthVisionPos;
            oilDial.position = oilForthVisionPos;
            distanceBackOnFirstVision.gameObject.active = false;

            distanceLeft.transform.position = distanceLeftForthVisoinPos;
            //附加着陆ui的位置
            autoLanding.transform.position = autoLandingForthVisionPos;
            // Loads only the fourth-view icon and drops the first-view one.
            autoLandingForth = Resources.Load("pictures/first_down_9") as Texture;
            autoLandingFirst = null;
            autoLanding.guiTexture.texture = autoLandingForth;
            autoLanding.guiTexture.pixelInset
                = new Rect(autoLandingForthVisionPixelInset.x, autoLandingForthVisionPixelInset.y,
                    autoLandingForthVisionPixelInset.width*UIadjustScreen.screenScale.x,
                    autoLandingForthVisionPixelInset.height*UIadjustScreen.screenScale.y);
            arriveGoal.setBtPos(visionID);

            //贴图信息修改
            forthSpeedPush = Resources.Load("pictures/first_push") as Texture;
            forthSpeeedSlot = Resources.Load("pictures/first_down_0") as Texture;
            firstSpeedPush = null;
            firstSpeedSlot = null;
            // Runs after the first-view textures are nulled, so they can be released.
            Resources.UnloadUnusedAssets();

            speedBt.guiTexture.texture = forthSpeedPush;
            speed_slot.guiTexture.texture = forthSpeeedSlot;
            speedBt.guiTexture.pixelInset
                = new Rect(speedBt.forthVisionPixle.x, speedBt.forthVisionPixle.y,
                    speedBt.forthVisionPixle.width*UIadjustScreen.screenScale.x,
                    speedBt.forthVisionPixle.height*UIadjustScreen.screenScale.y);

            // Tells the slider which view it is in, after its inset is set.
            speedBt.setVision(4);
            speed_slot.transform.position = speedSlotForthPos;
            speed_slot.guiTexture.pixelInset
                = new Rect(speedSlotForthPixel.x,
                    speedSlotForthPixel.y,
                    speedSlotForthPixel.width * UIadjustScreen.screenScale.x,
                    speedSlotForthPixel.height * UIadjustScreen.screenScale.y); 


        }

        //刷新自动降落界面和值
        if (PassengerPlane.instance.canAutoLanding == false)//自动降落不可用
        {
            // Applies the auto-landing state for the new view at once, rather than waiting for
            // Update. Outside vision 4, the available case only activates the button.
            if (visionID != 4)
            {
                autoLanding.gameObject.active = false;
            }

            else
            {
                autoLanding.gameObject.active = true;
                autoLanding.guiTexture.color = notAutoLandingColor;
                autoLanding.isAccepetInput = false;
            }
        }
        else
        {
            if (visionID != 4)
            {
                autoLanding.gameObject.active = true;

            }

            else
            {
                autoLanding.gameObject.active = true;
                autoLanding.guiTexture.color = canAutoLandingColor;
                autoLanding.isAccepetInput = true;
            }
        }


    }//SetVision

    /// <summary>
    /// Init re-runs Show, and with it SetVision, and clears the one-shot flags. The joystick and
    /// arrive-goal button are then reset.
    /// </summary>
    public void Reset()
    {
        Init();
        PassengerJoystick.instance.Reset();
        arriveGoal.reset();
    }
}
