using UnityEngine;

/// <summary>
/// Upgrade pop-up of the hangar: shows the level of the plane My Plane shows and the price of the
/// next level. Yes pays it, in gold below 200 and in money from 200 as UIMyPlane shows it, and
/// raises the level; without enough the shop opens and the pop-up comes back with the hangar.
/// </summary>
public class UIPlaneLevelUpPopWindow : MonoBehaviour {
	public Button yes;
	public Button no;
	public GUIText level;
	public GUIText price;
	public GUITexture moneyIcon;
	public GUITexture goldIcon;
	
	public UIPlanShowController uictrl;
	public static UIPlaneLevelUpPopWindow instance;
	
	void Awake () {
		instance = this;
		uictrl = PlaneShowGameManager.instance.uicontroller;
		yes.BtCamera = PlaneShowGameManager.instance.mainCamera;
		no.BtCamera = PlaneShowGameManager.instance.mainCamera;
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	void Update () {
		if(yes.isClick)
		{
			yes.isClick = false;
			LevelUp();
		}
		else if(no.isClick)
		{
			no.isClick = false;
			hide();
			instance = null;
		}
	}
	
	int PlaneId()
	{
		return UIMyPlane.instance.isPassengerShow ? UIMyPlane.instance.tempPassengerPlane : UIMyPlane.instance.tempBattlePlane;
	}
	
	int PlaneLevel()
	{
		return UIMyPlane.instance.isPassengerShow ? GameData.readPassengerPlaneLevelId(PlaneId()) : GameData.readBattlePlaneLevelId(PlaneId());
	}
	
	int LevelUpPrice()
	{
		return UIMyPlane.instance.isPassengerShow ? PlaneData.GetPassengerLevelUpPrice(PlaneId(), PlaneLevel()) : PlaneData.GetBattleLevelUpPrice(PlaneId(), PlaneLevel());
	}
	
	public void show()
	{
		gameObject.SetActiveRecursively(true);
		transform.position = Vector3.zero;
		uictrl.isPlaneLevelUp = true;
		level.text = PlaneLevel().ToString();
		price.text = LevelUpPrice().ToString();
		goldIcon.gameObject.active = LevelUpPrice() < 200;
		moneyIcon.gameObject.active = LevelUpPrice() >= 200;
	}
	
	public void hide()
	{
		uictrl.isPlaneLevelUp = false;
		uictrl.isShowPlaneLevelUp = false;
		gameObject.SetActiveRecursively(false);
		Destroy(gameObject);
	}
	
	void LevelUp()
	{
		bool isPassenger = UIMyPlane.instance.isPassengerShow;
		int id = PlaneId();
		int newLevel = PlaneLevel() + 1;
		int cost = LevelUpPrice();
		if(cost < 200)
		{
			if(GameData.readGold() < cost)
			{
				ToShop(true);
				return;
			}
			GameData.gold -= cost;
			GameData.setGold(GameData.gold);
		}
		else
		{
			if(GameData.readMoney() < cost)
			{
				ToShop(false);
				return;
			}
			GameData.money -= cost;
			GameData.setMoney(GameData.money);
		}
		if(isPassenger)
		{
			GameData.setPassengerPlaneLevelId(id, newLevel);
			GameData.setPassengerPlaneUpgradeNum(id, GameData.readPassengerPlaneUpgradeNum(id) + 1);
		}
		else
		{
			GameData.setBattlePlaneLevelId(id, newLevel);
			GameData.setBattlePlaneUpgradeNum(id, GameData.readBattlePlaneUpgradeNum(id) + 1);
		}
		GameData.setTodayUpgradeNum(GameData.readTodayUpgradeNum() + 1);
		Platform.flurryEvent_onPlaneLevel(isPassenger, id, newLevel);
		GameData.saveData();
		if(UIPlanShowPublic.instance != null)
		{
			UIPlanShowPublic.instance.goldValue.text = GameData.gold.ToString();
			UIPlanShowPublic.instance.moneyValue.text = GameData.money.ToString();
		}
		hide();
		instance = null;
		// My Plane stays on the upgraded plane, even while the hangar camera still slides.
		if(isPassenger)
			UIMyPlane.instance.PassengerShow();
		else
			UIMyPlane.instance.BattleShow();
		UIMyPlane.instance.MaintainceValueAndBackShow();
	}
	
	/// <summary>
	/// As UIMyPlane's buy: the shop for the missing currency. The flag brings the pop-up back when
	/// the hangar opens again.
	/// </summary>
	void ToShop(bool gold)
	{
		if (GameState.state != GameState.State.Shop) {
			GameState.preState = GameState.state;
			GameState.state = GameState.State.Shop;
		}
		if(gold)
			uictrl.BuyCoin();
		else
			uictrl.BuyMoney();
		uictrl.isShowPlaneLevelUp = true;
	}
}
