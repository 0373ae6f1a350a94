/*
 * Keeps the player's settings, currency, progress, per-plane state, daily-task counters, sale
 * flags and tutorial flags in public static fields, and mirrors each one to a PlayerPrefs key.
 * Most read methods load a key, usually with a fixed default when it is absent, into the matching
 * field and return it. Each set method updates the field and writes the key, and saveData flushes
 * PlayerPrefs to disk. Init must run before any per-plane, daily-task, tutorial or rating
 * accessor, because it builds the indexed key names those accessors look up and then loads every
 * value. saveAllData pushes the in-memory values of most fields back through their setters and
 * saves once.
 */
using UnityEngine;


public class GameData : MonoBehaviour
{
	/// <summary>
	/// Screen width in pixels at or above which readIsGoodDevice reports a good device; for example
	/// a width of 800 qualifies and 720 does not.
	/// </summary>
	public const int goodDevicesWidth = 799;
	/// <summary>
	/// Starts true until readIsGoodDevice, the first call in Init, replaces it from the current
	/// Screen.width.
	/// </summary>
	public static bool isGoodDevice = true;


	/// <summary>
	/// These counts size every per-plane array below. Static initializers run in textual order, so
	/// the counts must stay declared above those arrays, or the arrays would be sized from a
	/// still-zero value.
	/// </summary>
	public static int passengerPlaneNum = 12;
	/// <summary>
	/// Valid battle plane ids run from 1 to this count, because every battle accessor indexes with
	/// planeid-1.
	/// </summary>
	public static int battlePlaneNum = 12;


	/// <summary>
	/// Each setting below comes as a key, a raw int switch and a bool. The switch holds 1 or 0 as
	/// last read from PlayerPrefs; the setters update only the bool and the stored key, not the
	/// switch.
	/// </summary>
	public static string IS_GRAVITY = "isGravity";
	public static int gravitySwitch = 0; 	// this value is to decide whether gravity is start up
	public static bool isGravityContrl = false;

	public static string IS_MUSIC = "isMusic";
	public static int musicSwitch = 1;//  this value is to decide whether music is start up
	public static bool isMusic = true;

	public static string IS_SOUND = "isSound";
	public static int soundSwitch = 1;
	public static bool isSound = true;

	public static string IS_NOTIFICATION = "isNotification";
	/// <summary>
	/// Notifications default off, unlike music and sound which default on, so a fresh install
	/// starts with notificationSwitch 0.
	/// </summary>
	public static int notificationSwitch = 0; 
	public static bool isNotification = false;

	public static string PASSENGER_PLANE_ID = "passengerPlaneId";
	/// <summary>
	/// A missing key reads back as 1, the same plane id that Init marks as bought.
	/// </summary>
	public static int currentPassengerPlane = 1; // use id to represent the current chosen planes

	public static string BATTLE_PLANE_ID = "battlePlaneId";
	public static int currentBattlePlane = 1; // use id to represent the current chosen planes
	

	/// <summary>
	/// These key names are null until Init fills them as "passengerPlane"+(i+1)+"Level", so index i
	/// holds plane id i+1.
	/// </summary>
	public static string[] PASSENGER_PLANE_LEVEL_ID = new string[passengerPlaneNum];
	/// <summary>
	/// Level per passenger plane at index id-1; a missing key reads as level 1.
	/// </summary>
	public static int[] passengerLevelId = new int[passengerPlaneNum];

	public static string[] BATTLE_PLANE_LEVEL_ID = new string[battlePlaneNum];
	public static int[] battlePlaneLevelId = new int[battlePlaneNum];


	/// <summary>
	/// 1 means owned and 0 not owned. setIsBattlePlaneBuy refuses any other value, and reads
	/// default to 0, so a plane with no stored value counts as not owned.
	/// </summary>
	public static string[] IS_BATTLE_PLANE_BUY = new string[battlePlaneNum];
	public static int[] isBattlePlaneBuy = new int[battlePlaneNum];

	public static string[] IS_PASSENGER_PLANE_BUY = new string[passengerPlaneNum];
	public static int[] isPassengerPlaneBuy = new int[passengerPlaneNum];



	public static string[] PASSENGER_PLANE_DURABILITY = new string[passengerPlaneNum];
	/// <summary>
	/// When no durability is stored, the read defaults to the plane's maximum from PlaneData for
	/// its current level.
	/// </summary>
	public static int[] passengerPlaneDurability = new int[passengerPlaneNum];

	public static string[] BATTLE_PLANE_DURABILITY = new string[battlePlaneNum];
	public static int[] battlePlaneDurability = new int[battlePlaneNum];



	/// <summary>
	/// money and gold are read from Platform first and fall back to these PlayerPrefs keys only
	/// when Platform returns a negative value.
	/// </summary>
	public static string MONEY = "money";
	public static int money = 0;

	public static string GOLD = "gold";
	public static int gold = 0;


	public static string ENERGY = "energy";
	/// <summary>
	/// Energy is 10 both before Init and when no value is stored.
	/// </summary>
	public static int currentEnergy = 10; 

	public static string IS_UNLIMITED_ENERGY = "unlimitedenergy";
	public static int unlimitedEnergySwitch = 0; 
	public static bool isUnlimitedEnergy = false;


	public static string EXPERENCE = "experence";
	public static int exp = 0; 

	public static string PLAYER_LEVEL = "player_level";
	public static int player_level = 1;

	public static string FLY_NUMBER = "fly_times";
	public static int fly_number = 0;

	public static string FLY_TIME = "fly_time";
	/// <summary>
	/// fly_time is stored with the PlayerPrefs float accessors, unlike the other counters, which
	/// are ints.
	/// </summary>
	public static float fly_time = 0;
	
	public static string SUCCESS_NUMBER = "success_get_number";
	public static int success_number = 0;

	public static string HAS_HINT_NOTIFICATION = "hashintnotification";
	public static int hintNotificationSwitch = 0;
	public static bool hasHintNotification = false;

	public static string PLAYER_TITLE = "player_title";
	/// <summary>
	/// An empty string is both the initial value and the read default when no title is stored.
	/// </summary>
	public static string playerTitle = string.Empty;
	
	public static string PLAYER_ICON = "player_icon";
	public static int playerIcon = 0;
	
	



	public static string[] IS_PASSENGER_PLANE_MAINTAIN = new string[passengerPlaneNum];
	/// <summary>
	/// Raw 0/1 from the last read. setIsPassengerPlaneMaintaining changes only the bool array and
	/// the key, so this switch can lag behind the bool.
	/// </summary>
	public static int[] passengerPlaneMaintainSwitch = new int[passengerPlaneNum];
	public static bool[] isPassengerPlaneMaintain = new bool[passengerPlaneNum]; // this variable is to decide whether the current passenger plane is maintaining


	public static string[] IS_BATTLE_PLANE_MAINTAIN = new string[battlePlaneNum];
	public static int[] battlePlaneMaintainSwitch = new int[battlePlaneNum];
	public static bool[] isBattlePlaneMaintain = new bool[battlePlaneNum]; // this variable is to decide whether the current battle plane is maintaining


	//========================================================================================================
	// this is for daily task

	public static string[] DAILY_TASK_ID = new string[3];
	/// <summary>
	/// Three daily task slots. readTodayTask and setTodayTask walk this array's length, so an array
	/// passed to setTodayTask needs at least three entries.
	/// </summary>
	public static int[] dailyTaskId = new int[3];// use this value to decide the three daily task


	public static string[] DAILY_TASK_DATA = new string[3];
	public static int[] dailyTaskData = new int[3];// use this to decide the completion of the task

	public static string CURRENT_DATE = "currentdate";
	public static int currentDate = 0; //current data is (year*10000+month*100+day)

	public static string TODAY_SUCCESS_NUMBER = "todaysuccess";
	/// <summary>
	/// Each daily counter below defaults to 0. saveAllData does not write them, so they persist
	/// only when their own set method runs.
	/// </summary>
	public static int todaySuccessNumber = 0;

	public static string TODAY_PASSENGER_DISTANCE = "todaypassengerdis";
	public static int todayPassengerDis = 0;


	public static string TODAY_PASS_RING_NUMBER = "todayPassringnum";
	public static int todayPassRingNum = 0;

	public static string TODAY_PERFECT_NUMBER = "todayperfectnum";
	public static int todayPerfectNum = 0;

	public static string TODAY_SPECIAL_NUMBER = "todayspecialnum";
	public static int todaySpecialNum = 0;

	public static string TODAY_MAINTAIN_NUMBER = "todaymaintainnum";
	public static int todayMaintainNum = 0;

	public static string TODAY_UPGRADE_NUMBER = "todayupgradenum";
	public static int todayUpgradeNum = 0;

	//battle plane
	public static string TODAY_BATTLE_TASK_NUMBER = "todaybattlenum";
	public static int todayBattleTaskNum = 0;

	//passenger plane success number
	public static string TODAY_PASSENGER_LAND_NUMBER = "todaypassengerlandnum";
	public static int todayPassengerLandNum = 0;

	public static string TODAY_BUY_ENERGY_NUMBER = "todaybuyenergynum";
	public static int todayBuyEnergyNum = 0;


	public static string[] IS_GET_DAILYTASK_REWARD = new string[3];
	/// <summary>
	/// Indexed by slot 0..2, while the accessors take a 1-based dailytaskId and subtract one.
	/// </summary>
	public static int[] getDailyTaskRewardSwitch = new int[3];
	public static bool[] isGetDailyTaskReward = new bool[3]; // this value is to record whether the task is get reward


	public static string IS_FIRST_DAILY_TASK = "isfirstdailytask";
	public static bool isFirstDailyTask = true; //this value is to judge wheter the first time in playing a game
	/// <summary>
	/// readIsFirstDailyTask defaults this to 1, so a fresh install reads isFirstDailyTask as true.
	/// </summary>
	public static int firstDailyTAskSwitch = 1;

	public static string HAS_GET_TODAY_REWARD = "hasgettodayreward";
	public static bool hasGetTodayReward = false; // this value is to decide whether he has got the reward of the day

	/// <summary>
	/// Raw value from the last readHasGetTodayReward; setHasGetTodayReward does not update it.
	/// </summary>
	public static int hasgetTodayRewardSwitch = 0;

	public static string HAS_GET_PLANE_REWARD = "hasGetPlaneReward";
	public static bool hasGetPlaneReward = false;
	/// <summary>
	/// Starts at 1, but readHasGetPlaneReward overwrites it using a stored default of 0, so after
	/// Init a fresh install has hasGetPlaneReward false.
	/// </summary>
	public static int hasGetPlaneRewardwitch = 1;


	//===========================================================================
	//This is for the maintain plane
	public static string START_COUNT_TIME = "startcounttime";
	public static long startCountTime = 0; // record the plane maintain plane time at this scene

	

	public static string[] PASSENGER_PLANE_UPGRADE_NUMBER = new string[passengerPlaneNum];
	public static int[] passengerPlaneUpgradeNum = new int[passengerPlaneNum]; // this is to record the upgrade number


	public static string[] BATTLE_PLANE_UPGRADE_NUMBER = new string[battlePlaneNum];
	public static int[] battlePlaneUpgradeNum = new int[battlePlaneNum]; // record the upgrade number


	public static string[] PASSENGER_PLANE_START_MAINTAIN_TIME = new string[passengerPlaneNum];
	public static long[] passengerPlaneStartMaintainTime = new long[passengerPlaneNum]; // record the plane maintain plane time at last scene, this is for maintain plane

	public static string[] BATTLE_PLANE_START_MAINTAIN_TIME = new string[battlePlaneNum];
	public static long[] battlePlaneStartMaintainTime = new long[battlePlaneNum];



	//=========================================================================
	//this is for our discount flash sale

	public static string HAS_BUY_AUTO_LANDING = "hasbuyautolanding";
	public static int hasBuyAutoLandingSwitch = 0;
	public static bool hasBuyAutoLanding = false;


	public static string START_SALE_TIME = "startsaletime";
	/// <summary>
	/// Sale start time, stored as a string like the other long timestamps.
	/// </summary>
	public static long startSaleTime = 0;

	public static string IS_ON_SALE = "isonsale";
	/// <summary>
	/// The sale defaults to on: both the initial bool and the read default are true/1.
	/// </summary>
	public static bool isOnSale = true;
	public static int onSaleSwitch = 1;

	public static string HAS_BUY_SALE = "habuysale";
	public static bool hasBuySale = false;
	/// <summary>
	/// hasBuySale is persisted only by setHasBuySale; saveAllData does not write it.
	/// </summary>
	public static int buySaleSwitch = 0;

	public static string IS_START_SALE = "isstartsale";
	public static bool isStartSale = false;
	public static int startSaleSwitch = 0;


	//======================================================================
	// this is for the current time left to resume

	public static string[] PASSENGER_MAINTAIN_NEED_TIME = new string[passengerPlaneNum];
	/// <summary>
	/// Remaining time per plane as an int, indexed by id-1, with a read default of 0.
	/// </summary>
	public static int[] passengerMaintainNeedTime = new int[passengerPlaneNum];

	public static string[] BATTLE_MAINTAIN_NEED_TIME = new string[battlePlaneNum];
	public static int[] battleMaintainNeedTime = new int[battlePlaneNum];

	public static string ENERGY_NEED_TIME = "energyneedtime";
	public static int energyNeedTime = 0;



    //========================================================================
    // this is for tutorial

	public static string[] HAS_PASS_CURRENTTURTORIAL = new string[TurtorialManager.TurtorialCount];  // every tutorial there is only one key, the key is "haspassturtorial"
	/// <summary>
	/// These arrays are sized by TurtorialManager.TurtorialCount and indexed from 0 by their
	/// accessors, while Init stores key "haspassturtorial"+(i+1) at index i.
	/// </summary>
	public static int[] hasTurTorialSwitch = new int[TurtorialManager.TurtorialCount];
	public static bool[] hasPassTurtorial = new bool[TurtorialManager.TurtorialCount];

	public static string TASK_SUCCESS_NUM = "tasksuccessnum";
	public static int taskSuccessNum = 0;

	public static string[] HAS_SHOW_RATE = new string[3];
	/// <summary>
	/// Rating prompt flags for indexes 0..2. Their keys end in the 0-based index, unlike the plane
	/// keys, which use i+1.
	/// </summary>
	public static bool[] hasShowRate = new bool[3];

	public static string HAS_RATE = "hasrate";
	public static bool hasRate = false;

	public static string HAS_TUTORIAL_BATTLE_FLY_COUNT = "hastutorial";
	/// <summary>
	/// Despite the has prefix this is an int count, read with a default of 0.
	/// </summary>
	public static int hasTutorialBattleFlyCount = 0;

	public static string IS_FIRST_PLAY = "isfirstplay";
	/// <summary>
	/// Defaults to true when no value is stored, so a fresh install counts as a first play.
	/// </summary>
	public static bool isFirstPlay = true;

	//========================================================================
	//this is for notification
	public static string LEAVE_TIME = "leaveTime";
	/// <summary>
	/// Stored as a decimal string and parsed with long.Parse on read; a stored string that is not
	/// an integer makes the read throw FormatException.
	/// </summary>
	public static long leaveTime = 0;



	//=============================================================================
	public static string HAS_HIT_MOREGAME = "hashitmoregame";
	public static int hitMoreGameSwitch = 0;
	public static bool hasHitMoreGame = false;
	
	public static bool readHasHitMoreGame()
	{
		// A missing key reads as 0, so hasHitMoreGame stays false until setHasHitMoreGame(true)
		// has been stored.
		hitMoreGameSwitch = PlayerPrefs.GetInt(HAS_HIT_MOREGAME,0);
		return hasHitMoreGame = (hitMoreGameSwitch == 1) ? true:false;
		
	}
	public static void setHasHitMoreGame(bool temp)
	{
		
		hasHitMoreGame = temp;
		// Like every setter here, this changes PlayerPrefs only in memory; the value reaches disk
		// on the next saveData or saveAllData.
		PlayerPrefs.SetInt(HAS_HIT_MOREGAME,hasHitMoreGame?1:0);
	}

	/// <summary>
	/// Nothing is stored. The check is recomputed from the current screen width on every call and
	/// sets isGoodDevice as a side effect.
	/// </summary>
	public static bool readIsGoodDevice()
	{
		if(Screen.width >= goodDevicesWidth)
		{
			isGoodDevice = true;
			return true;
		}
		else
		{
			isGoodDevice = false;
			return false;
		}
	}

	//==================================================================================================

	public static void Init()
	{

		//good device
		readIsGoodDevice();
		// Init order matters: the device and more-game flags come first, then the plane loops
		// build each key before reading it, since every per-plane read indexes a key array that is
		// null until it is filled here.
		readHasHitMoreGame();

		// passenger and battle plane
		for(int i=0;i<passengerPlaneNum ; i++)
		{
			// Index i gets the keys for plane id i+1; for i = 0 these are passengerPlane1Level,
			// ispassenger1Buy, passengerPlane1Durability and so on.
			PASSENGER_PLANE_LEVEL_ID[i] = "passengerPlane"+(i+1)+"Level";
			IS_PASSENGER_PLANE_BUY[i] = "ispassenger"+(i+1)+"Buy";
			PASSENGER_PLANE_DURABILITY[i] = "passengerPlane"+(i+1)+"Durability";
			IS_PASSENGER_PLANE_MAINTAIN[i]  = "ispassenger"+(i+1)+"maintain";
			PASSENGER_PLANE_UPGRADE_NUMBER[i] = "passengerplane"+(i+1)+"upgradenum";
			PASSENGER_PLANE_START_MAINTAIN_TIME[i] = "passengerplane"+(i+1)+"startmaintaintime";
			PASSENGER_MAINTAIN_NEED_TIME[i] = "passenger" + (i+1) + "maintaintime";

			// The reads take the 1-based id. readPassengerPlaneDurability reads the level itself
			// to choose its default maximum, so the level key must already exist, which the
			// assignments above ensure.
			readIsPassengerPlaneBuy(i+1);
			readIsPassengerPlaneMaintaining(i+1);
			readPassengerPlaneDurability(i+1);
			readPassengerPlaneLevelId(i+1);
			readPassengerPlaneUpgradeNum(i+1);
			readPassengerPlaneStartMaintainTime(i+1);
			readPassengerMaintainNeedTime(i+1);
		} 
		// Battle keys follow the same pattern with their own prefixes, so passenger plane n and
		// battle plane n never share a key.
		for(int i=0;i<battlePlaneNum ; i++)
		{
			BATTLE_PLANE_LEVEL_ID[i] = "battlePlane"+(i+1)+"Level";
			IS_BATTLE_PLANE_BUY[i] = "isbattlePlane"+(i+1)+"Buy";
			BATTLE_PLANE_DURABILITY[i] = "battlePlane"+(i+1)+"Durability";
			IS_BATTLE_PLANE_MAINTAIN[i]  = "isbattleplane"+(i+1)+"maintain";
			BATTLE_PLANE_UPGRADE_NUMBER[i] = "battleplane"+(i+1)+"upgradenum";
			BATTLE_PLANE_START_MAINTAIN_TIME[i] = "battleplane"+(i+1)+"startmaintaintime";
			BATTLE_MAINTAIN_NEED_TIME[i] = "battle" + (i+1) + "maintaintime";

			readIsBattlePlaneBuy(i+1);
			readIsBattlePlaneMaintaining(i+1);
			readBattlePlaneDurability(i+1);
			readBattlePlaneLevelId(i+1);
			readBattlePlaneUpgradeNum(i+1);
			readBattlePlaneStartMaintainTime(i+1);
			readBattleMaintainNeedTime(i+1);
		} 


		//===================================================================================================
		for(int i=0; i<DAILY_TASK_ID.Length ;i++)
		{
			// Only the daily task keys are built here; their values are read further down, after
			// the save.
			DAILY_TASK_ID[i] = "dailytask"+(i+1)+"id";
			DAILY_TASK_DATA[i] = "dailytask"+(i+1)+"data";
			IS_GET_DAILYTASK_REWARD[i] = "isgetdailytask"+(i+1)+"reward";
		}


		//=====================================================================================================

		for(int i=0; i<HAS_PASS_CURRENTTURTORIAL.Length;i++)
		{
			// Tutorial keys are built now, but their flags are read only after the save below.
			HAS_PASS_CURRENTTURTORIAL[i] = "haspassturtorial" + (i+1);

		}


		// Rating keys use the bare 0-based index, and each one is read in the same pass.
		for(int i=0;i<HAS_SHOW_RATE.Length ; i++)
		{
			HAS_SHOW_RATE[i] = "hasshowrate"+i;
			readHasShowRate(i);
		}

		//============
		// initialize done
		setIsPassengerPlaneBuy(1,1);
		// Together with the line above, this marks plane id 1 of each kind as bought on every
		// Init, overwriting any stored value, so the starting planes are always owned.
		setIsBattlePlaneBuy(1,1);
		// Flushes PlayerPrefs so the starting-plane ownership is on disk before the remaining
		// reads.
		saveData();

		//==========================
		for(int i=0;i<HAS_PASS_CURRENTTURTORIAL.Length ; i++)
		{
			// Tutorial flags take the 0-based index directly.
			readHasPassTurtorial(i);
		} 
		for(int i=0;i<IS_GET_DAILYTASK_REWARD.Length ; i++)
		{
			// Reward flags take a 1-based slot id, hence i+1.
			readIsGetDailyTaskReward(i+1);
		}
		// Each remaining read loads one value into its own static field, and none of them uses
		// another value from this list.
		readBattlePlaneId();
		readCurrentDate();
		readEnergy();
		readEnergyNeedTime();
		readExperence();
		readFlyNumber();
		readFlyTime();
		// Gold and money come from Platform whenever it returns a non-negative value.
		readGold();
		readGravity();
		readHasBuyAutoLanding();
		readHasGetTodayReward();
		readIsFirstDailyTask();
		readIsOnSale();
		readHasBuySale();
		readIsStartSale();
		readMoney();
		readMusic();
		readPassengerPlaneId();
		// These two counts use the ownership arrays loaded above; their return values are not kept
		// here.
		readOwnPassengerPlaneNumber();
		readOwnBattlePlaneNumber();
		readPlayerIcon();
		readPlayerLevel();
		readPlayerTitle();
		readSound();
		readStartCountTime();
		readStartSaleTime();
		readSucessNumber();
		readTodayBattleTaskNum();
		readTodayBuyEnegyNum();
		readTodayMaintainNum();
		readTodayPassengerDis();
		readTodayPassengerLandNum();
		readTodayPassRingNum();
		readTodayPerfectNum();
		readTodaySpecialNum();
		readTodaySuccessNum();
		readTodayTask();
		readTodayTaskData();
		readTodayUpgradeNum();
		readUnlimitedEnergy();
		readTaskSuccessNum();
		readHasRate();
		readIsFirstPlay();
		readNotification();
		readHasGetPlaneReward();
		readHasTutorialBattleFlyCount();
		readLeaveTime();
		readHasHintNotification();
	}

	

    //===========================================================================
	//this is for notification


	public static bool readHasHintNotification()
	{
		// A missing key reads as 0, so the hint flag starts false.
		hintNotificationSwitch = PlayerPrefs.GetInt(HAS_HINT_NOTIFICATION,0); 
		return hasHintNotification = (hintNotificationSwitch == 1) ? true:false;
	}
	public static void setHasHintNotification(bool temp)
	{
		hasHintNotification = temp;
		PlayerPrefs.SetInt(HAS_HINT_NOTIFICATION, hasHintNotification? 1:0);
	}

	
	public static long readLeaveTime()
	{
		// A missing key yields "0", which gives leaveTime 0.
		return leaveTime = long.Parse(PlayerPrefs.GetString(LEAVE_TIME, "0"));
	}
	public static void setLeaveTime(long temp)
	{
		leaveTime = temp;
		PlayerPrefs.SetString(LEAVE_TIME, leaveTime.ToString());
	}



	//========================================================================
	//this is for notification, must be careful
	public static bool readGravity()
	{
		// Gravity control defaults off. Only a stored value of exactly 1 turns it on, so any other
		// number reads as false, the same rule every 0/1 switch in this class follows.
		gravitySwitch = PlayerPrefs.GetInt(IS_GRAVITY,0);
		if(gravitySwitch == 1)
			return isGravityContrl = true;
		else
			return isGravityContrl = false;
	}
	
	public static void setGravity(bool temp)
	{
		isGravityContrl = temp;
		PlayerPrefs.SetInt(IS_GRAVITY,isGravityContrl?1:0);
	}
	
	public static bool readMusic()
	{
		// Music defaults on: a missing key reads as 1.
		musicSwitch = PlayerPrefs.GetInt(IS_MUSIC,1);
		if(musicSwitch==1)
			return isMusic = true;
		else
			return isMusic = false;
	}
	
	public static void setMusic(bool temp)
	{
		isMusic = temp;
		PlayerPrefs.SetInt(IS_MUSIC,isMusic?1:0);
	}
	
	public static bool readSound()
	{
		// Sound follows the same default-on rule as music.
		soundSwitch = PlayerPrefs.GetInt(IS_SOUND,1);
		if(soundSwitch==1)
			return isSound = true;
		else
			return isSound = false;
	}
	
	public static void setSound(bool temp)
	{
		isSound = temp;
		PlayerPrefs.SetInt(IS_SOUND,isSound?1:0);
	}

	
	public static bool readNotification()
	{
		notificationSwitch = PlayerPrefs.GetInt(IS_NOTIFICATION,0);
		if(notificationSwitch == 1)
			return isNotification = true;
		else
			return isNotification = false;
	}
	public static void setNotification(bool temp)
	{
		isNotification = temp;
		PlayerPrefs.SetInt(IS_NOTIFICATION,isNotification?1:0);
	}
	
	
	
	
	
	
	//=====================================================================================
	// this is about passenger plane
	public static int readPassengerPlaneId()
	{
		
		// A missing key yields plane id 1; the id is not checked against the plane count.
		return currentPassengerPlane = PlayerPrefs.GetInt(PASSENGER_PLANE_ID,1);
	}
	public static void setPassengerPlaneId(int id)
	{
		currentPassengerPlane = id;
		PlayerPrefs.SetInt(PASSENGER_PLANE_ID,currentPassengerPlane);
	}
	
	
	
	public static int readPassengerPlaneLevelId(int planeID)
	{
		// planeID is 1-based. A value of 0 or above passengerPlaneNum indexes outside the arrays
		// and throws IndexOutOfRangeException.
		return passengerLevelId[planeID-1] = PlayerPrefs.GetInt(PASSENGER_PLANE_LEVEL_ID[planeID-1],1);
	}
	public static void setPassengerPlaneLevelId(int planeID ,int levelID)
	{
		passengerLevelId[planeID-1] = levelID;
		PlayerPrefs.SetInt(PASSENGER_PLANE_LEVEL_ID[planeID-1],passengerLevelId[planeID-1]);
	}
	
	
	
	//========================================================================================
	// this is about battle plane
	public static int readBattlePlaneId()
	{
		
		return currentBattlePlane = PlayerPrefs.GetInt(BATTLE_PLANE_ID,1);
	}
	public static void setBattlePlaneId(int id)
	{
		currentBattlePlane = id;
		PlayerPrefs.SetInt(BATTLE_PLANE_ID,currentBattlePlane);
	}
	
	public static int readBattlePlaneLevelId(int planeID)
	{
		// Same 1-based rule as the passenger level, with a default level of 1.
		return battlePlaneLevelId[planeID-1] = PlayerPrefs.GetInt(BATTLE_PLANE_LEVEL_ID[planeID-1],1);
	}
	public static void setBattlePlaneLevelId(int planeID ,int levelID)
	{
		battlePlaneLevelId[planeID-1] = levelID;
		PlayerPrefs.SetInt(BATTLE_PLANE_LEVEL_ID[planeID-1],battlePlaneLevelId[planeID-1]);
	}
	
	
	//*****************************************************************
	
	// read the number of energy in current player
	public static int readEnergy()
	{
		// A missing key gives 10 energy, matching the field's initial value.
		return currentEnergy = PlayerPrefs.GetInt(ENERGY, 10); 
	}
	public static void setEnergy(int energy)
	{
		currentEnergy = energy;
		PlayerPrefs.SetInt(ENERGY,currentEnergy);
	}
	
	public static bool readUnlimitedEnergy()
	{
		
		unlimitedEnergySwitch = PlayerPrefs.GetInt(IS_UNLIMITED_ENERGY,0);
		if(unlimitedEnergySwitch==1)
			return isUnlimitedEnergy = true;
		else
			return isUnlimitedEnergy = false;
	}
	public static void setUnlimitedEnergy(bool temp)
	{
		isUnlimitedEnergy = temp;
		PlayerPrefs.SetInt(IS_UNLIMITED_ENERGY,isUnlimitedEnergy?1:0);
	}
	
	
	//============================================================
	// this is for the exp of players
	public static int readExperence()
	{
		
		// A missing key gives 0 experience.
		return exp = PlayerPrefs.GetInt(EXPERENCE,0);
	}
	public static void setExperence(int currentExp)
	{
		exp = currentExp;
		PlayerPrefs.SetInt(EXPERENCE,exp);
	}
	
	//========================================
	
	//is for the current money
	public static int readMoney()
	{
		
		// Platform.readMoney is tried first. A negative result is taken to mean no platform value,
		// and the PlayerPrefs copy is used instead, defaulting to 0. For example -1 from Platform
		// falls back to the stored key, while 250 is used as is.
		money = Platform.readMoney();
		if(money < 0){
			money = PlayerPrefs.GetInt(MONEY,0);
		}
		return money;
	}
	public static void setMoney(int currentMoney)
	{
		money = currentMoney;
        // The local key is written only when Platform.saveMoney returns false; after a successful
        // platform save, the PlayerPrefs copy keeps whatever amount it held before.
        if(!Platform.saveMoney(money)){
		    PlayerPrefs.SetInt(MONEY, money);
		}
	}	
	
	//=====================================
	//is for the current gold number
	public static int readGold()
	{
		
		// Same fallback as money: a negative Platform.readCoins result switches to the GOLD key.
		gold = Platform.readCoins();
		if(gold < 0){
			gold = PlayerPrefs.GetInt(GOLD, 0);
		}
		return gold;
	}
	public static void setGold(int currentGold)
	{
		gold = currentGold;
        // GOLD is written only when Platform.saveCoins returns false.
        if(!Platform.saveCoins(gold)){
		    PlayerPrefs.SetInt(GOLD,gold);
		}
	}
	
	//=======================================================================
	public static int readHasTutorialBattleFlyCount()
	{
		
		return hasTutorialBattleFlyCount = PlayerPrefs.GetInt(HAS_TUTORIAL_BATTLE_FLY_COUNT,0);
	}
	public static void setHasTutorialBattleFlyCount(int temp)
	{
		hasTutorialBattleFlyCount =temp;
		PlayerPrefs.SetInt(HAS_TUTORIAL_BATTLE_FLY_COUNT,hasTutorialBattleFlyCount);
	}
	
	//===========================================================
	public static int readPlayerLevel()
	{
		
		// A missing key gives level 1.
		return player_level = PlayerPrefs.GetInt(PLAYER_LEVEL,1);
	}
	public static void setPlayerLevel(int level)
	{
        // Levels above PlayerLevel.maxLevel are clamped down to it. No lower bound is applied, so
        // 0 or a negative level is stored as given.
        if(level>PlayerLevel.maxLevel)
            level = PlayerLevel.maxLevel;
        
		player_level = level;
		PlayerPrefs.SetInt(PLAYER_LEVEL,player_level);
	}
	//=======================================================
	public static int readFlyNumber()
	{
		
		// A missing key gives 0 flights.
		return fly_number = PlayerPrefs.GetInt(FLY_NUMBER,0);
	}
	public static void setFlyNumber(int number)
	{
		fly_number = number;
		PlayerPrefs.SetInt(FLY_NUMBER,fly_number);
	}
	//========================
	public static float readFlyTime()
	{
		
		// A missing key gives a fly time of 0.
		return fly_time = PlayerPrefs.GetFloat(FLY_TIME,0);
	}
	public static void setFlyTime(float time)
	{
		fly_time = time;
		PlayerPrefs.SetFloat(FLY_TIME,fly_time);
	}
	
	//=====================================
	public static int readSucessNumber()
	{
		
		return success_number = PlayerPrefs.GetInt(SUCCESS_NUMBER,0);
	}
	public static void setSuccessNumber(int number)
	{
		success_number = number;
		PlayerPrefs.SetInt(SUCCESS_NUMBER,success_number);
	}

	//========================================================
	public static int readOwnPassengerPlaneNumber()
	{
		// Counts owned planes from the in-memory array rather than from PlayerPrefs, so the result
		// reflects the last read or set. For example, buy flags 1,1,0,… give 2.
		int count = 0;
		for(int i = 0 ; i<GameData.passengerPlaneNum ; i++)
		{
			if(isPassengerPlaneBuy[i] == 1)
				count ++;
		}
		return count;
	}


	public static int readOwnBattlePlaneNumber()
	{
		int count = 0;
		for(int i = 0 ; i<GameData.battlePlaneNum ; i++)
		{
			if(isBattlePlaneBuy[i] == 1)
				count ++;
		}
		return count;

	}

	public static string readPlayerTitle()
	{
		return playerTitle = PlayerPrefs.GetString(PLAYER_TITLE, string.Empty); 
	}
	public static void setPlayerTitle(string title)
	{
		playerTitle = title;
		PlayerPrefs.SetString(PLAYER_TITLE,playerTitle);
	}

	public static int readPlayerIcon()
	{
		return playerIcon = PlayerPrefs.GetInt(PLAYER_ICON,0);
	}
	public static void setPlayerIcon(int icon)
	{
		playerIcon = icon;
		PlayerPrefs.SetInt(PLAYER_ICON,playerIcon);

	}

	//this is to buy plane
	public static int readIsPassengerPlaneBuy(int planeid)
	{
		// A missing key reads as 0, meaning not owned.
		return 	isPassengerPlaneBuy[planeid-1] =  PlayerPrefs.GetInt(IS_PASSENGER_PLANE_BUY[planeid-1],0);
	}
	public static void setIsPassengerPlaneBuy(int planeid,int isbuy)
	{
		// Only 0 or 1 is accepted. Any other value is logged and returns early, leaving both the
		// field and the key unchanged.
		if(!(isbuy == 1 || isbuy == 0))
		{
			Debug.Log("param is not valid");
			return ;
		}
		isPassengerPlaneBuy[planeid-1] = isbuy;
		PlayerPrefs.SetInt(IS_PASSENGER_PLANE_BUY[planeid-1], isbuy);
		
	}
	
	
	public static int readIsBattlePlaneBuy(int planeid)
	{
		return 	isBattlePlaneBuy[planeid-1] =  PlayerPrefs.GetInt(IS_BATTLE_PLANE_BUY[planeid-1],0);
	}
	public static void setIsBattlePlaneBuy(int planeid,int isbuy)
	{
		// Same 0/1 check as the passenger version.
		if(!(isbuy == 1 || isbuy == 0))
		{
			Debug.Log("param is not valid");
			return ;
		}
		isBattlePlaneBuy[planeid-1] = isbuy;
		PlayerPrefs.SetInt(IS_BATTLE_PLANE_BUY[planeid-1], isbuy);
		
	}
	
	
	//=========================================================================
	//this is about plane durability
	//
	// define the plane durability according to those following method
	public static int readPassengerPlaneDurability(int planeid)
	{

		// Reads the plane's level first, which also refreshes passengerLevelId, then asks
		// PlaneData for the maximum durability at that level. That maximum is used only as the
		// default when no durability is stored; a stored value wins even if it is higher.
		int currentLevelId = readPassengerPlaneLevelId(planeid);
		int maxDurability = PlaneData.GetPassengerMaxDurability(planeid,currentLevelId);
		return passengerPlaneDurability[planeid-1] = PlayerPrefs.GetInt(PASSENGER_PLANE_DURABILITY[planeid-1],maxDurability) ;
	}
	public static void setPassengerPlaneDurability(int planeid,int dur)
	{
		passengerPlaneDurability[planeid-1] = dur;
		PlayerPrefs.SetInt(PASSENGER_PLANE_DURABILITY[planeid-1], dur);
	}


	
	
	public static int readBattlePlaneDurability(int planeid)
	{
		// Same steps as the passenger version, using the battle level and
		// PlaneData.GetBattleMaxDurability.
		int currentLevelId = readBattlePlaneLevelId(planeid);
		int maxDurability = PlaneData.GetBattleMaxDurability(planeid, currentLevelId);

		return battlePlaneDurability[planeid-1] = PlayerPrefs.GetInt(BATTLE_PLANE_DURABILITY[planeid-1], maxDurability) ;
	}
	public static void setBattlePlaneDurability(int planeid,int dur)
	{
		battlePlaneDurability[planeid-1] = dur;
		PlayerPrefs.SetInt(BATTLE_PLANE_DURABILITY[planeid-1], dur);
	}
	//======================================
	// this is about maintain plane
	public static bool readIsPassengerPlaneMaintaining(int planeid)
	{
		// A missing key reads as 0, so a plane is not maintaining until the flag is set.
		passengerPlaneMaintainSwitch[planeid-1] = PlayerPrefs.GetInt(IS_PASSENGER_PLANE_MAINTAIN[planeid-1],0);
		return isPassengerPlaneMaintain[planeid-1] = (passengerPlaneMaintainSwitch[planeid-1]==1) ? true:false;
	}
	public static void setIsPassengerPlaneMaintaining(int planeid, bool temp)
	{
		isPassengerPlaneMaintain[planeid-1] = temp;
		PlayerPrefs.SetInt(IS_PASSENGER_PLANE_MAINTAIN[planeid-1] , temp ? 1:0);
	}


	
	public static bool readIsBattlePlaneMaintaining(int planeid)
	{
		battlePlaneMaintainSwitch[planeid-1] = PlayerPrefs.GetInt(IS_BATTLE_PLANE_MAINTAIN[planeid-1],0);
		return isBattlePlaneMaintain[planeid-1] = (battlePlaneMaintainSwitch[planeid-1]==1) ? true:false;
	}
	public static void setIsBattlePlaneMaintaining(int planeid, bool temp)
	{
		isBattlePlaneMaintain[planeid-1] = temp;
		PlayerPrefs.SetInt(IS_BATTLE_PLANE_MAINTAIN[planeid-1] , temp ? 1:0);
	}

	//==============================================================================

	//=================================================================
	public static int[] readTodayTask()
	{
		// Fills the shared dailyTaskId array in place and returns that same array, so callers
		// holding the result see later changes to it.
		for(int i=0; i<dailyTaskId.Length ; i++)
		{
			dailyTaskId[i] = PlayerPrefs.GetInt(DAILY_TASK_ID[i],0);
		}
		return dailyTaskId;
	}
	public static void setTodayTask(int[] taskid)
	{
		for(int i=0; i<dailyTaskId.Length ; i++)
		{
			// Copies three slots one by one. A taskid array shorter than three throws
			// IndexOutOfRangeException partway, after the earlier slots have already been written.
			dailyTaskId[i] = taskid[i];
			PlayerPrefs.SetInt(DAILY_TASK_ID[i],dailyTaskId[i]);
		}
	}

	public static int[] readTodayTaskData()
	{
		for(int i=0; i<dailyTaskData.Length ; i++)
		{
			// Same in-place fill as readTodayTask, defaulting each slot's progress to 0.
			dailyTaskData[i] = PlayerPrefs.GetInt(DAILY_TASK_DATA[i],0);
		}
		return dailyTaskData;
	}
	public static void setTodayTaskData(int[] taskData)
	{
		for(int i=0; i<dailyTaskData.Length ; i++)
		{
			dailyTaskData[i] = taskData[i];
			PlayerPrefs.SetInt(DAILY_TASK_DATA[i],dailyTaskData[i]);
		}
	}

	// it is to record the today data
	public static int readCurrentDate()
	{ 
		// Returns the stored date integer, or a fixed default date when none is stored.
		return currentDate = PlayerPrefs.GetInt(CURRENT_DATE,20141210);
	}

	public static void setCurrentDate(int date)
	{
		currentDate = date;
		PlayerPrefs.SetInt(CURRENT_DATE,currentDate);
	}

	public static int readTodaySuccessNum()
	{
		// A missing key gives 0; every today counter below reads the same way.
		return todaySuccessNumber = PlayerPrefs.GetInt(TODAY_SUCCESS_NUMBER,0);
	}
	public static void setTodaySuccessNum(int num)
	{
		todaySuccessNumber = num;
		PlayerPrefs.SetInt(TODAY_SUCCESS_NUMBER,todaySuccessNumber);
	}

	public static int readTodayPassengerDis()
	{
		return todayPassengerDis = PlayerPrefs.GetInt(TODAY_PASSENGER_DISTANCE,0);
	}
	public static void setTodayPassengerDis(int dis)
	{
		todayPassengerDis = dis;
		PlayerPrefs.SetInt(TODAY_PASSENGER_DISTANCE,todayPassengerDis);
	}

	public static int readTodayPassRingNum()
	{
		return todayPassRingNum = PlayerPrefs.GetInt(TODAY_PASS_RING_NUMBER,0);
	}
	public static void setTodayPassRingNum(int num)
	{
		todayPassRingNum = num;
		PlayerPrefs.SetInt(TODAY_PASS_RING_NUMBER,todayPassRingNum);
	}

	public static int readTodayPerfectNum()
	{
		return todayPerfectNum = PlayerPrefs.GetInt(TODAY_PERFECT_NUMBER,0);
	}
	public static void setTodayPerfectNum(int num)
	{
		todayPerfectNum = num;
		PlayerPrefs.SetInt(TODAY_PERFECT_NUMBER,todayPerfectNum);
	}

	public static int readTodaySpecialNum()
	{
		return todaySpecialNum = PlayerPrefs.GetInt(TODAY_SPECIAL_NUMBER,0);
	}
	public static void setTodaySpecialNum(int num)
	{
		todaySpecialNum = num;
		PlayerPrefs.SetInt(TODAY_SPECIAL_NUMBER,todaySpecialNum);
	}

	public static int readTodayMaintainNum()
	{
		return todayMaintainNum = PlayerPrefs.GetInt(TODAY_MAINTAIN_NUMBER,0);
	}
	public static void setTodayMaintainNum(int num)
	{
		todayMaintainNum = num;
		PlayerPrefs.SetInt(TODAY_MAINTAIN_NUMBER,todayMaintainNum);
	}

	public static int readTodayUpgradeNum()
	{
		return todayUpgradeNum = PlayerPrefs.GetInt(TODAY_UPGRADE_NUMBER,0);
	}
	public static void setTodayUpgradeNum(int num)
	{
		todayUpgradeNum =num;
		PlayerPrefs.SetInt(TODAY_UPGRADE_NUMBER,todayUpgradeNum);

	}

	//========================================
	// this is about battle plane
	public static int readTodayBattleTaskNum()
	{
		return todayBattleTaskNum = PlayerPrefs.GetInt(TODAY_BATTLE_TASK_NUMBER,0);
	}

	public static void setTodayBattleTaskNum(int num)
	{
		todayBattleTaskNum = num;
		PlayerPrefs.SetInt(TODAY_BATTLE_TASK_NUMBER,todayBattleTaskNum);
	}

	//==================================
	public static int readTodayPassengerLandNum()
	{
		return todayPassengerLandNum = PlayerPrefs.GetInt(TODAY_PASSENGER_LAND_NUMBER,0);
	}
	
	public static void setTodayPassengerLandNum(int num)
	{
		todayPassengerLandNum =num;
		PlayerPrefs.SetInt(TODAY_PASSENGER_LAND_NUMBER,todayPassengerLandNum);
	}
	public static int readTodayBuyEnegyNum()
	{
		return todayBuyEnergyNum = PlayerPrefs.GetInt(TODAY_BUY_ENERGY_NUMBER,0);
	}
	public static void setTodayBuyEnergyNum(int num)
	{
		todayBuyEnergyNum=num;
		PlayerPrefs.SetInt(TODAY_BUY_ENERGY_NUMBER,todayBuyEnergyNum);
	}

	//=====================================================

	// this is about daily task 
	public static bool readIsGetDailyTaskReward(int dailytaskId)
	{
		// dailytaskId is 1-based (1..3) and maps to slot dailytaskId-1.
		getDailyTaskRewardSwitch[dailytaskId-1] = PlayerPrefs.GetInt(IS_GET_DAILYTASK_REWARD[dailytaskId-1],0); 
		return isGetDailyTaskReward[dailytaskId-1] = (getDailyTaskRewardSwitch[dailytaskId-1]==1) ? true:false;
	}
	public static void setIsGetDailyTaskReward(int dailytaskId, bool temp)
	{
		isGetDailyTaskReward[dailytaskId-1] = temp;
		PlayerPrefs.SetInt(IS_GET_DAILYTASK_REWARD[dailytaskId-1] , temp ? 1:0);
	}

	public static bool readIsFirstDailyTask()  // read the need 
	{
		// Defaults to 1, so a fresh install counts as the first daily task.
		firstDailyTAskSwitch = PlayerPrefs.GetInt(IS_FIRST_DAILY_TASK,1);
		return isFirstDailyTask = (firstDailyTAskSwitch == 1)? true:false;
	}
	public static void setIsfirstDailyTask(bool temp)
	{
		isFirstDailyTask = temp;
		PlayerPrefs.SetInt(IS_FIRST_DAILY_TASK,isFirstDailyTask? 1:0);
	}
	
	public static bool readHasGetPlaneReward()
	{
		// The stored default is 0, which overrides the field's initial 1.
		hasGetPlaneRewardwitch = PlayerPrefs.GetInt(HAS_GET_PLANE_REWARD,0);
		return hasGetPlaneReward = (hasGetPlaneRewardwitch == 1) ? true:false;
	}
	public static void setHasGetPlaneReward(bool temp)
	{
		hasGetPlaneReward = temp;
		PlayerPrefs.SetInt(HAS_GET_PLANE_REWARD,temp? 1:0);
	}
	
	// this is about whether get the daily reward
	public static bool readHasGetTodayReward()
	{
		// A missing key reads as 0, so the daily reward starts as not collected.
		hasgetTodayRewardSwitch = PlayerPrefs.GetInt(HAS_GET_TODAY_REWARD,0);
		return hasGetTodayReward = (hasgetTodayRewardSwitch == 1) ? true:false;
	}
	public static void setHasGetTodayReward(bool temp)
	{
		hasGetTodayReward = temp;
		PlayerPrefs.SetInt(HAS_GET_TODAY_REWARD , temp ? 1:0);
	}
	

	
	//=======================================================================
	//this is about maintain time

	public static long readStartCountTime()
	{
		// Long values go through strings because PlayerPrefs stores only ints, floats and strings;
		// a missing key parses to 0.
		return startCountTime = long.Parse(PlayerPrefs.GetString(START_COUNT_TIME, "0"));
	}
	public static void setStartCountTime(long temp)
	{
		startCountTime = temp;
		PlayerPrefs.SetString(START_COUNT_TIME,startCountTime.ToString());
	}
	//=======================================
	
	// this is to buy auto landing
	public static bool readHasBuyAutoLanding()
	{
		// A missing key reads as 0, so auto landing starts as not bought.
		hasBuyAutoLandingSwitch = PlayerPrefs.GetInt(HAS_BUY_AUTO_LANDING,0);
		return hasBuyAutoLanding = (hasBuyAutoLandingSwitch == 1) ? true:false;
	}
	public static void setHasBuyAutoLanding(bool temp)
	{
		hasBuyAutoLanding = temp;
		PlayerPrefs.SetInt(HAS_BUY_AUTO_LANDING, hasBuyAutoLanding? 1:0);
	}
	
	//==================================================================================
	//this is about upgradenum
	public static int readPassengerPlaneUpgradeNum(int planeId)
	{
		// No default is passed, so a missing key reads as PlayerPrefs' own default of 0.
		return 	passengerPlaneUpgradeNum[planeId-1] = PlayerPrefs.GetInt(PASSENGER_PLANE_UPGRADE_NUMBER[planeId-1]);
	}
	public static void setPassengerPlaneUpgradeNum(int planeId, int num)
	{
		passengerPlaneUpgradeNum[planeId-1] = num;
		PlayerPrefs.SetInt(PASSENGER_PLANE_UPGRADE_NUMBER[planeId-1],num);
	}
	
	
	public static int readBattlePlaneUpgradeNum(int planeId)
	{
		return 	battlePlaneUpgradeNum[planeId-1] = PlayerPrefs.GetInt(BATTLE_PLANE_UPGRADE_NUMBER[planeId-1]);
	}
	public static void setBattlePlaneUpgradeNum(int planeId, int num)
	{
		battlePlaneUpgradeNum[planeId-1] = num;
		PlayerPrefs.SetInt(BATTLE_PLANE_UPGRADE_NUMBER[planeId-1],num);
	}
	
	
	//saving the plane maintain time
	public static long readPassengerPlaneStartMaintainTime(int planeId)
	{
		// Parses the stored string for plane id planeId; a missing key gives 0.
		return passengerPlaneStartMaintainTime[planeId-1] =  
			long.Parse(PlayerPrefs.GetString(PASSENGER_PLANE_START_MAINTAIN_TIME[planeId-1], "0"));
	}
	public static void setPassengerPlaneStartMaintainTime(int planeId, long startTime)
	{
		passengerPlaneStartMaintainTime[planeId-1] = startTime;
		PlayerPrefs.SetString(PASSENGER_PLANE_START_MAINTAIN_TIME[planeId-1], startTime.ToString());
	}
	
	
	public static long readBattlePlaneStartMaintainTime(int planeId)
	{
		return battlePlaneStartMaintainTime[planeId-1] = 
			long.Parse(PlayerPrefs.GetString(BATTLE_PLANE_START_MAINTAIN_TIME[planeId-1], "0"));
	}
	public static void setBattlePlaneStartMaintainTime(int planeId, long startTime)
	{
		battlePlaneStartMaintainTime[planeId-1] = startTime;
		PlayerPrefs.SetString(BATTLE_PLANE_START_MAINTAIN_TIME[planeId-1], startTime.ToString());
	}
	
	//============================================================================================
	//*******************************************************
	// this is for flash sale
	public static long readStartSaleTime()
	{
		// A missing key gives a sale start time of 0.
		return startSaleTime =  
			long.Parse(PlayerPrefs.GetString(START_SALE_TIME, "0"));
	}
	public static void setStartSaleTime(long temp)
	{
		startSaleTime = temp;
		PlayerPrefs.SetString(START_SALE_TIME,temp.ToString());
	}
	
	
	// on sale
	public static bool readIsOnSale()
	{
		// Defaults to 1, so the sale counts as on until false has been stored.
		onSaleSwitch = PlayerPrefs.GetInt(IS_ON_SALE, 1);
		return isOnSale = (onSaleSwitch == 1) ? true:false;
	}
	public static void setIsOnSale(bool temp)
	{
		isOnSale = temp;
		PlayerPrefs.SetInt(IS_ON_SALE,isOnSale ? 1:0);
	}
	
	// have bought sale plane
	public static bool readHasBuySale()
	{
		// A missing key reads as 0, so the sale plane starts as not bought.
		buySaleSwitch = PlayerPrefs.GetInt(HAS_BUY_SALE,0);
		return hasBuySale = (buySaleSwitch == 1)? true:false;
	}
	public static void setHasBuySale(bool temp)
	{
		hasBuySale = temp;
		PlayerPrefs.SetInt(HAS_BUY_SALE,hasBuySale ? 1:0);
	}
	
	
	// is start sale
	public static bool readIsStartSale()
	{
		// A missing key reads as 0, so the sale starts as not started.
		startSaleSwitch = PlayerPrefs.GetInt(IS_START_SALE,0);
		return isStartSale = (startSaleSwitch==1) ? true:false;
	}
	public static void setIsStartSale(bool temp)
	{
		isStartSale = temp;
		PlayerPrefs.SetInt(IS_START_SALE,temp ? 1:0);
	}
	
	//=================================================================================
	//this is about the passengerPlane and battlePlane maintain time
	public static int readPassengerMaintainNeedTime(int planeId)
	{
		// A missing key gives 0 remaining maintenance time for that plane.
		return passengerMaintainNeedTime[planeId-1] = PlayerPrefs.GetInt(PASSENGER_MAINTAIN_NEED_TIME[planeId-1],0);
	}
	public static void setPassengerMaintainNeedTime(int planeId, int time)
	{
		passengerMaintainNeedTime[planeId-1] = time;
		PlayerPrefs.SetInt(PASSENGER_MAINTAIN_NEED_TIME[planeId-1], passengerMaintainNeedTime[planeId-1]);
		
		
	}
	public static int readBattleMaintainNeedTime(int planeId)
	{
		return battleMaintainNeedTime[planeId-1] = PlayerPrefs.GetInt(BATTLE_MAINTAIN_NEED_TIME[planeId-1],0);
	}
	public static void setBattleMaintainNeedTime(int planeId, int time)
	{
		battleMaintainNeedTime[planeId-1] = time;
		PlayerPrefs.SetInt(BATTLE_MAINTAIN_NEED_TIME[planeId-1], battleMaintainNeedTime[planeId-1]);
		
	}
	
	
	//================================================================================
	//this is energy time
	public static int readEnergyNeedTime()
	{
		// A missing key gives 0 remaining energy time.
		return energyNeedTime = PlayerPrefs.GetInt(ENERGY_NEED_TIME,0);
	}
	public static void setEnergyNeedTime(int time)
	{
		energyNeedTime = time;
		PlayerPrefs.SetInt(ENERGY_NEED_TIME,energyNeedTime);
	}
	
	//=======================================================
	
	// this is tutorial
	public static bool readHasPassTurtorial(int id)
	{
		// id is 0-based here, unlike the plane accessors; the valid range is 0 to
		// TurtorialCount-1.
		hasTurTorialSwitch[id] = PlayerPrefs.GetInt(HAS_PASS_CURRENTTURTORIAL[id],0);
		return hasPassTurtorial[id] = (hasTurTorialSwitch[id] == 1) ? true:false;
	}
	public static void setHasPassTurtorial(int id,bool temp)
	{
		hasPassTurtorial[id] = temp;
		PlayerPrefs.SetInt(HAS_PASS_CURRENTTURTORIAL[id],temp? 1:0);
	}
	
	//============================================
	// this is about rating
	public static bool readHasShowRate(int i)
	{
		// The raw switch is a local variable, so no switch field is kept for rating, unlike the
		// other flags.
		int hasShowRateSwitch = PlayerPrefs.GetInt(HAS_SHOW_RATE[i],0);
		return hasShowRate[i] = (hasShowRateSwitch == 1) ? true:false;
	}
	public static void setHasShowRate(int i, bool temp)
	{
		hasShowRate[i] = temp;
		PlayerPrefs.SetInt(HAS_SHOW_RATE[i],temp? 1:0);
	}
	
	public static bool readHasRate()
	{
		int hasRateSwitch = PlayerPrefs.GetInt(HAS_RATE,0);
		return hasRate = (hasRateSwitch == 1) ? true:false;
	}
	public static void setHasRate(bool temp)
	{
		hasRate =temp;
		PlayerPrefs.SetInt(HAS_RATE, temp ? 1:0);
	}
	
	//===========================================================================
	// this is to record the number that the player has trun the tutorial
	public static int readTaskSuccessNum()
	{
		// A missing key gives 0.
		return taskSuccessNum = PlayerPrefs.GetInt(TASK_SUCCESS_NUM,0);
	}
	
	public static void setTaskSuccessNum(int temp)
	{
		taskSuccessNum = temp;
		PlayerPrefs.SetInt(TASK_SUCCESS_NUM,taskSuccessNum);
	}
	
	//===========================================================================
	// this is to whether play the game for the first time
	public static bool readIsFirstPlay()
	{
		// Defaults to 1, so a fresh install reads isFirstPlay as true.
		int isFirstPlaySwitch = PlayerPrefs.GetInt(IS_FIRST_PLAY,1);
		return isFirstPlay = (isFirstPlaySwitch == 1) ? true:false;
	}
	
	public static void setIsfirstPlay(bool temp)
	{
		isFirstPlay= temp;
		PlayerPrefs.SetInt(IS_FIRST_PLAY,temp ? 1:0);
	}
	
	
	//===============================================
	public static void saveData()
	{
		// Flushes all pending PlayerPrefs writes to disk; the set methods above never call it
		// themselves.
		PlayerPrefs.Save();
	}
	
	
	/// <summary>
	/// Writes the current static values back through their setters, so each value passes through
	/// its setter's rules: player_level is clamped, buy flags other than 0 or 1 are skipped, and
	/// money and gold go to Platform first. Values with no call here, such as the daily task ids
	/// and data, the today counters, the daily reward flags, hasBuySale, isFirstDailyTask,
	/// leaveTime and the hint and more-game flags, stay as last written by their own setters.
	/// </summary>
	public static void saveAllData()
	{
		// setting

		
		setMusic(isMusic);
		setGravity(isGravityContrl);
		setSound(isSound);
		
		setBattlePlaneId(currentBattlePlane);
		setPassengerPlaneId(currentPassengerPlane);
		
		setExperence(exp);
		setEnergy(currentEnergy);
		setNotification(isNotification);
		setUnlimitedEnergy(isUnlimitedEnergy);
		setMoney(money);
		setGold(gold);
		

		setPlayerLevel(player_level);
		setFlyNumber(fly_number);
		setFlyTime(fly_time);
		setSuccessNumber(success_number);
		setPlayerTitle(playerTitle);
		setPlayerIcon(playerIcon);
		
		// time
		setCurrentDate(currentDate);
		setHasGetPlaneReward(hasGetPlaneReward);
		setHasGetTodayReward(hasGetTodayReward);
		
		setStartCountTime(startCountTime);
		
		setHasBuyAutoLanding(hasBuyAutoLanding);
		setStartSaleTime(startSaleTime);
		setIsOnSale(isOnSale);
		setIsStartSale(isStartSale);
		
		setEnergyNeedTime(energyNeedTime);
		
		// tutorial
		setHasRate(hasRate);
		setTaskSuccessNum(taskSuccessNum);
		setIsfirstPlay(isFirstPlay);
		setHasTutorialBattleFlyCount(hasTutorialBattleFlyCount);

		// Per-plane values use ids i+1, and these loops need the key arrays that Init builds.
		for(int i=0;i<passengerPlaneNum;i++)
		{
			setPassengerPlaneLevelId(i+1,passengerLevelId[i]);
			setIsPassengerPlaneBuy(i+1,isPassengerPlaneBuy[i]);
			
			
			// save durability
			setPassengerPlaneDurability(i+1,passengerPlaneDurability[i]);
			
			
			// save plane maintaining
			setIsPassengerPlaneMaintaining(i+1,isPassengerPlaneMaintain[i]);
			
			// save the plane upgrade number
			setPassengerPlaneUpgradeNum(i+1,passengerPlaneUpgradeNum[i]);
			
			// save the maintain time
			setPassengerPlaneStartMaintainTime(i+1, passengerPlaneStartMaintainTime[i]);
			
			// save the need maintain time
			setPassengerMaintainNeedTime(i+1,passengerMaintainNeedTime[i]);
		}
		for(int i=0;i<battlePlaneNum;i++)
		{
			setBattlePlaneLevelId(i+1,battlePlaneLevelId[i]);
			setIsBattlePlaneBuy(i+1,isBattlePlaneBuy[i]);
			
			setBattlePlaneDurability(i+1,battlePlaneDurability[i]);
			
			
			// save plane maintaining
			setIsBattlePlaneMaintaining(i+1,isBattlePlaneMaintain[i]);
			
			// save the plane upgrade number
			setBattlePlaneUpgradeNum(i+1,battlePlaneUpgradeNum[i]);
			
			// save the maintain time
			setBattlePlaneStartMaintainTime(i+1, battlePlaneStartMaintainTime[i]);
			
			// save the need maintain time
			setBattleMaintainNeedTime(i+1, battleMaintainNeedTime[i]);
		}
			// save the tutorial
		for(int i=0;i<HAS_PASS_CURRENTTURTORIAL.Length;i++)
		{
			// Tutorial and rating flags use the 0-based index.
			setHasPassTurtorial(i,hasPassTurtorial[i]);
		}
		
		for(int i=0;i<HAS_SHOW_RATE.Length;i++)
		{
			setHasShowRate(i,hasShowRate[i]);
		}
		
		
		// A single flush at the end covers every write above.
		PlayerPrefs.Save();
		
		
	}
	
}
