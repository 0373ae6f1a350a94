/*
 * Runs the task selection screen: six cards alternating passenger (even slots) and battle (odd
 * slots), where slot i shows task i/2 of its kind from TaskData. init fills the cards and then
 * selects taskIndex. Each frame, Update turns a horizontal swipe into a one-card step, then moves
 * the list toward that card and selects it on arrival. Pressing start spends energy, counts the
 * flight, wears the plane, saves, and begins the camera fly-in. Escape goes back to the plane show
 * scene. Until two tutorials are passed, only one card is visible and swiping is off.
 */
using UnityEngine;
using System.Collections.Generic;

public class UITask : MonoBehaviour
{
    public static UITask instance;


    /// <summary>
    /// Three passenger cards and three battle cards. Slot parity picks the kind and slot/2 picks
    /// the task.
    /// </summary>
    public const int TASK_NUM = 6;
    public GestureRecognition gesture;
    public Button startgame;




    /// <summary>
    /// Indexed by taskID - 1, as are playingMethodFlagSize and playingMethodFlagPos, so taskIDs
    /// start at 1.
    /// </summary>
    public Texture2D[] playingMethodIcon = new Texture2D[10];

    public Texture2D passengerPlane;
    public Texture2D battlePlane;

    public GUITexture[] battleOrPassengerIcon = new GUITexture[TASK_NUM];
    public GUITexture[] playingMethodFlag = new GUITexture[TASK_NUM];
    public GUIText[] taskTitle = new GUIText[TASK_NUM];
    public GUIText[] taskDescription = new GUIText[TASK_NUM];
    public GUIText[] taskRewardCash = new GUIText[TASK_NUM];
    public GUIText[] taskRewardExp = new GUIText[TASK_NUM]; 
    public GUIText[] taskRequire = new GUIText[TASK_NUM];
    public GUIText[] taskRequireTitle = new GUIText[TASK_NUM];
    /// <summary>
    /// One entry per passenger card, indexed by slot / 2.
    /// </summary>
    public GUITexture[] taskRequireIcon = new GUITexture[3];

    public Vector2[] playingMethodFlagSize = new Vector2[10];
    public Vector3[] playingMethodFlagPos = new Vector3[10];

    /// <summary>
    /// Target x of taskList: -taskIndex * taskListInterval.
    /// </summary>
    private float wantedPos;
    public float taskListInterval;
    public float startSlideMinValue ;
    public float translateSpeed ;

    public List<Button> allBts = new List<Button>();
    public Vector2 touchLeftBottomPos;
    public Vector2 touchRightTopPos;

    /// <summary>
    /// False while the list is moving; start stays disabled until it arrives.
    /// </summary>
    private bool hasGetWantedPos = true;

    public int taskIndex;
    public Transform taskList;

    public GameObject[] tasks = new GameObject[TASK_NUM];

    public float maxHitDis;
    /// <summary>
    /// Allows one card step per swipe. It is released once the gesture is no longer entered.
    /// </summary>
    private bool lockSlide;

    void Awake()
    {
        instance = this;

        // Passing true also collects buttons on inactive children.
        Button[] bts = GetComponentsInChildren<Button>(true);

        for (int i = 0; i < bts.Length; i++)
        {
            allBts.Add(bts[i]);
        }
    }

    void OnDestroy()
    {
        instance = null;

        
    }

    /// <summary>
    /// setTaskList must run first, because setCurrentTask reads the TaskData lists it fills.
    /// setTaskList may also change taskIndex to 1 during a tutorial.
    /// </summary>
    public void init()
    {
        setTaskList();
        setCurrentTask(taskIndex);
    }

    // Update is called once per frame
    void Update()
    {
        slideTaskList();
        updateTaskListPos();

        if (startgame.isClick)
        {
            startgame.isClick = false;
            if (MonoInstance<TurtorialManager>.instance != null)
            {
                MonoInstance<TurtorialManager>.instance.onButtonClick();
            }

            // Disabling start and the gesture stops a second tap or a swipe during the fly-in.
            disableUIControl();
            GameState.preState = GameState.State.SelectTask;
            GameState.state = GameState.State.Play;

            if (!GameData.isUnlimitedEnergy)
            {
                // When energy is 10 before spending, the timer starts fresh and the owed recharge
                // time is reset to zero.
                if (GameData.currentEnergy == 10)
                {
                    EnergyTiming.instance.StartCountTime();
                    GameData.energyNeedTime = 0;
                }
                
                GameData.currentEnergy--;
                GameData.setEnergy(GameData.currentEnergy);

                // Each flight adds 1200 s owed, minus the seconds counted since the timer last
                // started, and then the timer restarts. For example, 600 owed with 300 passed
                // gives 600 + 1200 - 300 = 1500 s, which is 1,500,000 ms below.
                GameData.energyNeedTime += 20 * 60;
                float passedTime = EnergyTiming.instance.GetPassedTime();
                GameData.energyNeedTime -= (int)passedTime;
                GameData.setEnergyNeedTime(GameData.energyNeedTime);
                EnergyTiming.instance.StartCountTime();


                // Converted to milliseconds, and clamped at 0.
                long nextfreetime = GameData.energyNeedTime * 1000L;
                if (nextfreetime < 0)
                {
                    nextfreetime = 0;
                }

                // The energy notification is only scheduled when the player has notifications on.
                if (GameData.isNotification)
                {
                    Platform.setNotification((int)NotificationType.Energy, false, nextfreetime, "Plane Simulator", Platform.notification[(int)NotificationType.Energy]);
                }
            }

            GameData.fly_number++;
            GameData.setFlyNumber(GameData.fly_number);

            if (TaskData.isPassengerTask)
            {
                // Plane ids start at 1, so the array index is id - 1. Stored durability is read,
                // reduced by one, then written to both the array and storage.
                GameData.passengerPlaneDurability[GameData.readPassengerPlaneId() - 1] = GameData.readPassengerPlaneDurability(GameData.readPassengerPlaneId()) - 1;
                GameData.setPassengerPlaneDurability(GameData.readPassengerPlaneId(), GameData.passengerPlaneDurability[GameData.readPassengerPlaneId() - 1]);
            }
            else
            {
                // Battle flights also count toward today's battle task total.
                GameData.todayBattleTaskNum++;
                GameData.setTodayBattleTaskNum(GameData.todayBattleTaskNum);
                GameData.battlePlaneDurability[GameData.readBattlePlaneId() - 1] = GameData.readBattlePlaneDurability(GameData.readBattlePlaneId()) - 1;
                GameData.setBattlePlaneDurability(GameData.readBattlePlaneId(), GameData.battlePlaneDurability[GameData.readBattlePlaneId() - 1]);
            }
            GameData.saveData();

            // The camera fly-in starts only after everything is saved.
            CameraFlyEnterOnTaskPreview.instance.StartFlyEnter();
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape frees the preview assets and then loads the "1.PlaneShow" level.
            UnLoadSceneOnPreview.unloadAssets();
            Loading.LoadLevel("1.PlaneShow");

        }
        
    }

    /// <summary>
    /// Slot parity picks the task kind and taskID / 2 picks the task: slot 4 is passenger task 2,
    /// slot 5 is battle task 2. The task's own taskID, cast to the enum, becomes the playing
    /// method. EarthAndPlaneControl gets the slot number.
    /// </summary>
    public void setCurrentTask(int taskID)
    {
        if (taskID % 2 == 0)//乘客机
        {
            TaskData.isPassengerTask = true;
            TaskData.SetCurrentPassengerTask(taskID / 2);
            PlayingMethod.method = (PlayingMethod.Method)TaskData.passengerTask[TaskData.currentPassengerTask].taskID;
        }
        else//战斗机
        {
            TaskData.isPassengerTask = false;
            TaskData.SetCurrentBattleTask(taskID / 2);
            PlayingMethod.method = (PlayingMethod.Method)TaskData.battleTask[TaskData.currentBattleTask].taskID;
        }
        EarthAndPlaneControl.instance.changeCurrentTask(taskID);
    }
    private void disableUIControl()
    {
        //disable start button
        startgame.isAccepetInput = false;
        gesture.enabled = false;

        
    }

    private void disableStartGame()
    {
        startgame.isAccepetInput = false;
    }

    private void enableStartGame()
    {
        startgame.isAccepetInput = true;
    }



    /// <summary>
    /// Swiping is ignored until both entry tutorials are passed. The swipe must start inside a
    /// rectangle given as fractions of the screen: with touchLeftBottomPos.x = 0.1 on an 800-pixel
    /// width, x must be at least 80. It must also move more than startSlideMinValue.
    /// </summary>
    public void slideTaskList()
    {
        if (!GameData.readHasPassTurtorial((int)TurtorialType.HintEnterPassenger) || !GameData.readHasPassTurtorial((int)TurtorialType.EnterBattlePlane))
        {
            return;
        }

        if (gesture.isMove &&
            gesture.beganPos.x >= touchLeftBottomPos.x * Screen.width &&
            gesture.beganPos.x <= touchRightTopPos.x * Screen.width &&
            gesture.beganPos.y >= touchLeftBottomPos.y * Screen.height &&
            gesture.beganPos.y <= touchRightTopPos.y * Screen.height &&
            Mathf.Abs(gesture.deltaMove.x) > startSlideMinValue && 
            !lockSlide)
        {
            lockSlide = true;
            // A swipe to the right (positive deltaMove.x) goes to the previous card and a swipe to
            // the left goes to the next. At either end nothing moves, but the lock still holds
            // until release.
            if (gesture.deltaMove.x > startSlideMinValue)
            {
                if (taskIndex > 0)
                {
                    taskIndex--;
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (taskIndex < TASK_NUM - 1)
                {
                    taskIndex++;
                }
                else
                {
                    return;
                }
            }

            // With an interval of 10 and index 3, the target is -30.
            wantedPos = - taskIndex * taskListInterval;
            hasGetWantedPos = false;
            disableStartGame();

        }
        else if (lockSlide && !gesture.isEnter)
        {
            lockSlide = false;
        }

    }

    /// <summary>
    /// Moves the list translateSpeed units per second toward wantedPos. On reaching or passing the
    /// target it snaps to it, selects that task and enables start again.
    /// </summary>
    public void updateTaskListPos()
    {
        if (!hasGetWantedPos)
        {
            float x = taskList.transform.position.x;

            if (taskList.transform.position.x > wantedPos)
            {
                x -= translateSpeed * Time.deltaTime;
                if (x < wantedPos)
                {
                    x = wantedPos;
                    hasGetWantedPos = true;

                    setCurrentTask(taskIndex);
                    enableStartGame();
                }
            }
            else
            {
                x += translateSpeed * Time.deltaTime;
                if (x > wantedPos)
                {
                    x = wantedPos;
                    hasGetWantedPos = true;

                    setCurrentTask(taskIndex);
                    enableStartGame();
                }
            }

            // y and z are forced to 0 while moving.
            taskList.transform.position = new Vector3(x, 0, 0);
        }
        
    }

    /// <summary>
    /// TaskData.Init runs before getTask, which picks the tasks for the player's level. Then each
    /// card's icons, texts and requirement are filled from its task.
    /// </summary>
    public void setTaskList()
    {
        TaskData.Init();
        TaskData.getTask(GameData.player_level);

        for (int i = 0; i < TASK_NUM; i++)
        {
            if (i % 2 == 0)//乘客机
            {
                battleOrPassengerIcon[i].texture = passengerPlane;
                playingMethodFlag[i].texture = playingMethodIcon[TaskData.passengerTask[i / 2].taskID  - 1];
                playingMethodFlag[i].transform.localPosition = playingMethodFlagPos[TaskData.passengerTask[i / 2].taskID - 1];

                playingMethodFlag[i].guiTexture.pixelInset = new Rect(0, 0, playingMethodFlagSize[TaskData.passengerTask[i / 2].taskID - 1].x * UIadjustScreen.screenScale.x,
                playingMethodFlagSize[TaskData.passengerTask[i / 2].taskID - 1].y * UIadjustScreen.screenScale.y);

                taskTitle[i].text = TaskData.passengerTask[i / 2].title;
                taskDescription[i].text = TaskData.passengerTask[i / 2].description;
                taskRewardCash[i].text = TaskData.passengerTask[i / 2].reward_cash.ToString();
                taskRewardExp[i].text = "Exp: " + TaskData.passengerTask[i / 2].reward_xp.ToString();

                taskRequire[i].text = TaskData.passengerTask[i / 2].require_oil.ToString();

                // The oil requirement is shown only on passenger cards whose taskID is 1; other
                // cards hide the amount, its icon and its title.
                if (TaskData.passengerTask[i / 2].taskID != 1)
                {
                    taskRequire[i].gameObject.SetActiveRecursively(false);
                    taskRequireIcon[i / 2].gameObject.SetActiveRecursively(false);
                    taskRequireTitle[i].gameObject.SetActiveRecursively(false);
                }
            }
            else//战斗机
            {
                battleOrPassengerIcon[i].texture = battlePlane;
                playingMethodFlag[i].texture = playingMethodIcon[TaskData.battleTask[i / 2].taskID - 1];
                playingMethodFlag[i].transform.localPosition = playingMethodFlagPos[TaskData.battleTask[i / 2].taskID - 1];

                playingMethodFlag[i].guiTexture.pixelInset = new Rect(0, 0, playingMethodFlagSize[TaskData.battleTask[i / 2].taskID - 1].x * UIadjustScreen.screenScale.x,
                playingMethodFlagSize[TaskData.battleTask[i / 2].taskID - 1].y * UIadjustScreen.screenScale.y);

                taskTitle[i].text = TaskData.battleTask[i / 2].title;
                taskDescription[i].text = TaskData.battleTask[i / 2].description;
                taskRewardCash[i].text = TaskData.battleTask[i / 2].reward_cash.ToString();
                taskRewardExp[i].text = "Exp: " + TaskData.battleTask[i / 2].reward_xp.ToString();

                // The time limit is shown as mm:ss:hh, so 75.5 s becomes 01:15:50.
                float maxtime = TaskData.battleTask[i / 2].maxTime;
                int minute = (int)maxtime / 60;
                int second = (int)(maxtime) % 60;
                int hundredths = (int)(maxtime * 100) % 100;

                taskRequire[i].text = minute.ToString("00") + ":" + second.ToString("00") + ":" + hundredths.ToString("00");
                
            }
        }

        // Before the passenger tutorial, only card 0 stays active. Before the battle tutorial,
        // only card 1 stays active, and the list jumps straight to it with taskIndex set to 1,
        // which init then selects.
        if (!GameData.readHasPassTurtorial((int)TurtorialType.HintEnterPassenger))
        {
            for (int i = 1; i < TASK_NUM; i++)
            {
                tasks[i].gameObject.SetActiveRecursively(false);
            }
        }
        else if (!GameData.readHasPassTurtorial((int)TurtorialType.EnterBattlePlane))
        {
            for (int i = 0; i < TASK_NUM; i++)
            {
                tasks[i].gameObject.SetActiveRecursively(false);
                if (i == 1)
                {
                    tasks[i].gameObject.SetActiveRecursively(true);
                }
            }

            taskIndex = 1;
            taskList.transform.position = new Vector3(-taskIndex * taskListInterval, 0, 0);
        }
    }
}
