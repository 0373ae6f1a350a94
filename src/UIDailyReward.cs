/*
 * Runs a seven-day login reward panel. Show reads the bonus day and whether today's bonus is
 * claimed from Platform. It enables only that day's button, tints earlier days as claimed, and
 * picks the day-7 texture. Each frame, Update pulses the unclaimed button around its center. On
 * click it pays that day's reward, persists the claim, shrinks a stamp over the button and then
 * calls SetState with GameState.preState. Escape or the close button also leave the panel, except
 * during a tutorial. Hide destroys the object, and OnDestroy clears the static instance.
 */
using UnityEngine;

public class UIDailyReward : MonoBehaviour {
    
	public Button close;
    /// <summary>
    /// Slots 0 to 6 match the values of currentDay, and Update indexes this array and hasget
    /// directly with currentDay. So currentDay must be -1 or a value from 0 to 6.
    /// </summary>
    public Button[] getBt = new Button[7];
    public GUITexture[] hasget = new GUITexture[7];
    public Color32 normalColor;
    public Color32 hasGetColor;

    /// <summary>
    /// Rate of height change per unit of PlaneShowGameManager.deltaTime during the pulse.
    /// currentChange adds up this change for the current phase, and once it passes maxChange the
    /// direction flips. For example, with speed 10 and maxChange 5, each half of the pulse lasts
    /// just over 0.5 units of deltaTime.
    /// </summary>
    public float scaleSpeedx;
    private float scaleSpeedy;
    public float maxChange = 5f;
    private float currentChange = 0;

    /// <summary>
    /// Used only for their width/height ratio. Show takes them from button 0 or button 5, but
    /// Update replaces them with fixed scaled sizes before it first uses them.
    /// </summary>
    private float minHeight;
    private float minWidth;

    /// <summary>
    /// hasGetMin marks the growing phase and hasGetMax the shrinking phase, and the pulse starts by
    /// growing.
    /// </summary>
    private bool hasGetMax = false;
    private bool hasGetMin = true;

    public float getMaxScale;
    public float getScaleSpeed;
    public float getMinScale;
    private bool isGetReward = false;
   
    /// <summary>
    /// Scale of the claim stamp. Show resets it to getMaxScale, and Update lowers it toward zero
    /// after a claim.
    /// </summary>
    private float currentScale;

    public GUIText dailyRewardDes;
    public UIPlanShowController uictrl;

    public Texture2D planeReward;
    public Texture2D coinReward;

    private bool hasSetRect = false;

    public static UIDailyReward instance;

    private int currentDay;

    private bool hasGetTodayBonus = false;
    
	// Use this for initialization
	void Awake () {
        instance = this;
        for (int i = 0; i < 7; i++)
        { 
            // Needs PlaneShowGameManager.instance to exist before this Awake runs.
            getBt[i].BtCamera = PlaneShowGameManager.instance.mainCamera;
        }
        close.BtCamera = PlaneShowGameManager.instance.mainCamera;

        uictrl = PlaneShowGameManager.instance.uicontroller;
	}
 
    void OnDestroy()
    {
        instance = null;
    }
	// Update is called once per frame
	void Update () {
        // The return lets one Escape press close only the small full-screen ad, so the panel stays
        // open.
        if (Input.GetKeyDown(KeyCode.Escape) && Platform.isFullScreenSmallShowing()) {
            Platform.hideFullScreenSmall();
            return;
        }
        if (close.isClick || Input.GetKeyDown(KeyCode.Escape))
        {
            // During a tutorial the click is left set, so it is handled on the first frame after
            // the tutorial ends.
            if (TurtorialManager.instance == null || !TurtorialManager.instance.isInTurtorial)
            {
                close.isClick = false;
                PlaneShowGameManager.instance.SetState(GameState.preState);
            }
        }

        if (!hasGetTodayBonus && currentDay != -1)
        {
            if (!hasSetRect) {
                // Days 0 to 4 use the small button size and days 5 and 6 the large one.
                if (currentDay <= 4)
                {
                    minWidth = 127 * UIadjustScreen.screenScale.x;
                    minHeight = 182 * UIadjustScreen.screenScale.y;
                }
                else {
                    minWidth = 200 * UIadjustScreen.screenScale.x;
                    minHeight = 198 * UIadjustScreen.screenScale.y;
                }
                hasSetRect = true;
            }

            // Width speed is scaled by the width/height ratio so the pulse keeps the button's
            // aspect; e.g. 127/182 * speed for the small buttons.
            scaleSpeedy = minWidth * scaleSpeedx / minHeight;
            float x = getBt[currentDay].guiTexture.pixelInset.x;
            float y = getBt[currentDay].guiTexture.pixelInset.y;
            float height = getBt[currentDay].guiTexture.pixelInset.height;
            float width = getBt[currentDay].guiTexture.pixelInset.width;

            if (hasGetMin)
            {
                
                height = height + scaleSpeedx * PlaneShowGameManager.deltaTime;
                width = width + scaleSpeedy * PlaneShowGameManager.deltaTime;

                // Both phases count height change the same way, so each phase moves the height by
                // just over maxChange. The button therefore returns to about its starting size.
                currentChange = currentChange + scaleSpeedx * PlaneShowGameManager.deltaTime;
                if (currentChange > maxChange)
                {
                    currentChange = 0;
                    hasGetMin = false;
                    hasGetMax = true;
                }
            }
            else if (hasGetMax)
            {
                height = height - scaleSpeedx * PlaneShowGameManager.deltaTime;
                width = width - scaleSpeedy * PlaneShowGameManager.deltaTime;

                currentChange = currentChange + scaleSpeedx * PlaneShowGameManager.deltaTime;
                if (currentChange > maxChange)
                {
                    currentChange = 0;
                    hasGetMin = true;
                    hasGetMax = false;
                }
            }
            // Putting the inset's origin at minus half the size keeps the texture centered while
            // it resizes. For example, a width of 130 gives x = -65.
            x = -(width * 0.5f);
            y = -(height * 0.5f);
            getBt[currentDay].guiTexture.pixelInset = new Rect(x, y, width, height);
        }
       
        if (currentDay != -1 && getBt[currentDay].isClick) {
            // The flag is cleared first, so each click pays out only once.
            getBt[currentDay].isClick = false;
            // The GetCoin sound depends on the plane reward being owned before this claim. On the
            // first day-7 claim it is skipped and the Get sound plays instead.
            if (GameData.readHasGetPlaneReward() && AudioController.instance != null) {
                AudioController.instance.play(AudioType.GetCoin);
            }
            // Days 0, 1, 2, 4 and 5 pay 1500, 3000, 4500, 6000 and 7500 money. Day 3 pays 20 gold.
            // Day 6 grants the plane once, and 40 gold on every later claim.
            switch (currentDay) { 
                case 0:
                    // The day-0 claim also advances the tutorial.
                    if (TurtorialManager.instance != null) {
                        TurtorialManager.instance.onButtonClick();
                    }
                    GameData.money += 1500;
                    GameData.setMoney(GameData.money);
                break;
                case 1:
                    GameData.money += 3000;
                    GameData.setMoney(GameData.money);
                break;
                case 2:
                    GameData.money += 4500;
                    GameData.setMoney(GameData.money);
                break;
                case 3:
                    GameData.gold += 20;
                    GameData.setGold(GameData.gold);
                break;
                case 4:
                    GameData.money += 6000;
                    GameData.setMoney(GameData.money);
                break;
                case 5:
                    GameData.money += 7500;
                    GameData.setMoney(GameData.money);
                break;
                case 6:
                    if (!GameData.readHasGetPlaneReward())
                    {
                        GameData.isPassengerPlaneBuy[6] = 1;
                        // The in-memory slot is 6 while the setter is passed 7.
                        GameData.setIsPassengerPlaneBuy(7, 1);
                        GameData.setHasGetPlaneReward(true);
                        if (AudioController.instance != null) {
                            AudioController.instance.play(AudioType.Get);
                        }
                    }
                    else { 
                        GameData.gold += 40;
                        GameData.setGold(GameData.gold);
                    }
                break;
            }
            // Tinting and disabling the button stops a second claim while the stamp animates.
            getBt[currentDay].guiTexture.color = hasGetColor;
            getBt[currentDay].GetComponent<Button>().enabled = false;
            Platform.setDailyBonusDay();
            Platform.flurryEvent_onGetDailyReward(currentDay);

            GameData.hasGetTodayReward = true;
            GameData.setHasGetTodayReward(true);
            // Both the in-memory flag and its stored copy are set before saving.
            GameData.saveData();

            if (GameData.isNotification) {
                Platform.setNotification((int)NotificationType.DailyReward, GameData.readHasGetTodayReward(), 0, "Plane Simulator", Platform.notification[(int)NotificationType.DailyReward]);
            }

            // Starts the stamp animation handled below.
            isGetReward = true;
        }

        // For example, with getMaxScale 3 and getScaleSpeed 6, the stamp reaches zero after 0.5
        // units of deltaTime. The scale is clamped to 0 before it is applied, and the panel then
        // switches state.
        if (isGetReward && currentDay >= 0 && currentDay < 7)
        {
            hasget[currentDay].gameObject.active = true;
            currentScale -= PlaneShowGameManager.deltaTime * getScaleSpeed;
            if (currentScale <= 0)
            {
                isGetReward = false;
                currentScale = 0;
                PlaneShowGameManager.instance.SetState(GameState.preState);
            }
            hasget[currentDay].transform.localScale = new Vector3(currentScale, currentScale, 1);
        }
	}

    public void Show()
    {
        // When canShowDailyBonus is false, Show changes nothing.
        if (PlaneShowGameManager.canShowDailyBonus)
        {
            // Makes Update recompute the pulse size for the day read next.
            hasSetRect = false;
            // A day of -1 skips the size setup, the clickable button, today's stamp and, in Update,
            // the pulse and the claim.
            currentDay = Platform.getDailyBonusDay();
            hasGetTodayBonus = Platform.hasGetTodayBonus();
            uictrl.isDailyReward = true;
            this.gameObject.SetActiveRecursively(true);
            transform.position = Vector3.zero;
            // Resets the stamp so a new claim animates from full size.
            currentScale = getMaxScale;

            if (currentDay != -1)
            {
                if (currentDay <= 4)
                {
                    minWidth = getBt[0].guiTexture.pixelInset.width;
                    minHeight = getBt[0].guiTexture.pixelInset.height;
                }
                else {
                    minWidth = getBt[5].guiTexture.pixelInset.width;
                    minHeight = getBt[5].guiTexture.pixelInset.height;
                }
            }
            
            dailyRewardDes.text = "Claim your daily \nbonus every day,\nnetworks required";


            // Matches the day-6 payout: the plane texture is shown until the plane reward has been
            // granted, and the coin texture after that.
            if (!GameData.readHasGetPlaneReward())
            {
                getBt[6].guiTexture.texture = planeReward;
            }
            else
            {
                getBt[6].guiTexture.texture = coinReward;
            }

            // All seven buttons are disabled first, then only today's is enabled, and only if it
            // is unclaimed.
            for (int i = 0; i < 7; i++)
            {
                getBt[i].GetComponent<Button>().enabled = false;
            }

            if (currentDay >= 0 && currentDay < 7 && !hasGetTodayBonus)
            {
                getBt[currentDay].GetComponent<Button>().enabled = true;
            }

            // Earlier days are tinted as claimed, with the stamp active but at scale zero. With a
            // day of -1 this loop runs zero times.
            for (int i = 0; i < currentDay; i++)
            {
                hasget[i].gameObject.active = true;
                hasget[i].transform.localScale = new Vector3(0, 0, 1);
                getBt[i].guiTexture.color = hasGetColor;
            }

            // Mathf.Max starts the loop at 0 when the day is -1, so all seven days get reset to
            // the normal look.
            for (int i = Mathf.Max(currentDay, 0); i < 7; i++)
            {
                hasget[i].gameObject.active = false;
                getBt[i].guiTexture.color = normalColor;
            }
            // Today's bonus is already claimed, so it gets the same claimed look as the earlier
            // days.
            if (hasGetTodayBonus && currentDay != -1)
            {
                hasget[currentDay].gameObject.active = true;
                hasget[currentDay].transform.localScale = new Vector3(0, 0, 1);
                getBt[currentDay].guiTexture.color = hasGetColor;
            }

            // The first-day hint is shown only until that tutorial step has been passed.
            if (TurtorialManager.instance != null && currentDay == 0 && !GameData.hasPassTurtorial[(int)TurtorialType.HintDailyReward])
            {
                TurtorialManager.instance.onHintFirstDailyReward();
            }
        }
    }

    public void Hide()
    {
        // Clears the controller flag before the object is destroyed, and OnDestroy then nulls the
        // instance.
        uictrl.isDailyReward = false;
        this.gameObject.SetActiveRecursively(false);
        Destroy(this.gameObject);
    }
}
