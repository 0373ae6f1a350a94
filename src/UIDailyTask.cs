/*
 * Each frame, Update handles the close button and the claim buttons. A claim pays the row's money
 * or gold, records the claim in memory and storage, saves, and calls Show again so that row's
 * button turns off. Show fills the descriptions and maps each task id to one of today's counters.
 * ShowProcessAndBt then clamps the progress and decides whether the claim button is enabled. Show
 * also draws each reward's amount and icon and the current balances.
 */
using UnityEngine;

/// <summary>
/// Three daily tasks; each row shows capped progress and a claim button that is only enabled when
/// the goal is met and unclaimed. Close returns to the state the panel was opened from.
/// </summary>
public class UIDailyTask : MonoBehaviour {
    /// <summary>
    /// These arrays are parallel, and index i is the same task row in each of them.
    /// </summary>
    public Button[] getReward = new Button[3];
    public GUIText[] description = new GUIText[3];
    public GUIText[] rewardValue = new GUIText[3];
    public GUIText[] proccess = new GUIText[3];
    public GUITexture[] disableBt = new GUITexture[3];
    public Texture money;
    public Texture gold;
    public GUITexture[] moneyOrGold = new GUITexture[3];

    public GUIText moneyValue;
    public GUIText goldValue;

    public Button close;
    public static UIDailyTask instance;

    void Awake()
    {
        instance = this;
        for (int i = 0; i < 3; i++)
        {
            getReward[i].BtCamera = PlaneShowGameManager.instance.mainCamera;
        }
        close.BtCamera = PlaneShowGameManager.instance.mainCamera;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update() {
        // Returning here means no claim is handled in the frame the panel closes.
        if (close.isClick)
        {
            close.isClick = false;
            Hide();
            PlaneShowGameManager.instance.SetState(GameState.preState);
            return;
        }
        for (int i = 0; i < 3; i++)
        {
            if (getReward[i].isClick)
            {
                getReward[i].isClick = false;
                // A gold reward of zero means the row pays money, and Show uses the same rule to
                // choose the icon.
                if (DailyTask.GetDailyTaskGold()[i] == 0)
                {
                    GameData.money += DailyTask.GetDailyTaskMoney()[i];
                    GameData.setMoney(GameData.money);
                }
                else
                {
                    GameData.gold += DailyTask.GetDailyTaskGold()[i];
                    GameData.setGold(GameData.gold);
                }
                GameData.isGetDailyTaskReward[i] = true;
                // The array uses index i while the setter and readIsGetDailyTaskReward use i + 1.
                GameData.setIsGetDailyTaskReward(i + 1, true);

                GameData.saveData();

                // Redrawing reads the new claimed flag, so this row's button is disabled and its
                // overlay shown.
                Show();

                AudioController.instance.play(AudioType.GetCoin);
             
            }
        }
    }

    public void Show()
    {
        this.gameObject.SetActiveRecursively(true);
        string[] des = new string[3];
        des = DailyTask.GenerateDailyTaskDescription();
        for (int i = 0; i < 3; i++)
        {
            description[i].text = des[i];
            // Ids 11 to 18 read the same counters as their matching ids from 1 to 10, for example
            // 1 and 11 both read the success count. An id with no case leaves that row's progress
            // text and button as they were.
            switch (GameData.dailyTaskId[i])
            {
                case 1://finish mission
                    ShowProcessAndBt(i, GameData.readTodaySuccessNum());
                    break;
                case 2://passenger plane fly distance
                    ShowProcessAndBt(i, GameData.readTodayPassengerDis());
                    break;
                case 3://pass rings
                    ShowProcessAndBt(i, GameData.readTodayPassRingNum());
                    break;
                case 4://perfect landing
                    ShowProcessAndBt(i, GameData.readTodayPerfectNum());
                    break;
                case 5://special tasks
                    ShowProcessAndBt(i, GameData.readTodaySpecialNum());
                    break;
                case 6://maintain
                    ShowProcessAndBt(i, GameData.readTodayMaintainNum());
                    break;
                case 7://planes upgrades
                    ShowProcessAndBt(i, GameData.readTodayUpgradeNum());
                    break;
                case 8://battle to get money
                    ShowProcessAndBt(i, GameData.readTodayBattleTaskNum());
                    break;
                case 9://passenger take off perfect
                    ShowProcessAndBt(i, GameData.readTodayPassengerLandNum());
                    break;
                case 10://iterm used
                    ShowProcessAndBt(i, GameData.readTodayBuyEnegyNum());
                    break;
                case 11://finish mission
                    ShowProcessAndBt(i, GameData.readTodaySuccessNum());
                    break;
                case 12://passenger plane take off distance
                    ShowProcessAndBt(i, GameData.readTodayPassengerDis());
                    break;
                case 13://pass rings
                    ShowProcessAndBt(i, GameData.readTodayPassRingNum());
                    break;
                case 14://perfect landing
                    ShowProcessAndBt(i, GameData.readTodayPerfectNum());
                    break;
                case 15://special tasks
                    ShowProcessAndBt(i, GameData.readTodaySpecialNum());
                    break;
                case 16://maintain
                    ShowProcessAndBt(i, GameData.readTodayMaintainNum());
                    break;      
                case 17://battle to get money
                    ShowProcessAndBt(i, GameData.readTodayBattleTaskNum());
                    break;
                case 18://passenger fly perfect
                    ShowProcessAndBt(i, GameData.readTodayPassengerLandNum());
                    break;
            }
        }

        int[] gold = new int[3];
        gold = DailyTask.GetDailyTaskGold();
        int[] money = new int[3];
        money = DailyTask.GetDailyTaskMoney();
        // The icon and amount come from the same gold/money rule that Update uses to pay.
        for (int i = 0; i < 3; i++) {
            if (gold[i] == 0)
            {
                rewardValue[i].text = money[i].ToString();
                moneyOrGold[i].guiTexture.texture = this.money;

            }
            else {
                rewardValue[i].text = gold[i].ToString();
                moneyOrGold[i].guiTexture.texture = this.gold;

            }
        }

        // Balances are refreshed here, so they also update right after a claim.
        moneyValue.text = GameData.money.ToString();
        goldValue.text = GameData.gold.ToString();
    }

    public void Hide()
    {
        // Hide only deactivates the panel, so instance stays set and Show can reuse the object.
        this.gameObject.SetActiveRecursively(false);
    }

    private void ShowProcessAndBt(int i, int progress) {
        // Progress is clamped to the goal, so 7 rings against a goal of 5 shows "5/5" and enables
        // the claim.
        if (progress > GameData.readTodayTaskData()[i])
        {
            progress = GameData.readTodayTaskData()[i];
        }
        proccess[i].text = progress.ToString() + "/" + GameData.readTodayTaskData()[i];

        // The button is enabled only when the goal is met and the row has not been claimed.
        if (progress < GameData.readTodayTaskData()[i] || GameData.readIsGetDailyTaskReward(i + 1))
        {
            disableBt[i].gameObject.active = true;
            getReward[i].GetComponent<Button>().enabled = false;
        }
        else
        {
            disableBt[i].gameObject.active = false;
            getReward[i].GetComponent<Button>().enabled = true;
        }
    }
}
