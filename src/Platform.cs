/*
 * Bridges the Unity game to its host Android activity over JNI. init looks up the activity through
 * UnityPlayer, and almost every static method forwards to a Java method of a similar name on it.
 * When no activity is held, each method returns a fallback instead: false, -1, 0, or true for
 * hasGetTodayBonus. currentActivity is the shared state that decides this, so nulling it, as init
 * does in debug builds or when the Java side reports no connection, turns the bridge into no-ops.
 * The single MonoBehaviour instance survives scene loads and takes the Java-side callbacks, such
 * as onPurcaseSuccess, onAndroidCreate and onFullScreenSmallClosed. The limited-time offer is
 * counted down locally from realtimeSinceStartup.
 */
using UnityEngine;

public class Platform : MonoBehaviour 
{
    /// <summary>
    /// Five fixed notification texts, indexed 0 to 4.
    /// </summary>
    public static string[] notification = {
        "Your energy is full, don't waste it!",
        "Captain!Daily reward is here!",
        "Captain!Passengers are waiting to take off.",
        "Maintenance completed!",
        "Special promotion is near the end."
	};

    /// <summary>
    /// jc holds the Java UnityPlayer class and is kept so that onAndroidCreate can look the
    /// activity up again later.
    /// </summary>
    public static AndroidJavaClass jc;
    /// <summary>
    /// Every bridge method checks this first; while it is null, no Java call is made.
    /// </summary>
    public static AndroidJavaObject currentActivity;
    /// <summary>
    /// Seconds, compared in init against the Java side's remaining time, which arrives in
    /// milliseconds.
    /// </summary>
    private const float FAKE_LOADING_TIME = 5f;

    /// <summary>
    /// Set by init and never below 0.1 seconds afterwards.
    /// </summary>
    public static float lanuchWaitTime;
    /// <summary>
    /// Gates onAndroidCreate: while false, that callback does nothing.
    /// </summary>
    public static bool hasWaitFakeLoadingOver = false;
    public static bool hasShowDailyBonus = false;

    public const int GOODS_COUNT = 12;
	
    /// <summary>
    /// GOODS_ID, GOODS_PRICE and COINS_ADD are parallel arrays indexed by product number 0 to 11.
    /// For example, index 2 is product_3, priced 9.99, and grants 240 gold, while index 8 is
    /// product_9 and grants 60000 money.
    /// </summary>
    public static string[] GOODS_ID = new string[12]{
			"product_1",
			"product_2",
			"product_3",
			"product_4",
			"product_5",
			"product_6",
            "product_7",
            "product_8",
            "product_9",
            "product_10",
            "product_11",
            "product_12",
		};
	
    public static float[] GOODS_PRICE = new float[12]{
			1.99f,
			4.99f,
			9.99f,
			19.99f,
			49.99f,
			99.99f,
            1.99f,
            4.99f,
            9.99f,
            19.99f,
            49.99f,
            99.99f,
		};
	
    /// <summary>
    /// Indices 0 to 5 are added to gold and indices 6 to 11 to money, as onPurcaseSuccess shows.
    /// </summary>
    public static int[] COINS_ADD =new int[12]{
			40,
			104,
			240,
			540,
			1360,
			2800,
			10000,
			26000,
			60000,
			130000,
			340000,
			700000,
		};
	
    /// <summary>
    /// Offer length in seconds, which is 24 hours.
    /// </summary>
    private const int LIMITED_TIME_OFFER_TIME = 86400;


    /// <summary>
    /// Seconds left in the offer; a value of zero or below, such as the -1 set on completion, means
    /// no offer is running.
    /// </summary>
    private static int remainLimitedTime;

    /// <summary>
    /// remainLimitedStartTime and limitedStartTime together form the countdown baseline: the
    /// seconds left at the real time stored in limitedStartTime.
    /// </summary>
    private static float remainLimitedStartTime;

    private static float limitedStartTime;

    public static  bool hasMainMenuShowFullScreen = false;
    #region init check
	
	
	
    /// <summary>
    /// Keeps init to one run; later calls return at once.
    /// </summary>
    private static bool isInit;
	
    /// <summary>
    /// Must run before the other bridge calls, since until then currentActivity is null and every
    /// call falls back.
    /// </summary>
    public static void init()
    {
        if(Platform.isInit)
        {
            return;
        }
        Platform.isInit = true;
        Platform.jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
        Platform.currentActivity = Platform.jc.GetStatic <AndroidJavaObject>("currentActivity");
        // Debug builds drop the activity, so every bridge call returns its fallback and no Java
        // code runs.
        if(Debug.isDebugBuild)
        {
            Platform.currentActivity = null;
        }
        if(Platform.currentActivity != null)
        {
            // The Java side can refuse the connection; in that case the game also runs without the
            // bridge.
            if(Platform.currentActivity.Call <bool>("isUnityAndroidConnectSuccess",new object[0]) == false)
            {
                currentActivity = null;
            }
        }
        if(Platform.currentActivity != null)
        {
            // Converts the Java side's remaining milliseconds to seconds. For example, 3000 ms
            // left gives 5 - 3 = 2 seconds.
            Platform.lanuchWaitTime = Platform.FAKE_LOADING_TIME - Platform.currentActivity.Call <float>("internalGetLeftTime",new object[0]) / 1000f;
        }
        else
        {
            Platform.lanuchWaitTime = 0f;
        }
        Debug.Log ("lanuchWaitTime:" + Platform.lanuchWaitTime);
        // Clamps zero or negative results, such as when more than 5000 ms were left, so the wait
        // is never shorter than 0.1 s.
        if(Platform.lanuchWaitTime < 0.1f)
        {
            Platform.lanuchWaitTime = 0.1f;
        }
        // Starts the local countdown from the stored remaining time. Without an activity this is 5
        // seconds.
        Platform.limitedStartTime = Time.realtimeSinceStartup;
        Platform.remainLimitedTime = Platform.internaleGetRemainLimitedTime();
        Platform.remainLimitedStartTime = (float)Platform.remainLimitedTime;
        Debug.Log ("remainLimitedTime:" + Platform.remainLimitedTime);
    }
	
    public static void disableFeatureScreen()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalDisableFeatureScreen",new object[0]);
        }
    }
	
    public static void disableFakeLoading()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalHideFakeLoading",new object[0]);
        }
    }
	
    /// <summary>
    /// The small full-screen show, exit, hide and query calls do nothing, or return false, without
    /// an activity.
    /// </summary>
    public static void showFullScreenSmall()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalShowFullScreenSmall",new object[0]);
        }
    }
	
    public static void showFullScreenSmallExit()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalShowFullScreenExitSmall",new object[0]);
        }
    }
	
    public static void hideFullScreenSmall()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalHideFullScreenSmall",new object[0]);
        }
    }
    public static bool isFullScreenSmallShowing()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <bool>("internalIsFullScreenSmallShowing",new object[0]);
        }
        return false;
    }
	
    /// <summary>
    /// True only when the ad is loaded and the player has not bought ad removal; it is always false
    /// without an activity.
    /// </summary>
    public static bool willShowFullScreenSamll()
    {
        return Platform.isFullScreenSmallReady() && !Platform.getAdFree();
    }
    public static bool isFullScreenSmallReady()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <bool>("internalIsFulScreenSmallReady",new object[0]);
        }
        return false;
    }
	
    /// <summary>
    /// Screens narrower than 800 px use the MIDDLE_LONG position. The enum is passed to Java as its
    /// int value.
    /// </summary>
    public static void showFeatureView()
    {
        FeatureViewPosType position = FeatureViewPosType.MIDDLE;
        if(Screen.width < 800)
        {
            position = FeatureViewPosType.MIDDLE_LONG;
        }
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalShowFeatureView",new object[]{(int)position});
        }
    }
    public static void showFeatureView(FeatureViewPosType type)
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalShowFeatureView",new object[]{(int)type});
        }
    }

    /// <summary>
    /// The bool travels as 1 or 0, and delay is passed through as a long unchanged.
    /// </summary>
    public static void setNotification(int id ,bool hasGetReward,long delay,string title,string message)
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalSetNotification",new object[]{id,
                    hasGetReward ? 1 : 0,delay,title,message});
        }
    }

    public static void cancleNotification(int id)
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalCancelNotification",new object[]{id});
        }
    }

    /// <summary>
    /// Cancels ids 0 up to, but not including, NotificationType.END, one Java call per id.
    /// </summary>
    public static void cancleAllNotification()
    {
        if(Platform.currentActivity != null)
        {
            int maxId = (int)NotificationType.END;
            for(int i=0;i<maxId;++i)
            {
                cancleNotification(i);
            }
        }
    }
	
    public static void hideFeatureView()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalHideFeatureView",new object[0]);
        }
    }
	
    public static void showMoreGames()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalMoreGames",new object[0]);
        }
    }
	
    public static void rating()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalDirectToMarket",new object[0]);
        }
    }
	
    /// <summary>
    /// Stores the flag on the Java side, then hides both ad views so that nothing already on screen
    /// stays up.
    /// </summary>
    public static void setAdFree()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalSetAdFreeTrue",new object[0]);
        }
        Platform.hideFeatureView ();
        Platform.hideFullScreenSmall ();
    }
	
    public static bool getAdFree()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <bool>("internalGetAdFree",new object[0]);
        }
        return false;
    }
	
	
    /// <summary>
    /// Returns -1 without an activity, which sets it apart from a real balance of 0.
    /// </summary>
    public static int readCoins()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <int>("internalGetGoldAmounts",new object[0]);
        }
        return -1;
    }
	
    /// <summary>
    /// Returns true once the Java call is made; it does not report whether the value was stored.
    /// </summary>
    public static bool saveCoins(int coins)
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalSaveGoldAmounts",new object[]{coins});
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns -1 without an activity, the same sentinel as readCoins.
    /// </summary>
    public static int readMoney()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <int>("internalGetMoneyAmounts",new object[0]);
        }
        return -1;
    }
	
    public static bool saveMoney(int count)
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalSaveMoneyAmounts",new object[]{count});
            return true;
        }
        return false;
    }
	
	
    public static void quitGame()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalQuitGame",new object[0]);
        }
    }
	
    public static bool canShowDailyBonus()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <bool>("internalCanShowBonus",new object[0]);
        }
        return false;
    }
	
    public static void setDailyBonusDay()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("internalSaveDailyBonus",new object[0]);
        }
    }
	
	
    /// <summary>
    /// Returns 0 without an activity.
    /// </summary>
    public static int getDailyBonusDay()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <int>("internalGetDailyBonusDay",new object[0]);
        }
        return 0;
    }
	
    /// <summary>
    /// Falls back to true, so without an activity today's bonus counts as already taken;
    /// canShowDailyBonus falls back to false to match.
    /// </summary>
    public static bool hasGetTodayBonus()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <bool>("internalReadHasGetTodayBonus",new object[0]);
        }
        return true;
    }
	
    #region Limited Time Offer

    /// <summary>
    /// The flag travels as 1 or 0. The log line is written even when no Java call is made.
    /// </summary>
    private static void internalSaveTimeLimitedOffer(bool isCompleteCurrent)
    {
        if(Platform.currentActivity != null)
        {
            int complete = isCompleteCurrent? 1 : 0;
            Platform.currentActivity.Call ("internalSaveTimeLimitedOffer",new object[]{complete});
        }
        Debug.Log ("save LTD");
    }

    /// <summary>
    /// Falls back to 5 seconds of remaining offer time when no activity is held.
    /// </summary>
    private static int internaleGetRemainLimitedTime()
    {
        if(Platform.currentActivity != null)
        {
            return Platform.currentActivity.Call <int>("internalGetRemainLimitedTime",new object[0]);
        }
        return 5;
    }

    /// <summary>
    /// Restarts the offer at 86400 seconds from the current real time and records the start on the
    /// Java side.
    /// </summary>
    public static void startTimeLimitedOffer()
    {
        Platform.internalSaveTimeLimitedOffer(false);
        Platform.remainLimitedTime = LIMITED_TIME_OFFER_TIME;
        Platform.remainLimitedStartTime = Platform.remainLimitedTime;
        Platform.limitedStartTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Recomputes from the baseline on each call. For example, an offer started at real time 100 s
    /// and read at 3700 s gives 86400 - 3600 = 82800. The call on which the count reaches zero or
    /// below returns that value; every later call returns -1.
    /// </summary>
    public static int getRemainLimitedTime()
    {
        if(Platform.remainLimitedTime <= 0)
        {
            return -1;
        }
        Platform.remainLimitedTime = (int)(Platform.remainLimitedStartTime - (Time.realtimeSinceStartup - Platform.limitedStartTime));
        return Platform.remainLimitedTime;
    }

    /// <summary>
    /// Setting -1 makes getRemainLimitedTime return -1 until startTimeLimitedOffer runs again.
    /// </summary>
    public static void completeCurrentTimeLimitedOffer()
    {
        Platform.internalSaveTimeLimitedOffer(true);
        Platform.remainLimitedTime = -1;
    }

    #endregion

    #endregion

    #region singleton
    private static Platform instance;

    /// <summary>
    /// A second Platform destroys its own GameObject, so only the first copy persists across scenes
    /// and receives callbacks.
    /// </summary>
    private void Awake()
    {
        if(Platform.instance != null)
        {
            Destroy(base.gameObject);
            return;
        }
        instance = this;
        gameObject.name = GetType().ToString();
        DontDestroyOnLoad(this);
    }
	
    private void OnDestroy()
    {
        if(this == Platform.instance)
        {
            Platform.instance = null;
        }
    }
	
    #endregion
    /// <summary>
    /// Looks the activity up again without init's debug-build and connection checks. It then
    /// creates billing, hides the loading screen and hides the feature view, in that order.
    /// </summary>
    public void onAndroidCreate(string message)
    {
        if(Platform.hasWaitFakeLoadingOver)
        {
            Platform.currentActivity = Platform.jc.GetStatic<AndroidJavaObject>("currentActivity");
            Platform.createBilling();
            Platform.disableFakeLoading();
            Platform.hideFeatureView();
        }
    }
	
    public static void createBilling()
    {
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("creatBilling",new object[0]);
        }
    }
	

    /// <summary>
    /// Rejects any id outside 0 to 11 and returns false. A true result only means the purchase
    /// request was sent; the currency is granted later, in onPurcaseSuccess. The coin sound plays
    /// when the request is made.
    /// </summary>
    public static bool callBilling(int id)
    {
        if(id < 0 || id >= Platform.GOODS_ID.Length)
        {
            Debug.LogError("callBilling error: wrong id");
            return false;
        }
        if(Platform.currentActivity != null)
        {
            Platform.currentActivity.Call ("callBilling",new object[]{id});
            if(AudioController.instance != null)
            {
                AudioController.instance.play(AudioType.GetCoin);
            }
            Debug.Log("callBilling "+id);
            return true;
        }
        return false;
    }

	
    /// <summary>
    /// Finds the product by matching the SKU against GOODS_ID. Every product except indices 0 and 6
    /// also turns on ad removal. Each call adds the reward again and saves it at once. The public
    /// panel's labels are updated in preference to the shop's. An unknown SKU only logs an error
    /// and grants nothing.
    /// </summary>
    public void onPurcaseSuccess(string purchaseSku)
    {
        Debug.Log ("unity: onPurcaseSuccess " + purchaseSku);
        for(int i=0;i<Platform.GOODS_ID.Length;++i)
        {
            if(purchaseSku.Equals(Platform.GOODS_ID[i]))
            {
                if(i != 0 && i != 6)
                {
                    Platform.setAdFree();
                }
				
                if(i < 6)
                {
                    GameData.gold += COINS_ADD[i];
                    GameData.setGold (GameData.gold);
                    GameData.saveData();
                    if(UIPlanShowPublic.instance != null)
                    {
                        UIPlanShowPublic.instance.goldValue.text = 
                            GameData.gold.ToString();
                    }
                    else if(UIShopValue.instance!=null)
                    {
                        UIShopValue.instance.goldValue.text = 
                            GameData.gold.ToString();
                    }
                }
                if(i >= 6 && i < Platform.GOODS_ID.Length)
                {
                    GameData.money += COINS_ADD[i];
                    GameData.setMoney (GameData.money);
                    GameData.saveData();
                    if(UIPlanShowPublic.instance != null)
                    {
                        UIPlanShowPublic.instance.moneyValue.text = 
                            GameData.money.ToString();
                    }
                    else if(UIShopValue.instance!=null)
                    {
                        UIShopValue.instance.moneyValue.text = 
                            GameData.money.ToString();
                    }
                }
                return;
            }
        }
        Debug.LogError("onPurcaseSuccess, but goods id return error");
    }
	
    /// <summary>
    /// Passes the close event on to the exit dialog, if one exists.
    /// </summary>
    public void onFullScreenSmallClosed()
    {
        if(UIExit.instance != null)
        {
            UIExit.instance.onPlatfomFullScreenSmallClosed();
        }
    }

    #region flurry event
    /// <summary>
    /// Each analytics method forwards its arguments to the Java method of the same name and does
    /// nothing without an activity.
    /// </summary>
    public static void flurryEvent_onTutorial(int tutorialType)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onTutorial", new object[]{tutorialType});
        }
    }

    public static void flurryEvent_onEnterGame(int level)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onEnterGame", new object[]{level});
        }
    }

    public static void flurryEvent_onGameVictory(int level)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onGameVictory", new object[]{level});
        }
    }

    public static void flurryEvent_onGameFail(int level)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onGameFail", new object[]{level});
        }
    }

    public static void flurryEvent_onRetry(int level)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onRetry", new object[]{level});
        }
    }

    public static void flurryEvent_onExit(int level)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onExit", new object[]{level});
        }
    }

    public static void flurryEvent_onIterm(int itermID)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onIterm", new object[]{itermID});
        }
    }

    public static void flurryEvent_onGetDailyReward(int day)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onGetDailyReward", new object[]{day});
        }
    }

    public static void flurryEvent_onSale()
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onSale");
        }
    }

    public static void flurryEvent_onPlayerLevel(int playerLevel)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onPlayerLevel", new object[]{playerLevel});
        }
    }

    /// <summary>
    /// isPassenger is sent as 1 or 0, followed by the plane id.
    /// </summary>
    public static void flurryEvent_onMaintenance(bool isPassenger , int planeID)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onMaintenance", new object[]{isPassenger ? 1 : 0,planeID});
        }
    }

    public static void flurryEvent_onBuyPlane(bool isPassenger , int planeID)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onBuyPlane", new object[]{isPassenger ? 1 : 0,planeID});
        }
    }

    public static void flurryEvent_onPlaneLevel(bool isPassenger , int planeID,int planeLevel)
    {
        if(currentActivity != null)
        {
            currentActivity.Call("flurryEvent_onPlaneLevel", new object[]{isPassenger ? 1 : 0,planeID,planeLevel});
        }
    }

    #endregion
}
