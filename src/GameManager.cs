/*
 * Runs a single flight level. On Awake it loads an effects prefab. On Start it loads the mode's
 * audio, builds the passenger or battle scene through Init, and shows the tutorial hint for the
 * playing method. During play the UI calls Pause, Resume, Retry, Menu and ScreenShot. At the end,
 * Complete, tempComplete and uiComplete run as a chain of Invoke delays that leads to the
 * completion screen. TaskData.isPassengerTask picks the mode throughout, and GameData holds the
 * saved energy counters that Retry and OnApplicationFocus change.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public const int EndCountShowAds = 1;

    public SpeedPushBt speedBt;
    /// <summary>
    /// 开始穿过环的时间
    /// </summary>
    private float startPassRingTime;
    public MainCameraSmoothFollow mainCamera;
    public BattlePlaneCamera battleCamera;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so it is null before this object wakes and after it
    /// is destroyed.
    /// </summary>
    public static GameManager instance;
    public RingController ringCtrl;
    public GameObject flyTrigger;
    public GameObject turnTrigger;
    public UICtroller uiCtrl;
    public SceneLoader sceenLoader;
    public Sea sea;
    public Sky sky;
    public BattleSceneLoader battleSceenLoader;
    [HideInInspector]
    public static bool gameOver = false;
    [HideInInspector]
    public bool isPause = false;
    public PassengerPlaneTime passengerTime;
    public static int endCount;
    public AnimationCurve curveCtrlX;
    public GoodsMove goods;
    public Camera uiCamera;
    public Camera tutorialCamera;
    public Camera cameraMain;
    public int standardWidth;
    private GameObject audioCtrl;
    private GameObject fxCtrl;


    private string screenShotPath = string.Empty;//截图存储路径

    /// <summary>
    /// The full effects manager is loaded on devices flagged as good, a lighter prefab otherwise;
    /// the instance is kept in fxCtrl.
    /// </summary>
    void Awake()
    {
        instance = this;
        if (GameData.isGoodDevice)
        {
            fxCtrl = Instantiate(Resources.Load("gameResource/FXManager")) as GameObject;
        }
        else
        {
            fxCtrl = Instantiate(Resources.Load("gameResource/FXManagerForSmallDevice")) as GameObject;
        }
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnApplicationFocus(bool focus)
    {
        if (!focus)//程序后台运行
        {
            // Stores whole seconds (Ticks / TicksPerSecond) in memory and in saved data, so the
            // value can be compared with the clock when focus returns.
            GameData.leaveTime = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
            GameData.setLeaveTime(GameData.leaveTime);
            GameData.saveData();
        }
        else//回到游戏
        {
            // A pending rating prompt saves, resets the timer and loads the menu scene through
            // onRateButtonClick, but this method still runs the checks below.
            if (isShowRate)
            {
                onRateButtonClick();
            }
            long now = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
            // Runs only when the clock now reads earlier than the saved leave time and energy is
            // below 10, the cap used everywhere in this class.
            if (now < GameData.readLeaveTime() && GameData.readEnergy() < 10)//系统时间回调
            {
                // Energy is still credited for the time before leaving. E.g. count start 1000,
                // leave 3500, need time 6000: passed is 2500 and restTime 3500. If restTime were 0
                // or less, energy would be set to full instead.
                float passed = GameData.readLeaveTime() - GameData.readStartCountTime();
                float restTime = GameData.readEnergyNeedTime() - passed;
                if (restTime <= 0.0f)//恢复完整                
                {
                    GameData.currentEnergy = 10;
                    GameData.setEnergy(GameData.currentEnergy);
                }
                else
                {
                    float passedTime = GameData.readLeaveTime() - GameData.readStartCountTime();
                    // The cast applies to passedTime before the division, so this counts whole
                    // 1200-second steps: 2500 s gives 2 points, added and capped at 10.
                    int recoveredEnergy = (int)passedTime / 1200;
                    if (recoveredEnergy > 0)
                    {
                        GameData.currentEnergy = GameData.readEnergy() + recoveredEnergy;
                        if (GameData.currentEnergy > 10)
                        {
                            GameData.currentEnergy = 10;
                        }
                        GameData.setEnergy(GameData.currentEnergy);
                    }
                    // The remaining need time is saved, and the count restarts from the leave
                    // time, which is 3500 in the example above.
                    GameData.energyNeedTime = (int)restTime;
                    GameData.setEnergyNeedTime(GameData.energyNeedTime);
                    GameData.startCountTime = GameData.readLeaveTime();
                    GameData.setStartCountTime(GameData.startCountTime);
                }
                GameData.saveData();
            }
            // Returning mid-flight flags the mode's pause button as clicked, unless the game is
            // over, already paused, in the shop or in a tutorial.
            if (!GameManager.gameOver && !isPause && !uiCtrl.isInShop)
            {
                if (MonoInstance<TurtorialManager>.instance != null && MonoInstance<TurtorialManager>.instance.isInTurtorial)
                {
                    return;
                }
                if (TaskData.isPassengerTask)
                {
                    uiCtrl.uiplayPassenger.pauseBt.isClick = true;
                }
                else
                {
                    uiCtrl.uiplayBattle.pause.isClick = true;
                }
            }
        }
    }

    /// <summary>
    /// Saves both data sets and resets the mode's timer before Menu changes the scene.
    /// </summary>
    void onRateButtonClick()
    {
        GameData.saveData();
        GameData.saveAllData();
        ResetTime();//避免评分的时候时间还在暂停的情况下计时
        Menu();
    }

    /// <summary>
    /// The audio prefab depends on the mode and is kept in audioCtrl.
    /// </summary>
    void loadAudioController()
    {
        if (TaskData.isPassengerTask)
        {
            audioCtrl = Instantiate(Resources.Load("gameResource/AudioInPassenger")) as GameObject;
        }
        else
        {
            audioCtrl = Instantiate(Resources.Load("gameResource/AudioInBattle")) as GameObject;
        }

    }


    public FailReason failReason;
    /// <summary>
    /// sea is taken from SkySeaWeather before Init because Init calls sea.Loader. The order is
    /// audio, then the scene through Init, then the passenger timer and the entry hint.
    /// </summary>
    void Start()
    {
        sea = SkySeaWeather.instance.sea.transform.GetComponent<Sea>();
        loadAudioController();
        Init();
        if (TaskData.isPassengerTask)
        {
            passengerTime.StartCountTime();
            if (MonoInstance<TurtorialManager>.instance != null)
            {
                MonoInstance<TurtorialManager>.instance.onHintEnterPassenger();
            }
            // Reports the entry with the current task's levelID.
            Platform.flurryEvent_onEnterGame(TaskData.passengerTask[TaskData.currentPassengerTask].levelID);
        }
        else
        {
            if (MonoInstance<TurtorialManager>.instance != null)
            {
                MonoInstance<TurtorialManager>.instance.onBattlePlaneEnter();
            }
            Platform.flurryEvent_onEnterGame(TaskData.battleTask[TaskData.currentBattleTask].levelID);
        }
        // PlayingMethod.method has been set by Init by now; one hint is shown per method, and
        // methods not listed here show none.
        if (PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal
            || PlayingMethod.method == PlayingMethod.Method.PassengerCollectMedal)
        {
            MonoInstance<TurtorialManager>.instance.onHintCollectMedal();
        }
        else if(PlayingMethod.method == PlayingMethod.Method.BattleFighting)
        {
            MonoInstance<TurtorialManager>.instance.onHintFighting();
        }
        else if (PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand
            || PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand)
        {
            MonoInstance<TurtorialManager>.instance.onHintFlyingLand();
        }
        else if (PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
        {
            MonoInstance<TurtorialManager>.instance.onHintForceLanding();
        }
        else if (PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson)
        {
            MonoInstance<TurtorialManager>.instance.onHintRescue();
        }
        else if (PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
        {
            MonoInstance<TurtorialManager>.instance.onHintTransportGoods();
        }
    }

    public static float deltaTime = 0;
    /// <summary>
    /// Caps the shared frame time at 0.0666666666666 s while time is not frozen. A 0.1 s frame
    /// yields 0.0667, so a long frame cannot give code that reads GameManager.deltaTime one large
    /// step.
    /// </summary>
    void Update()
    {
        deltaTime = Time.deltaTime;
        if (deltaTime > 0.0666666666666f && Time.timeScale != 0)
        {
            deltaTime = 0.0666666666666f;
        }
    }

    /// <summary>
    /// Sets PlayingMethod from the current task, then loads the mode's scene, camera and helpers,
    /// and finally the UI and the sea for both modes.
    /// </summary>
    void Init()
    {
        gameOver = false;
        // Debug runs build all static data here instead of relying on earlier scenes; the method
        // set in this block is replaced below by the task's taskID.
        if (PlaneShowGameManager.isDebuging)
        {
            TaskData.isPassengerTask = true;
            TaskData.Init();
            TaskData.GetPassengerTask();
            PlayingMethod.method = PlayingMethod.Method.PassengerCollectMedal;
            PlaneData.BattlePlaneDataInit();
            PlaneData.PassengerPlaneDataInit();
            DailyTask.Init();
            PlayerLevel.Init();
            GameData.Init();
        }
        if (TaskData.isPassengerTask)
        {
            // taskID is cast straight to the enum, so task IDs must match PlayingMethod.Method's
            // numbering. previousMethod keeps the task's value even when debug overrides method on
            // the next lines.
            PlayingMethod.method = (PlayingMethod.Method)TaskData.passengerTask[TaskData.currentPassengerTask].taskID;
            PlayingMethod.previousMethod = PlayingMethod.method;
            if (PlaneShowGameManager.isDebuging)
            {
                PlayingMethod.method = PlayingMethod.Method.PassengerFlyingLand;
            }
            sceenLoader.Loader();
            mainCamera.Loader();
        }
        else
        {
            PlayingMethod.method = (PlayingMethod.Method)TaskData.battleTask[TaskData.currentBattleTask].taskID;
            PlayingMethod.previousMethod = PlayingMethod.method;
            // Rockets are enabled and loaded only for fighting levels; for other battle methods
            // the RocketManager object is deactivated.
            if (PlayingMethod.method == PlayingMethod.Method.BattleFighting)
            {
                //这里要加载资源

                RocketManager.instance.gameObject.SetActiveRecursively(true);
                RocketManager.instance.loader();
            }
            else
            {
                RocketManager.instance.gameObject.SetActiveRecursively(false);
            }
            battleSceenLoader.Loader();
            battleCamera.Loader();
            if (Trail.instance != null)
            {
                Trail.instance.Loader();
            }
            BattleRadar.instance.loader();
        }

        // The UI and the sea load last, after the mode's scene and camera.
        uiCtrl.Loader();
        sea.Loader();
    }

    /// <summary>
    /// When set, regaining focus runs onRateButtonClick, which leaves for the menu.
    /// </summary>
    public bool isShowRate = false;
    /// <summary>
    /// Written by originComplete and Complete; it decides the camera move and whether the
    /// completion chain is scheduled.
    /// </summary>
    public bool isOriginComplete = false;
    /// <summary>
    /// Hides the play UI and shows the mode's logo so the capture has a logo and no controls. The
    /// file is named Airplane followed by year, month, day, hour, minute and second, each field
    /// after the year padded to two digits.
    /// </summary>
    public void ScreenShot()
    {
        uiCtrl.Hide();
        if (!TaskData.isPassengerTask)
        {
            uiCtrl.uiplayBattle.logo.gameObject.SetActiveRecursively(true);
        }
        else
        {
            uiCtrl.uiplayPassenger.logo.gameObject.SetActiveRecursively(true);
        }

        string shotName = "Airplane"
            +System.DateTime.Now.Year
            +string.Empty
            +System.DateTime.Now.Month.ToString("00")
            +System.DateTime.Now.Day.ToString("00")
            +System.DateTime.Now.Hour.ToString("00")
            +System.DateTime.Now.Minute.ToString("00")
            +System.DateTime.Now.Second.ToString("00");
        string imageName = string.Empty;

        // Android gets a bare file name; other platforms get a fixed absolute folder.
        if (Application.platform == RuntimePlatform.Android)
        {
            imageName = shotName + ".png";
        }
        else
        {
            imageName = "E:\\AirplaneScreenShot\\" + shotName + ".png";
       }
       
        Application.CaptureScreenshot(imageName); 
        // These delays run in scaled time. One frame's deltaTime later, Play runs and the path
        // hint appears; the hint is hidden again after 1 s.
        Invoke("Play", Time.deltaTime);
        Invoke("showHintScreenshotPath", Time.deltaTime);
        Invoke("hideHintScreenshotPath", 1.0f);
        if (MonoInstance<AudioController>.instance != null)
        {
            MonoInstance<AudioController>.instance.play(AudioType.ScreenShot);
        }
    }
    /// <summary>
    /// Both hint methods pick the mode's play UI by TaskData.isPassengerTask.
    /// </summary>
    void showHintScreenshotPath()
    {
        if (!TaskData.isPassengerTask)
        {
            uiCtrl.uiplayBattle.hintScreenShotPath.gameObject.SetActiveRecursively(true);
        }
        else
        {
            uiCtrl.uiplayPassenger.hintScreenShotPath.gameObject.SetActiveRecursively(true);
        }
    }

    public void hideHintScreenshotPath()
    {
        if (!TaskData.isPassengerTask)
        {
            uiCtrl.uiplayBattle.hintScreenShotPath.gameObject.SetActiveRecursively(false);
        }
        else
        {
            uiCtrl.uiplayPassenger.hintScreenShotPath.gameObject.SetActiveRecursively(false);
        }
    }
    /// <summary>
    /// Unlike Resume, Play does not restart the count timer or hide the screenshot hint.
    /// </summary>
    public void Play()
    {
        Time.timeScale = 1.0f;
        isPause = false;
        uiCtrl.Play();
    }

    /// <summary>
    /// Freezes time with timeScale 0 and stops the timer the mode uses: passengerTime for passenger
    /// tasks, the UI timer for battle.
    /// </summary>
    public void Pause()
    {
        Time.timeScale = 0.0f;
        if (TaskData.isPassengerTask)
        {
            passengerTime.StopCountTime();
        }
        else
        {
            StopCountTime();
        }
        uiCtrl.Pause();      
       
        isPause = true;
    }

    public void Resume()
    {
        Time.timeScale = 1.0f;
        isPause = false;
        if (TaskData.isPassengerTask)
        {
            passengerTime.ContinueCountTime();
        }
        else
        {
            ContinueCountTime();
        }
        uiCtrl.Resume();
        uiCtrl.hideHintScreenshot();
    }

    /// <summary>
    /// Time scale is restored first because it persists across scene loads. Play is recorded as the
    /// previous state, and the play scene is unloaded before 1.PlaneShow is loaded through Loading.
    /// </summary>
    public void Menu()
    {
        Time.timeScale = 1.0f;
        isPause = false;
        GameState.preState = GameState.State.Play;
        UnLoadSceneOnPlay.unLoadScene();
        Loading.LoadLevel("1.PlaneShow");
    }
    /// <summary>
    /// Unlimited energy is refilled to 10 first, so the charge below never blocks. At 0 or less
    /// only the not-enough hint is shown; otherwise one point is spent and the level restarts in
    /// place.
    /// </summary>
    public void Retry()
    {
        if (GameData.readUnlimitedEnergy())
        {
            GameData.currentEnergy = 10;
            GameData.setEnergy(GameData.currentEnergy);
            GameData.saveData();
        }
        if (GameData.readEnergy() <= 0)//体力不足
        {
            HintEnergyNotEnough();
        }
        else
        {
            gameOver = false;
            isPause = false;
            Time.timeScale = 1.0f;
            GameData.currentEnergy = GameData.readEnergy() - 1; //体力减一
            GameData.setEnergy(GameData.currentEnergy);
            // Dropping from full to 9 starts the recovery clock now.
            if (GameData.currentEnergy == 9)
            {
                GameData.startCountTime = System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond;
                GameData.setStartCountTime(GameData.startCountTime);
                GameData.saveData();
            }
            // energyNeedTime counts seconds until energy is full: the time already counted is
            // subtracted and 1200 s added for the point just spent. E.g. energy 7, need 2000, 300
            // s counted gives 2000 - 300 + 1200 = 2900; at 9 the result is exactly 1200.
            float passedTime = EnergyTiming.instance.GetPassedTime();
            GameData.energyNeedTime -= (int)passedTime;
            if (GameData.currentEnergy == 9)
            {
                GameData.energyNeedTime = 0;
            }
            GameData.energyNeedTime += 1200;
            GameData.setEnergyNeedTime(GameData.energyNeedTime);
            EnergyTiming.instance.StartCountTime();
            GameData.saveData();

            Reset();
        }
        uiCtrl.hideHintScreenshot();
        
    }

    /// <summary>
    /// A coin flip stored in isOriginComplete, except that a failed flight always gives true.
    /// </summary>
    public bool originComplete()
    {
        isOriginComplete = (Random.Range(0, 2) == 0);
        if ((TaskData.isPassengerTask && !PassengerPlane.instance.isSuccess)
            || (!TaskData.isPassengerTask && !BattlePlane.instance.isSuccess))
        {
            isOriginComplete = true;
        }
        return isOriginComplete;
    }

    /// <summary>
    /// Ends the flight. It decides isOriginComplete, stops the timer, updates the success counters
    /// and camera, saves, and may schedule tempComplete after delayTime seconds.
    /// </summary>
    public void Complete(float delayTime)
    {
        gameOver = true;
        isPause = false;
        // The mode is chosen by which plane instance exists, not by TaskData. isOriginComplete is
        // false only after a success in a non-landing method; every other case falls into the
        // else-if and sets it true. E.g. a passenger success in a medal level gives false, and a
        // success in PassengerFlyingLand gives true.
        if (PassengerPlane.instance != null)
        {
            if (PassengerPlane.instance.isSuccess &&
                (PlayingMethod.method != PlayingMethod.Method.PassengerFlyingLand
                    && PlayingMethod.method != PlayingMethod.Method.PassengerForceLanding))
            {
                isOriginComplete = false;
            }
            else if (!PassengerPlane.instance.isSuccess ||
                (PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand
                    || PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding))
            {
                isOriginComplete = true;
            }
        }
        else
        {
            if (BattlePlane.instance.isSuccess
                && PlayingMethod.method != PlayingMethod.Method.BattleFlyingLand)
            {
                isOriginComplete = false;
            }
            else if (!BattlePlane.instance.isSuccess ||
                PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
            {
                isOriginComplete = true;
            }
        }
        uiCtrl.DisableControl();
        if (TaskData.isPassengerTask)
        {
            //飞机
            passengerTime.StopCountTime();
            if (PassengerPlane.instance.isSuccess)
            {
                // A landing-type success switches the camera to vision 3; other successes move it
                // to the success position.
                if (isOriginComplete)
                {
                    mainCamera.switchVision = 3;
                }
                else
                {
                    mainCamera.setSuccessPos();
                }
                    // Counters move only on success. With flyDistance 2500 the daily distance
                    // grows by 2, and a flight under 1000 adds 0.
                    GameData.success_number++;
                    GameData.setSuccessNumber(GameData.success_number);
                    GameData.todaySuccessNumber++;
                    GameData.setTodaySuccessNum(GameData.todaySuccessNumber);
                    // flyDistance is in metres; the daily goal counts kilometres.
                    GameData.todayPassengerDis += (int)(PassengerPlane.instance.flyDistance / 1000);
                    GameData.setTodayPassengerDis(GameData.todayPassengerDis);

                uiCtrl.uiplayPassenger.SetVision(3); 
                
            }
        }
        else
        {
            //战斗机
            StopCountTime();
            uiCtrl.uiplayBattle.speed_up.isEnter = false;
            if (BattlePlane.instance.isSuccess)
            {
                GameData.success_number++;
                GameData.setSuccessNumber(GameData.success_number);
                GameData.todaySuccessNumber++;
                GameData.setTodaySuccessNum(GameData.todaySuccessNumber);
                // Fighting levels leave the camera alone here; tempComplete moves it later.
                if (PlayingMethod.method != PlayingMethod.Method.BattleFighting)
                {
                    if (isOriginComplete)
                    {
                        battleCamera.switchVision = 3;
                    }
                    else
                    {
                        battleCamera.setSuccessPos();
                    }
                }
                
                uiCtrl.uiplayBattle.SetVision(3);
            }
        }
        GameData.saveData();
        uiCtrl.hideHintScreenshot();
        // Only origin-complete endings and fighting levels schedule the completion chain; in every
        // other case nothing further is scheduled from here.
        if (isOriginComplete || PlayingMethod.method == PlayingMethod.Method.BattleFighting)
        {
            Invoke("tempComplete", delayTime);
        }
    }

    /// <summary>
    /// Fighting levels get their camera move now and a 2 s wait before the completion UI. Every
    /// other case shows the UI at once, since both remaining branches give 0.
    /// </summary>
    public void tempComplete()
    {
        if (PlayingMethod.method == PlayingMethod.Method.BattleFighting)
        {
            if (isOriginComplete)
            {
                battleCamera.switchVision = 1;
            }
            else
            {
                battleCamera.setSuccessPos();
            }
        }
        float showUICompleteTime = 0.0f;
        if (!isOriginComplete && PlayingMethod.method != PlayingMethod.Method.BattleFighting)
        {
            showUICompleteTime = 0.0f;
        }
        else if (PlayingMethod.method == PlayingMethod.Method.BattleFighting)
        {
            showUICompleteTime = 2.0f;
        }
        Invoke("uiComplete", showUICompleteTime);
    }

    /// <summary>
    /// Returns early while a UIComplete instance exists, so a second call does not set the complete
    /// screen again.
    /// </summary>
    void uiComplete()
    {
        if (UIComplete.instance != null)
        {
            return;
        }
        uiCtrl.SetComplete();
    }

    /// <summary>
    /// Restarts the level in place. It stops effects and resets the plane whose instance exists
    /// (passenger checked first), then resets the sea, UI, goals and audio. Finally it unloads
    /// unused assets and forces a garbage collection.
    /// </summary>
    public void Reset()
    {
        if (FXManager.instance != null)
        {
            FXManager.instance.stopAll();
        }
        gameOver = false;
        isPause = false;
        if (PassengerPlane.instance != null)
        {
            PassengerPlane.instance.Reset();
            mainCamera.Reset();
            passengerTime.Reset();
        }
        else if(BattlePlane.instance != null)
        {
            BattlePlane.instance.Reset();
            // Both triggers are reactivated for the next attempt.
            turnTrigger.gameObject.active = true;
            flyTrigger.gameObject.active = true;
            ringCtrl.Reset();
            battleCamera.Reset();
            // Rockets are reset only in fighting levels, matching where Init loads them.
            if (PlayingMethod.method == PlayingMethod.Method.BattleFighting)
            {
                RocketManager.instance.reset();
            }
            if (N2O.instance != null)
            {
                N2O.instance.reset();
            }
            UICameraShake.instance.reset();
        }
        sea.Reset();
        uiCtrl.hideHintScreenshot();
        uiCtrl.Reset();
        GoalController.reset();
        if (MonoInstance<AudioController>.instance != null)
        {
            MonoInstance<AudioController>.instance.reset();
        }
        // Frees assets the finished attempt no longer uses before the next one begins.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
   
    /// <summary>
    /// Clears isPause without changing the time scale.
    /// </summary>
    public void LevelUp()
    {
        isPause = false;
        uiCtrl.LevelUp();
    }

    public void HintEnergyNotEnough()
    {
        uiCtrl.HintEnergyNotEnough();
    }
    /// <summary>
    /// Both hint methods freeze time without setting isPause or stopping the timer; Play or Resume
    /// sets timeScale back to 1.
    /// </summary>
    public void HintBuyAutoLanding()
    {
        Time.timeScale = 0.0f;
       uiCtrl.HintBuyAutoLanding();
    }

    public void HintAddOil()
    {
        Time.timeScale = 0.0f;
        uiCtrl.HintAddOil();
    }

    /// <summary>
    /// The battle timer lives in the UI controller; passenger tasks use passengerTime instead.
    /// </summary>
    public void StartCountTime()
    {
        uiCtrl.StartCountTime();
    }

    public void StopCountTime()
    {
        uiCtrl.StopCountTime();
    }

    public void ContinueCountTime()
    {
        uiCtrl.ContinueCountTime();
    }

    /// <summary>
    /// Chooses by which plane exists, checking the battle plane first.
    /// </summary>
    public void ResetTime()
    {
        if (BattlePlane.instance != null)
        {
            uiCtrl.ResetTime();
        }
        else if (PassengerPlane.instance != null)
        {
            passengerTime.Reset();
        }
    }
    /// <summary>
    /// failReason starts at NULL, the enum's zero value.
    /// </summary>
    public enum FailReason
    {
        NULL,
        LackOil,//缺油
        PlaneDestroy,//击破机体
        TimeNotEnough,//时间不足
        NoTime,//无时间限制
    }
}
