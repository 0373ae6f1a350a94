/*
 * Runs the shop header: a back button and two tabs. It works both in the menu scene
 * (PlaneShowGameManager) and during a flight (GameManager, when the state is Play). Awake picks
 * the camera that matches the current state. Update sends back and tab clicks to the matching
 * handler.
 */
using UnityEngine;

public class UIShopPublic : MonoBehaviour {

    public Button back;

    public Button BtCoin;
    public Button Btmoney;

    public Color activeColor;
    public Color normalColor;
    public UIPlanShowController uictrl;

    public static UIShopPublic instance;

    void Awake()
    {
        instance = this;

        // uictrl is only fetched outside Play, and only the non-Play branches below use it.
        if (GameState.state != GameState.State.Play)
        {
            uictrl = PlaneShowGameManager.instance.uicontroller;

            back.BtCamera = PlaneShowGameManager.instance.mainCamera;

            BtCoin.BtCamera = PlaneShowGameManager.instance.mainCamera;
            Btmoney.BtCamera = PlaneShowGameManager.instance.mainCamera;
        }
        else
        {
            back.BtCamera = GameManager.instance.cameraMain;

            BtCoin.BtCamera = GameManager.instance.cameraMain;
            Btmoney.BtCamera = GameManager.instance.cameraMain;
        }
        
    }

    void OnDestroy()
    {
        instance = null;
    }
	
	// Update is called once per frame
	void Update () {


        if (back.isClick || Input.GetKeyDown(KeyCode.Escape))
        { 
            // While a tutorial is running, back and Escape are ignored, isClick stays set, and the
            // method goes on to check the tab buttons.
            if (!MonoInstance<TurtorialManager>.instance.isInTurtorial)
            {
                back.isClick = false;
                if (GameState.state != GameState.State.Play)
                {

                    // In the menu scene, back returns to whatever state came before the shop.
                    PlaneShowGameManager.instance.SetState(GameState.preState);
                }
                else
                {

                    // During a flight, back returns to the hint prompt that opened the shop,
                    // checked in order: oil, auto-landing, then energy. If none is set, nothing
                    // happens.
                    if (GameManager.instance.uiCtrl.hintAddOil)
                    {
                        GameManager.instance.HintAddOil();

                    }
                    else if (GameManager.instance.uiCtrl.hintBuyAutoLanding)
                    {
                        GameManager.instance.HintBuyAutoLanding();
                    }
                    else if (GameManager.instance.uiCtrl.hintEnergyNotEnough)
                    {
                        GameManager.instance.HintEnergyNotEnough();
                    }

                }
                // Returning here skips tab handling for this frame.
                return;
            }
        }

        // Outside Play the tabs call the controller's purchase flows. In Play they swap the
        // UIMoney and UICoin panels directly, hiding one before showing the other.
        if (BtCoin.isClick)
        {
            BtCoin.isClick = false;
            if (GameState.state != GameState.State.Play)
            {
                uictrl.BuyCoin();
            }
            else
            {
                UIMoney.instance.Hide();
                
                UICoin.instance.Show();
            }
        }
        else if(Btmoney.isClick)
        {
            Btmoney.isClick = false;
            if (GameState.state != GameState.State.Play)
            {
                uictrl.BuyMoney();
            }
            else
            {
                UIMoney.instance.Show();
                
                UICoin.instance.Hide();
            }
        }
	
	}


}
