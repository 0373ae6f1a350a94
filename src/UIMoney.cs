/*
 * Sells coins through six buy buttons, each paired with an amount in moneyValue. Update handles at
 * most one clicked button per frame. It credits the coins, saves and refreshes the display only
 * when the billing call returns false.
 */
using UnityEngine;

public class UIMoney : MonoBehaviour
{
	public GUIText money;
	public Button[] buyBt = new Button[6];
	public int[] moneyValue = new int[6]; 
	public static UIMoney instance;

	void Awake ()
	{
		instance = this;
		if (GameState.state != GameState.State.Play) {
			// Outside play, the coin label shown is the one from the plan-show screen.
			this.money = UIPlanShowPublic.instance.moneyValue;
			for (int i = 0; i < 6; i++) {
				this.buyBt[i].BtCamera = PlaneShowGameManager.instance.mainCamera;	
			}
		} else {
			for (int i = 0; i < 6; i++) {
				this.buyBt [i].BtCamera = GameManager.instance.cameraMain;
			}			
		}
	}
	void OnDestroy(){
		instance = null;
	}
	
	void Update ()
	{
		for (int i = 0; i < 6; i++) {
			if (this.buyBt[i].isClick) {
				this.buyBt[i].isClick = false;
				// The billing id is offset by 6, so button 2 uses id 8.
				if(!Platform.callBilling(6 + i)){
					GameData.money += moneyValue[i];
					GameData.setMoney(GameData.money);
					GameData.saveData ();
					if ( MonoInstance<AudioController>.instance != null) {
						MonoInstance<AudioController>.instance.play (AudioType.GetCoin);
					}
					if (GameState.state != GameState.State.Play) {
						this.money.text = GameData.money.ToString ();
					} else {
						// During play, the shop's own value display is refreshed instead of the
						// label.
						UIShopValue.instance.show ();
					}
				}	
				// Stops after the first clicked button, so only one purchase is handled per frame.
				break;
			}
		}		
	}
	
	public void Show ()
	{
		gameObject.SetActiveRecursively (true);
	}
	
	public void Hide ()
	{
		// On closing, the coin tab is set to the active colour and the money tab to the normal
		// colour.
		UIShopPublic.instance.BtCoin.guiTexture.color = UIShopPublic.instance.activeColor;
		UIShopPublic.instance.Btmoney.guiTexture.color = UIShopPublic.instance.normalColor;
		gameObject.SetActiveRecursively (false);
	}
}
