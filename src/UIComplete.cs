/*
 * Shows the end-of-mission result panel. Show fills it from the passenger or battle plane's
 * outcome, adds rewards, flight time and level progress to GameData, saves, and may trigger a
 * full-screen ad. Update then drops the panel from y=1 to y=0 and handles retry, back-to-menu and
 * Escape, sending a pending level-up to GameManager.LevelUp first. Hide deactivates and destroys
 * the panel, and OnDestroy clears the static instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIComplete : MonoBehaviour
{
	
	public Button retry;
	public Button complete;
	public GUIText playerLevel;
	public GUIText playerTitle;
	public GUIText cash;
	public GUIText time;
	public GUIText exp;
    public GUIText hitrate;
	/// <summary>
	/// Fractional cash bonus for master-level battle wins; 0.5 adds half the task's cash.
	/// </summary>
	public float add_reward;
	public Transform fail;
	public Transform success;
	
	public float add_speed;
	private float wantedPosy;
	private float originPosy = 1;
	private float currentSpeed;
	private bool hasShow;
	
	public GameObject ace;
	public GUIText aceValue;
	
	public GUITexture activeLevel;
	
	/// <summary>
	/// Set false on retry, and true only when leaving to the menu while a level-up is pending.
	/// </summary>
	public static bool isComplete = false;
	

	public GUIText failReason;
	
	public static UIComplete instance;
	
	/// <summary>
	/// Set by levelUp during Show and cleared by whichever button handler routes to
	/// GameManager.LevelUp.
	/// </summary>
	private bool isLevelUp;
	
	public List<Button> allBts = new List<Button>();
   
    private void Awake()
    {
		instance = this;
        // Passing true also collects inactive child buttons, so DisableButton and EnableButton
        // reach hidden ones too.
        Button[] tArray = this.GetComponentsInChildren<Button>(true);
        for(int i = 0; i < tArray.Length; ++i)
        {
            allBts.Add(tArray[i]);
        }
        // Needs GameManager.instance to exist before this Awake runs.
        retry.BtCamera = GameManager.instance.cameraMain;
        complete.BtCamera = GameManager.instance.cameraMain;
    }

    private void OnDestroy()
    {
        instance = null;
    }
    
    public void DisableButton()
    {
        for(int i = 0; i < allBts.Count; ++i)
        {
            Button tBt = allBts[i];
            if(tBt != null)
            {
                tBt.isAccepetInput = false;
            }
        }
    }

    public void EnableButton()
    {
        for(int i = 0; i < allBts.Count; ++i)
        {
            Button tBt = allBts[i];
            if(tBt != null)
            {
                tBt.isAccepetInput = true;
            }
        }
    }
    
	private void levelUp()
	{
		// Checks for at most one level per call, so exp worth several levels is handled one level
		// per result screen.
		if(PlayerLevel.IsLevelUp(GameData.player_level))
		{
			GameData.player_level ++;
			GameData.setPlayerLevel(GameData.player_level);
			
			//levelUp flurry
			Platform.flurryEvent_onPlayerLevel(GameData.player_level);
			
			GameData.gold++;
			GameData.setGold(GameData.gold);
			
			//player title
			if(PlayerLevel.GetPlayerTitle(GameData.player_level).CompareTo(string.Empty) != 0)
			{
				GameData.playerTitle = PlayerLevel.GetPlayerTitle(GameData.player_level);
				GameData.setPlayerTitle(GameData.playerTitle);
			}
			
			//player icon
			if(PlayerLevel.GetPlayerIcon(GameData.player_level) != 0)
			{
				GameData.playerIcon = PlayerLevel.GetPlayerIcon( GameData.player_level);
				GameData.setPlayerIcon( GameData.playerIcon);
			}
			
			PlayerLevel.ResetExpAfterLevelUp(GameData.player_level);
			
			
			isLevelUp = true;
			
			GameData.saveData();
		}
	}
	
	private void Update()
	{
        // An Escape press that closes the small full-screen ad returns early, so the same press
        // does not also leave the panel.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(Platform.isFullScreenSmallShowing())
            {
                Platform.hideFullScreenSmall();
                return;
            }
        }
        // Retry is checked first. If both buttons are clicked in one frame, complete.isClick stays
        // set and is handled on the next frame.
        if(retry.isClick)			//重试
		{
			retry.isClick = false;
			
			isComplete = false;
			
			if(TaskData.isPassengerTask)
			{
				Platform.flurryEvent_onRetry(TaskData.passengerTask[TaskData.currentPassengerTask].levelID);
			}
			else
			{
				Platform.flurryEvent_onRetry(TaskData.battleTask[TaskData.currentBattleTask].levelID);
			}
			
			if(isLevelUp)
			{
				isLevelUp = false;
				
				GameManager.instance.LevelUp();
			}
			else
			{
				GameData.saveData();
				GameData.saveAllData();
				
				GameManager.instance.ResetTime();
				GameManager.instance.Retry();
			}
			
		}
		else if(complete.isClick || Input.GetKeyDown(KeyCode.Escape))		//回到菜单
		{
			// During the tutorial the click flag is not cleared, so the request stays pending and
			// runs once the tutorial ends.
			if(!MonoInstance<TurtorialManager>.instance.isInTurtorial)
			{
				complete.isClick = false;
				
				Platform.hideFeatureView();
				
				if(isLevelUp)
				{
					isLevelUp = false;
					
					isComplete = true;
					
					GameManager.instance.LevelUp();
				}
				else
				{
					// Until the rate prompt has been shown, leaving destroys this panel and opens
					// the rate dialog instead of the menu.
					if(GameData.hasShowRate[0])
					{
						GameData.saveData();
						GameData.saveAllData();

						GameManager.instance.ResetTime();
						GameManager.instance.Menu();
					}
					else
					{
						Hide();
						GameManager.instance.uiCtrl.rate();
					}
				}
			}
		}
		
		// Keeps the panel falling each frame until ItemDown reaches y=0.
		if(!hasShow)
		{
			ItemDown();
		}
	}
	
	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		// Restarts the drop from originPosy, which is 1.
		hasShow = false;
		
		if(FXManager.instance != null)
		{
			FXManager.instance.stopAll();
		}
		
		transform.position = new Vector3(0, originPosy, 0);
		
		// A passenger plane takes precedence. The battle branch runs only when no passenger plane
		// exists.
		if(PassengerPlane.instance != null)
		{
			float t = GameManager.instance.passengerTime.hasPassTime;
			// Splits seconds into minutes, seconds and hundredths. For example, t=125.678 gives 2,
			// 5 and 12567 % 100 = 67, shown as 02:05:67.
			int minute = ((int)t / 60);
			int sec = ((int)t % 60);
			int msec = ((int)(t * 100) % 100);
			if(msec >= 100)
				msec = 0;
			
			time.text = "Time      " + minute.ToString("00") + ":" + sec.ToString("00") + ":" + msec.ToString("00");
			
	        if(PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand)
	        {
	            hitrate.text = "Distance  " + ((int)PassengerPlane.instance.flyDistance).ToString();
	        }
	        else if(PlayingMethod.method != PlayingMethod.Method.PassengerForceLanding)
	        {
	            hitrate.text = "Task  " + GoalController.hasGotGoalNum + " / " + GoalController.goalNum;
	        }
	        if(PassengerPlane.instance.isSuccess)							//如果胜利
			{
				if(MonoInstance<AudioController>.instance != null)
				{
					MonoInstance<AudioController>.instance.stopAll();
					MonoInstance<AudioController>.instance.play(AudioType.Complete);
				}
				cash.text = "+" + TaskData.passengerTask[TaskData.currentPassengerTask].reward_cash;
				exp.text = "EXP   +" +TaskData.passengerTask[TaskData.currentPassengerTask].reward_xp;
				success.gameObject.SetActiveRecursively(true);
				fail.gameObject.SetActiveRecursively(false);
                if(PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
                {
                    hitrate.gameObject.SetActiveRecursively(false);
                }
                // Retry is hidden after a win, so only the complete button or Escape can leave.
                retry.gameObject.active = false;
	
				GameData.exp += TaskData.passengerTask[TaskData.currentPassengerTask].reward_xp;
				// At max level, exp is capped at 189999.
				if(GameData.player_level == PlayerLevel.maxLevel && GameData.exp >= 189999)
				{
					GameData.exp = 189999;
				}
			
				
				GameData.money += TaskData.passengerTask[TaskData.currentPassengerTask].reward_cash;
				GameData.taskSuccessNum ++;
				GameData.setTaskSuccessNum(GameData.taskSuccessNum);
				
				Platform.flurryEvent_onGameVictory(TaskData.passengerTask[TaskData.currentPassengerTask].levelID);
			}
			else															//如果失败
			{
				if(MonoInstance<AudioController>.instance != null)
				{
					MonoInstance<AudioController>.instance.stopAll();
					MonoInstance<AudioController>.instance.play(AudioType.Fail);
				}
				
				fail.gameObject.SetActiveRecursively(true);
				success.gameObject.SetActiveRecursively(false);
				
				//when fuel shortage
                if(GameManager.instance.failReason == GameManager.FailReason.LackOil)
                {
                    if(PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand || PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
                    {
                        failReason.text = "Aircraft fuel shortage!\nFailed to reach target airport!";
                    }
                    else
                    {
                        failReason.text = "Aircraft fuel shortage!\nTask:" + GoalController.hasGotGoalNum + "/" + GoalController.goalNum;
                    }
                }
                else
                {
                    if(PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand || PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
                    {
                        failReason.text = "Airplane Crashed!\nFailed to reach target airport!";
                    }
                    else
                    {
                        failReason.text = "Airplane Crashed!\nTask:" + GoalController.hasGotGoalNum + "/" + GoalController.goalNum;
                    }
                }
				Platform.flurryEvent_onGameFail(TaskData.passengerTask[TaskData.currentPassengerTask].levelID);
			}
			
			// The ace bonus never applies to passenger tasks.
			ace.gameObject.SetActiveRecursively(false);
			
			GameData.setMoney(GameData.money);
			GameData.setExperence(GameData.exp);
			
			// Flight time accumulates on both win and loss.
			GameData.fly_time += t;
			GameData.setFlyTime(GameData.fly_time);
			
		}
		else if(BattlePlane.instance != null)
		{
			float t = UITimeCount.hasPassedTime;
			int minute = ((int)t / 60);
			int sec = ((int)t % 60);
			int msec = ((int)(t * 100) % 100);
			if(msec >= 100)
				msec = 0;
			
			time.text = "Time      " + minute.ToString("00") + ":" + sec.ToString("00") + ":" + msec.ToString("00");
			
	        if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
	        {
	            hitrate.text = "Distance  " + ((int)BattlePlane.instance.flyDistance).ToString();
	        }
	        else
	        {
	            hitrate.text = "Task  " + GoalController.hasGotGoalNum + " / " + GoalController.goalNum;
	        }
			//if success
			if(BattlePlane.instance.isSuccess)
			{
				if(MonoInstance<AudioController>.instance != null)
				{
					MonoInstance<AudioController>.instance.stopAll();
					MonoInstance<AudioController>.instance.play(AudioType.Complete);
				}

				success.gameObject.SetActiveRecursively(true);
				fail.gameObject.SetActiveRecursively(false);
                if(PlayingMethod.method == PlayingMethod.Method.BattlePassRing)
                {
                    hitrate.gameObject.SetActiveRecursively(false);
                }
				retry.gameObject.active = false;
				
				exp.text = "EXP   +" + TaskData.battleTask[TaskData.currentBattleTask].reward_xp;
				
				int task_reward = TaskData.battleTask[TaskData.currentBattleTask].reward_cash;
				
				// Example: reward_cash 100 with add_reward 0.5 shows 50 as the ace bonus and
				// credits 150.
				if(BattlePlane.instance.isMasterLevel)
				{
					ace.SetActiveRecursively(true);
					aceValue.text = ((int)(task_reward * add_reward)).ToString();
					task_reward = (int)(task_reward * (1 + add_reward));
					
				}
				else
				{
					ace.SetActiveRecursively(false);
				}
				
                // These modes hide the time and ace rows, but a master win still gets the larger
                // reward.
                if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal || PlayingMethod.method == PlayingMethod.Method.BattleFighting)
                {
                    time.gameObject.SetActiveRecursively(false);
					ace.gameObject.SetActiveRecursively(false);
                }

				cash.text = "+" + task_reward;
				
				GameData.exp += TaskData.battleTask[TaskData.currentBattleTask].reward_xp;
				if(GameData.player_level == PlayerLevel.maxLevel && GameData.exp >= 189999)
				{
					GameData.exp = 189999;
				}
				GameData.money += task_reward;
				GameData.taskSuccessNum ++;
				GameData.setTaskSuccessNum(GameData.taskSuccessNum);
				
				Platform.flurryEvent_onGameVictory(TaskData.battleTask[TaskData.currentBattleTask].levelID);
			}
			else
			{
				if(MonoInstance<AudioController>.instance != null)
				{
					MonoInstance<AudioController>.instance.stopAll();
					MonoInstance<AudioController>.instance.play(AudioType.Fail);
				}
				
				fail.gameObject.SetActiveRecursively(true);
				success.gameObject.SetActiveRecursively(false);
				
				if(GameManager.instance.failReason == GameManager.FailReason.PlaneDestroy)		//crush plane
				{
                    if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
                    {
					    failReason.text = "Airplane Crashed!\nFailed to reach target airport!";
                    }
                    else if(PlayingMethod.method == PlayingMethod.Method.BattlePassRing)
                    {
					    failReason.text = "Airplane Crashed!";
                    }
                    else
                    {
					    failReason.text = "Airplane Crashed!\nTask:" + GoalController.hasGotGoalNum + "/" + GoalController.goalNum;
                    }
				}
				else if(GameManager.instance.failReason == GameManager.FailReason.NoTime)			//no time
				{
					failReason.text = "You are out of time\nquest failed!";
				}
				else																				//not in target time
				{
					// Any fail reason other than PlaneDestroy or NoTime is treated as missing the
					// target time, shown next to the player's time in the same format.
					float targetT = TaskData.battleTask[TaskData.currentBattleTask].maxTime;
					int targetM = ((int)targetT / 60);
					int targetS = ((int)targetT % 60);
					int targetMS = ((int)(targetT * 100) % 100);
					
					failReason.text = "Target time:  " + targetM.ToString("00") + ":" + targetS.ToString("00") + ":" + targetMS.ToString("00") +
										"\nYour time:    " + minute.ToString("00") + ":" + sec.ToString("00") + ":" + msec.ToString("00");
					
				}
				
				Platform.flurryEvent_onGameFail(TaskData.battleTask[TaskData.currentBattleTask].levelID);
			}
			
			GameData.setExperence(GameData.exp);
			GameData.setMoney(GameData.money);
			
			GameData.fly_time += t;
			GameData.setFlyTime(GameData.fly_time);
		}
		
		
		// Runs after exp has been added, so the level check sees this mission's reward.
		playerLevelShow();
		
		GameData.saveData();
		
		GameManager.endCount++;
		// Every EndCountShowAds results trigger an ad, but only once the battle-plane tutorial is
		// passed. Until then the counter keeps growing and is reset only when the ad is shown.
		if(GameManager.endCount >= GameManager.EndCountShowAds && GameData.hasPassTurtorial[(int)TurtorialType.EnterBattlePlane])
		{
			GameManager.endCount = 0;
			Platform.showFullScreenSmall();
		}


		// Paired with hideFeatureView in Hide and in the complete handler.
		Platform.showFeatureView(FeatureViewPosType.MIDDLE);
	}
	
	/// <summary>
	/// Width of the level bar at full progress, before screen scaling.
	/// </summary>
	public float fullWidth;
	private void playerLevelShow()
	{
		levelUp();
		
		playerLevel.text = GameData.player_level.ToString();
		playerTitle.text = GameData.playerTitle;
		
		float levelUpRate = PlayerLevel.GetLevelUpRate(GameData.player_level);
		// Example: rate 0.4, fullWidth 200 and screen scale 1.5 give a 120-pixel bar. The existing
		// height is kept.
		float pixel = levelUpRate * fullWidth * UIadjustScreen.screenScale.x;
		activeLevel.pixelInset = new Rect(0, 0, pixel, activeLevel.pixelInset.height);
		
	}
	
	private void ItemDown()
	{
		float posy = transform.position.y;
		
		// Accelerating fall: speed grows by add_speed each second, and position drops by the
		// current speed.
		currentSpeed += GameManager.deltaTime * add_speed;
		
		posy -= currentSpeed * GameManager.deltaTime;
		
		// Clamps at y=0 and stops further ItemDown calls from Update.
		if(posy < 0)
		{
			posy = 0;
			hasShow = true;
		}
		
		transform.position = new Vector3(0, posy, 0);

	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);

		Platform.hideFeatureView();
		
		// Destroying the object triggers OnDestroy, which clears instance.
		Destroy(gameObject);
	}
}
