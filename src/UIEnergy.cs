/*
 * Sells a full energy refill and permanent unlimited energy for gold. Each frame, Update prices
 * the refill from the time EnergyTiming reports as left, or at zero when energy is at its cap of
 * 10. A click charges gold and saves if the player can afford it, then calls SetState with the
 * current state. Otherwise it switches to the shop and opens the coin purchase. Show sets the
 * unlimited price text and disables that option once it is owned.
 */
using UnityEngine;

public class UIEnergy : MonoBehaviour {

    public Button fullBuy;
    public Button unlimitedBuy;
   
    public int fullyGold;
    public int unlimitedGold;
    public GUIText fullyValue;
    public GUIText unlimitedValue;

    public int energyCost;
    public int timeCost;
	
    public UIPlanShowController uictrl;
	// Use this for initialization

    public GUITexture disable;

    public static UIEnergy instance;
	void Awake () {
        instance = this;
        fullBuy.BtCamera = PlaneShowGameManager.instance.mainCamera;
        unlimitedBuy.BtCamera = PlaneShowGameManager.instance.mainCamera;

        uictrl = PlaneShowGameManager.instance.uicontroller;
	}

    void OnDestroy()
    {
        instance = null;
    }
	
    // Update is called once per frame
	void Update () {
        int missingEnergy = 10 - GameData.currentEnergy;
        if (missingEnergy > 0)
        {
            float leftTime = EnergyTiming.instance.GetTimeLeft();
            // Whole minutes are divided by 10, and any leftover minutes or seconds add one more
            // gold, so the price is one gold per started ten minutes. For example, 1500 s gives 25
            // minutes, then 2, then 3 gold. 1200 s gives exactly 2 gold, and 30 s gives 1 gold.
            int leftMinute = (int)(leftTime / 60);
            fullyGold = leftMinute / 10;
            if ((leftMinute - 10) % 10 != 0 || leftTime % 60 > 0)
            {
                fullyGold++;
            }
        }
        else {
            fullyGold = 0;
        }


        fullyValue.text = fullyGold.ToString();

        if (fullBuy.isClick)
        {
            fullBuy.isClick = false;
            // With energy full the price is 0, so this branch always succeeds.
            if (GameData.readGold() >= fullyGold)
            {
                GameData.currentEnergy = 10;
                GameData.setEnergy(GameData.currentEnergy);
                GameData.gold -= fullyGold;

                GameData.setGold(GameData.gold);
                // Raises the counter that UIDailyTask reads for task id 10.
                GameData.setTodayBuyEnergyNum(GameData.readTodayBuyEnegyNum() + 1);
                Platform.flurryEvent_onIterm(1);
                GameData.saveData();
                if (AudioController.instance != null) {
                    AudioController.instance.play(AudioType.Get);
                }
                uictrl.energyCauseShop = false;
                PlaneShowGameManager.instance.SetState(GameState.state);
            }
            else
            {
                // preState is recorded only when the game is not already in the shop, so leaving
                // the shop goes back to where the panel was opened.
                if (GameState.state != GameState.State.Shop)
                {
                    GameState.preState = GameState.state;
                    GameState.state = GameState.State.Shop;
                }
                uictrl.energyCauseShop = true;
                uictrl.BuyCoin();
            }
        }

        // Once unlimited energy is owned, clicks on this button are ignored.
        if (!GameData.isUnlimitedEnergy && unlimitedBuy.isClick)
        {
            unlimitedBuy.isClick = false;
            if (GameData.readGold() >= unlimitedGold)
            {
                GameData.currentEnergy = 10;
                GameData.setEnergy(GameData.currentEnergy);
                GameData.isUnlimitedEnergy = true;
                GameData.setUnlimitedEnergy(GameData.isUnlimitedEnergy);
                GameData.gold -= unlimitedGold;

                GameData.setGold(GameData.gold);
               
                GameData.saveData();
                Platform.flurryEvent_onIterm(4);
                if (AudioController.instance != null) {
                    AudioController.instance.play(AudioType.Get);
                }
                uictrl.energyCauseShop = false;
                PlaneShowGameManager.instance.SetState(GameState.state);
            }
            else
            {
                if (GameState.state != GameState.State.Shop)
                {
                    GameState.preState = GameState.state;
                    GameState.state = GameState.State.Shop;
                }
                uictrl.energyCauseShop = true;
                uictrl.BuyCoin();
            }
        }
	}

    public void Show()
    {
        this.gameObject.SetActiveRecursively(true);
        transform.position = Vector3.zero;
        // Update recomputes the price on its next frame.
        fullyGold = 0;
        unlimitedValue.text = unlimitedGold.ToString();
        if (GameData.readUnlimitedEnergy())
        {
            unlimitedBuy.GetComponent<Button>().enabled = false;
            disable.gameObject.active = true;
        }
        else { 
            disable.gameObject.active = false;
        }
    }

    public void Hide()
    {
        uictrl.isBuyEnergy = false;
        this.gameObject.SetActiveRecursively(false);
        Destroy(this.gameObject);
    }
}
