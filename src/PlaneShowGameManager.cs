/*
 * Runs the plane-show scene. It owns the static instance other scripts use, publishes a per-frame
 * time step capped at 1/15 s that the cameras move by, and routes state changes to the UI, the
 * scene sets and the camera. On start it loads audio, runs a one-time global setup, ends the
 * loading screen, resets daily data on a new day and schedules notifications. When the app loses
 * focus it saves the leave time; on return it refreshes the daily bonus and sale flags and credits
 * energy earned while away.
 */
using UnityEngine;

public class PlaneShowGameManager : MonoBehaviour {

	public PlaneShowCamera planeShowCamera;
	public UIPlanShowController uicontroller;
	public ScreenSlide slide;
	public static PlaneShowGameManager instance;
	public static bool isToday;
	/// <summary>
	/// Clamped copy of Time.deltaTime written in Update; the camera scripts move by it, so one long
	/// frame cannot make them jump far.
	/// </summary>
	public static float deltaTime;
    public static bool isDebuging = true;
    public Camera hintCamera;
    public Camera mainCamera;
    public static bool canShowDailyBonus = true;

	void Awake () 
	{
        instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

    void OnApplicationFocus(bool focus)
    {
        // focus is true when the player returns to game 
        if (!focus)
        {
            // Ticks are 100-nanosecond units, so dividing by 10,000,000 stores whole seconds.
            GameData.leaveTime = System.DateTime.Now.Ticks/10000000;
            GameData.setLeaveTime(GameData.leaveTime);
            GameData.saveData();
        }
        else
        {
            canShowDailyBonus = Platform.canShowDailyBonus();

            if (SaleTiming.instance != null)
            {
                //sale
                float timeLeft = SaleTiming.instance.GetTimeLeft();
                // The sale ends once its timer runs out or it has been bought; the result is kept
                // in memory and also saved.
                if (timeLeft <= 0 || GameData.readHasBuySale())
                {
                    timeLeft = 0;
                    GameData.isOnSale = false;
                }
                else
                {
                    GameData.isOnSale = true;
                }
                GameData.setIsOnSale(GameData.isOnSale);
                GameData.saveData();
            }

            if (GameState.state == GameState.State.HomePage && UIHomePage.instance != null)
            {
                UIHomePage.instance.Show();
            }

            long currentTime = System.DateTime.Now.Ticks / 10000000;
            if (currentTime < GameData.readLeaveTime())
            {
                // Catch-up runs only while energy is below the cap of 10.
                if (GameData.readEnergy() < 10)
                {
                    // Time still owed on the running energy timer: the needed time minus the
                    // seconds counted from the timer start to leaving. Zero or less refills energy
                    // to the full 10.
                    float energyTimeLeft = GameData.readEnergyNeedTime() - (GameData.readLeaveTime() - GameData.readStartCountTime());

                    if (energyTimeLeft <= 0)
                    {
                        GameData.currentEnergy = 10;

                        GameData.setEnergy(GameData.currentEnergy);
                    }
                    else
                    {
                        float elapsedTime = GameData.readLeaveTime() - GameData.readStartCountTime();
                        // One energy per 20 minutes of counted seconds, with the float cast to int
                        // before dividing. Example: 1500 s gives 1500 / 20 = 75, then 75 / 60 = 1
                        // energy, capped at 10 below.
                        int addEnergy = (int)elapsedTime / 20 / 60;
                        if (addEnergy > 0)
                        {
                            GameData.currentEnergy = GameData.readEnergy() + addEnergy;
                            if (GameData.currentEnergy > 10)
                            {
                                GameData.currentEnergy = 10;
                            }
                            GameData.setEnergy(GameData.currentEnergy);
                        }
                        // The remaining time is saved and the count restarts from the leave time,
                        // so the next catch-up measures from there.
                        GameData.energyNeedTime = (int)energyTimeLeft;
                        GameData.setEnergyNeedTime(GameData.energyNeedTime);

                        GameData.startCountTime = GameData.readLeaveTime();
                        GameData.setStartCountTime(GameData.startCountTime);
                    }
                    GameData.saveData();
                }
            }
        }
    }

    /// <summary>
    /// Static, so the global setup runs once per app run even if this scene loads again.
    /// </summary>
    private static bool hasGlobalInit = false;

    public static void globalInit()
    {
        if (hasGlobalInit == true)
            return;

        hasGlobalInit = true;

        // Platform setup comes first and billing last, with the data inits between them.
        Platform.init();

        PlaneData.BattlePlaneDataInit();
        PlaneData.PassengerPlaneDataInit();
        DailyTask.Init();
        PlayerLevel.Init();
        GameData.Init();

        Platform.createBilling();
    }

    private GameObject audioCtrl;
    private void loadAudioController()
    {
        // Instantiates the audio prefab from Resources each time the scene starts.
        audioCtrl = Instantiate(Resources.Load("gameResource/AudioInPlaneShow")) as GameObject;
    }

    private void playMenu()
    {
        if (MonoInstance<AudioController>.instance != null)
        {
            MonoInstance<AudioController>.instance.play(AudioType.Menu);
        }
    }
    
	void Start () 
	{
        loadAudioController();
        isDebuging = false;
        globalInit();

        // On the first start the loading screen stays up for the platform's wait time before the
        // menu music; later starts only wait 0.5 s for the music. Both calls go by method name, so
        // the strings must match the method names.
        if (!Platform.hasWaitFakeLoadingOver)
        {
            Invoke("disableFakeLoading", Platform.lanuchWaitTime);
        }
        else
        {
            Invoke("playMenu", 0.5f);
        }

		int y = System.DateTime.Now.Year;
		int m = System.DateTime.Now.Month;
		int d = System.DateTime.Now.Day;
		// Packs the date as YYYYMMDD in one int, so any change of day gives a value different from
		// the saved one.
		int currentDate = y*10000+m*100+d;
        // is a new day
		if(currentDate != GameData.readCurrentDate())
		{
			isToday = false;
			GameData.currentDate = currentDate;
			GameData.setCurrentDate(currentDate);
			GameData.setHasGetTodayReward(false);
			// the day's three daily tasks, their targets, unclaimed, and the day's counters at 0
			GameData.setTodayTask(DailyTask.GenerateDailyTaskId());
			GameData.setTodayTaskData(DailyTask.GenerateDailyTaskData());
			for(int i=1;i<=3;i++)
			{
				GameData.setIsGetDailyTaskReward(i,false);
			}
			GameData.setTodaySuccessNum(0);
			GameData.setTodayPassengerDis(0);
			GameData.setTodayPassRingNum(0);
			GameData.setTodayPerfectNum(0);
			GameData.setTodaySpecialNum(0);
			GameData.setTodayMaintainNum(0);
			GameData.setTodayUpgradeNum(0);
			GameData.setTodayBattleTaskNum(0);
			GameData.setTodayPassengerLandNum(0);
			GameData.setTodayBuyEnergyNum(0);
			GameData.saveData();
		}
		else
		{
            // it is today!
			isToday = true;
		}

		// After a new-day reset this repeats the reward reset, then marks the day current so
		// isToday reads true for the rest of the session.
		if(!isToday)
		{
			GameData.hasGetTodayReward = false;
			GameData.setHasGetTodayReward(false);
			GameData.saveData();
			isToday = true;
		}

		// Notifications are scheduled only when the player has them enabled; the daily reward
		// notice is told whether today's reward is already taken.
		if(GameData.isNotification)
		{
			Platform.setNotification((int)NotificationType.DailyReward, GameData.readHasGetTodayReward(), 0, "Plane Simulator", Platform.notification[(int)NotificationType.DailyReward]);
			//user have not open this app in 72 hours, so will get a notification to play again
			Platform.setNotification((int)NotificationType.HintLogin, false, 259200000, "Plane Simulator", Platform.notification[(int)NotificationType.HintLogin]);
		}
        Platform.hideFeatureView();
	}

    /// <summary>
    /// Marking the wait as over makes later Start calls go straight to the menu music.
    /// </summary>
    private void disableFakeLoading()
    {
        Platform.disableFakeLoading();
        Platform.hasWaitFakeLoadingOver = true;
        Platform.showFullScreenSmall();
        Invoke("playMenu", 0.5f);
    }
	
	void Update () 
	{
		// Example: a 0.2 s hitch is treated as 1/15 ≈ 0.067 s, so movement that frame covers about
		// a third of the real gap.
		deltaTime = Time.deltaTime;
		if(deltaTime > 1.0f/15)
		{
			deltaTime = 1.0f/15;
		}
	}

	public void HintDurability()
	{
		uicontroller.HintDurability();
	}

	public void BuyEnergy()
	{
		uicontroller.isBuyEnergy = true;
		uicontroller.BuyEnergy();
	}

	public void PersonnalInfo()
	{
		uicontroller.isPersonalInfo = true;
		uicontroller.PersonalInfo();
	}

	public void Setting()
	{
		uicontroller.isSetting = true;
		uicontroller.Setting();
	}

	public void Exit()
	{
		uicontroller.Exit();
		uicontroller.isExit = true;
	}

	public void Sale()
	{
		uicontroller.Sale();
	}

	public void SetState(GameState.State state)
	{
		// preState changes only on a real change, so re-entering the same state keeps the earlier
		// previous state.
		if (state != GameState.state)
		{
		    GameState.preState = GameState.state;
		}
		GameState.state = state;
		
		// A pending shop reason takes over: the new state is already recorded, but the sale or
		// energy shop opens instead of the state's own screen.
		if(uicontroller.saleCauseShop)
		{
		    Sale();
		    return;
		}
		else if(uicontroller.energyCauseShop)
		{
		    BuyEnergy();
		    return;
		}
		
        switch (state)
        {
            case GameState.State.HomePage:
				uicontroller.HomePage();
				
				// First entry of the session, when there was no earlier state.
				if(GameState.preState == GameState.State.NULL)
				{
					if(!GameData.isFirstPlay)
					{						
                          if ( !UIPlanShowController.hasPopDailyReward && 
                              PlaneShowGameManager.canShowDailyBonus && 
                              !Platform.hasGetTodayBonus() )
                          {
                              // This nested call opens the daily reward and makes HomePage the
                              // previous state; the rest of this case then carries on.
                              SetState(GameState.State.DailyReward);
							UIPlanShowController.hasPopDailyReward = true;
						}
						
						if(!UIPlanShowController.hasPopSale && GameData.readIsOnSale())
						{
                            // The sale pops now only if no daily reward is pending, because it was
                            // claimed or cannot be shown; otherwise it waits for the DailyReward
                            // branch below.
                            if ((PlaneShowGameManager.canShowDailyBonus && Platform.hasGetTodayBonus()) ||
                                !PlaneShowGameManager.canShowDailyBonus)
                            {
                                Sale();
                                UIPlanShowController.hasPopSale = true;
                            }
						}
					}
					else
					{
						//first time logging
						Platform.flurryEvent_onPlayerLevel(1);
						Platform.flurryEvent_onBuyPlane(true, 1);
						Platform.flurryEvent_onBuyPlane(false, 1);
						Platform.flurryEvent_onPlaneLevel(true, 1, 1);
						Platform.flurryEvent_onPlaneLevel(false, 1, 1);
					}
				}
				else if(GameState.preState == GameState.State.DailyReward)
				{
					// Coming back from the daily reward, the deferred sale pops once.
					if(!UIPlanShowController.hasPopSale && GameData.readIsOnSale())
					{
						Sale();
						UIPlanShowController.hasPopSale = true;
					}
                }
                // The scene must be built before the camera switch: ShowHomePage sets the home
                // camera's plane, which HomeCamera.Init then looks at.
                SceneManagerOnPlaneShow.instance.ShowHomePage();
                CameraManager.instance.ToHome();
                break;
            case GameState.State.PlaneShow:
                // ShowHanger fills the warehouse references that the show camera's Init then
                // switches on.
                SceneManagerOnPlaneShow.instance.ShowHanger();
                CameraManager.instance.ToPlaneShow();
				uicontroller.PlaneShow();

                if (MonoInstance<TurtorialManager>.instance != null)
                {
                    MonoInstance<TurtorialManager>.instance.onPlaneShowNext();
                }

				// On first play the daily reward waits until that tutorial step is passed;
				// hasPopDailyReward keeps it to one popup.
				if(GameData.isFirstPlay && !UIPlanShowController.hasPopDailyReward && canShowDailyBonus && !Platform.hasGetTodayBonus() && GameData.hasPassTurtorial[(int)TurtorialType.PlaneShowNext])
				{
                    SetState(GameState.State.DailyReward);
					UIPlanShowController.hasPopDailyReward = true;
				}
				else
				{
					// Otherwise the sale pops once the reward is out of the way; failing that, the
					// battle-plane hint shows when the start notification is not up.
					if(GameData.isFirstPlay && (UIPlanShowController.hasPopDailyReward || !canShowDailyBonus || Platform.hasGetTodayBonus()) && GameData.isOnSale && !UIPlanShowController.hasPopSale && GameData.hasPassTurtorial[(int)TurtorialType.PlaneShowNext])
					{
						Sale();
                        UIPlanShowController.hasPopSale = true;
					}
                    else if (!instance.uicontroller.isHintStartNotification && GameData.hasPassTurtorial[(int)TurtorialType.HintEnterPassenger])
                    {
                        //hint to select battle plane
                        if (MonoInstance<TurtorialManager>.instance != null)
                        {
                            MonoInstance<TurtorialManager>.instance.onHintToBattlePlane();
                        }
                    }
				}
                break; ;
			case GameState.State.MyPlane:
				uicontroller.MyPlane();
				break;
			// SelectTask and CurrentTask only record the state.
			case GameState.State.SelectTask:
				break;
			case GameState.State.DailyTask:
				uicontroller.DailyTask();
				break;
			case GameState.State.CurrentTask:
				break;
			case GameState.State.Shop:
				uicontroller.BuyCoin();
				break;
			case GameState.State.DailyReward:
				uicontroller.DailyReward();
				break;
			default:
				break;
		}
	}
}
