/*
 * A sale dialog for the plane-show scene. It counts down the time left on the sale and, for 200
 * gold, unlocks four planes and adds 30000 money. If the player lacks gold, it switches the state
 * to the shop to buy coins. Closing or a successful buy hands control back through
 * PlaneShowGameManager.SetState.
 */
using UnityEngine;

public class UISale : MonoBehaviour
{
    public Button close;
    public Button buy;
    public GUIText saleTiming;
    public GUIText goldValue;

    public UIPlanShowController uictrl;

    public static UISale instance;
    /// <summary>
    /// Needs PlaneShowGameManager.instance to exist, because it takes the camera and UI controller
    /// from it.
    /// </summary>
    void Awake()
    {
        instance = this;
        close.BtCamera = PlaneShowGameManager.instance.mainCamera;
        buy.BtCamera = PlaneShowGameManager.instance.mainCamera;
        uictrl = PlaneShowGameManager.instance.uicontroller;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        if (GameData.readIsOnSale())
        {
            float timeLeft = SaleTiming.instance.GetTimeLeft();
            // When the sale expires, the flag is cleared and saved and the buy button is disabled.
            // The timer then shows zero.
            if (timeLeft <= 0)
            {
                timeLeft = 0;
                GameData.isOnSale = false;
                GameData.setIsOnSale(GameData.isOnSale);
                GameData.saveData();
                buy.enabled = false;
            }
            // For example, 3725.6 s gives hour 1, temp_sec 125.6, minute 2 and sec 5, shown as
            // "01:02:05".
            int hour = (int)timeLeft / 3600;
            float temp_sec = timeLeft - hour * 3600;

            int minute = (int)temp_sec / 60;
            int sec = (int)temp_sec % 60;

            saleTiming.text = hour.ToString("00") + ":" + minute.ToString("00") + ":" + sec.ToString("00");
        }
        else
        {
            saleTiming.text = "00:00:00";
        }
        if (buy.isClick)
        {
            buy.isClick = false;
            //进行购买的相关逻辑
            if (GameData.readGold() >= 200)
            {
                GameData.isOnSale = false;
                GameData.setIsOnSale(GameData.isOnSale);
                GameData.hasBuySale = true;
                GameData.setHasBuySale(GameData.hasBuySale);

                // Marks passenger planes 5 and 8 and battle planes 7 and 8 as bought.
                GameData.setIsPassengerPlaneBuy(5, 1);
                GameData.setIsPassengerPlaneBuy(8, 1);

                GameData.setIsBattlePlaneBuy(7, 1);
                GameData.setIsBattlePlaneBuy(8, 1);
                GameData.money += 30000;
                GameData.setMoney(GameData.money);
                GameData.gold -= 200;
                GameData.setGold(GameData.gold);
                GameData.saveData();

                Platform.cancleNotification((int)NotificationType.Sale);
                Platform.flurryEvent_onSale();

                if (MonoInstance<AudioController>.instance != null)
                    MonoInstance<AudioController>.instance.play(AudioType.Get);

                goldValue.text = GameData.gold.ToString();
                //恢复
                uictrl.saleCauseShop = false;
                // Re-entering the current state sends control back to the screen that opened the
                // sale.
                PlaneShowGameManager.instance.SetState(GameState.state);
            }
            else
            {
                // preState is recorded only when not already in the shop, so leaving the shop
                // returns to the screen before it.
                if (GameState.state != GameState.State.Shop)
                {
                    GameState.preState = GameState.state;
                    GameState.state = GameState.State.Shop;
                }

                //去购买金币。
                uictrl.saleCauseShop = true;
                uictrl.BuyCoin();

            }

        }
		// An Escape press while the small full-screen view is showing only closes that view. The
		// early return keeps the same press from also closing the sale.
		if(Input.GetKeyDown(KeyCode.Escape)&&Platform.isFullScreenSmallShowing()){
			uictrl.saleCauseShop = false;
			Platform.hideFullScreenSmall();
			return;
		}
			
        if (close.isClick||Input.GetKeyDown(KeyCode.Escape))
        {
            close.isClick = false;
            //恢复
            uictrl.saleCauseShop = false;
            PlaneShowGameManager.instance.SetState(GameState.state);
        }
    }

    /// <summary>
    /// Sets the controller's isSale flag and shows the current gold. The buy button is disabled
    /// when no sale is running.
    /// </summary>
    public void Show()
    {
        uictrl.isSale = true;
        base.gameObject.SetActiveRecursively(true);
        transform.position = Vector3.zero;
        goldValue.text = GameData.readGold().ToString();
        if (!GameData.isOnSale)
        {
            buy.enabled = false;
        }

    }
    /// <summary>
    /// Destroys the dialog after hiding it, so showing it again needs a new instance.
    /// </summary>
    public void Hide()
    {
        uictrl.isSale = false;
        base.gameObject.SetActiveRecursively(false);
        Object.Destroy(base.gameObject);
    }

}
