/*
 * Runs the home screen buttons on the plane-show scene: more games, sale, daily reward and play.
 * It also shows a countdown while a sale is running. Update polls the button flags in a fixed
 * order, so it handles at most one per frame, and it handles Escape separately.
 */
using UnityEngine;

public class UIHomePage : MonoBehaviour {
	public UIPlanShowController uictrl;
	
	public Button moregame;
	public Button sale;
	public Button daily_reward;
	public Button play;
	public UIHintOffLine uihintOffline;
	
	public GUIText saleTiming;
	
	public GUITexture hintPoint;
	
	public static UIHomePage instance;
	
	void Awake () {
		instance = this;
		uictrl = PlaneShowGameManager.instance.uicontroller;
		moregame.BtCamera = PlaneShowGameManager.instance.mainCamera;
		sale.BtCamera = PlaneShowGameManager.instance.mainCamera;
		daily_reward.BtCamera = PlaneShowGameManager.instance.mainCamera;
		play.BtCamera = PlaneShowGameManager.instance.mainCamera;
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	// Update is called once per frame
	void Update () {
		// Formats the remaining seconds as hh:mm:ss. For example, 3725 s gives 1 h, 125 s left, 2
		// min, 5 s, shown as "01:02:05". At zero the sale flag is cleared and saved.
		if(GameData.isOnSale)
		{
			float seconds = SaleTiming.instance.GetTimeLeft();
			if(seconds <= 0)
			{
				seconds = 0;
				GameData.isOnSale = false;
				GameData.setIsOnSale(GameData.isOnSale);
				GameData.saveData();
			}
			int hour = (int)seconds/3600;
			float minTimeleft = seconds-hour*3600;
			int min = (int)minTimeleft/60;
			int second = (int)minTimeleft%60;
			saleTiming.text = hour.ToString("00")+":"+min.ToString("00")+":"+second.ToString("00");
		}
		
		if(moregame.isClick)
		{
			moregame.isClick = false;
			GameData.hasHitMoreGame = true;
			GameData.setHasHitMoreGame(GameData.hasHitMoreGame);
			GameData.saveData();
			Show();
			Platform.showMoreGames();
		}
		else if(sale.isClick)
		{
			sale.isClick = false;
			PlaneShowGameManager.instance.Sale();
		}
		else if(daily_reward.isClick)
		{
			daily_reward.isClick = false;
			if(PlaneShowGameManager.canShowDailyBonus)
				PlaneShowGameManager.instance.SetState(GameState.State.DailyReward);
			else
			{
				// The offline hint is loaded from Resources only when none exists. An existing one
				// is reparented and shown.
				if(UIHintOffLine.instance == null)
					uihintOffline = Instantiate(Resources.Load("UI/Home/HintOffLine")) as UIHintOffLine;
				if(UIHintOffLine.instance != null)
				{
					UIHintOffLine.instance.transform.parent = PlaneShowGameManager.instance.uicontroller.transform;
					UIHintOffLine.instance.show();
				}
			}
		}
		else if(play.isClick)
		{
			play.isClick = false;
			PlaneShowGameManager.instance.planeShowCamera.ShowPassengerPlane();
			PlaneShowGameManager.instance.SetState(GameState.State.PlaneShow);
			uictrl.isClick = true;
		}
		
		// Escape first closes the small full-screen view if it is showing. Otherwise it exits the
		// game unless the rate, daily reward or sale screen is open or the tutorial is running.
		if(Input.GetKeyDown(KeyCode.Escape) && Platform.isFullScreenSmallShowing())
		{
			Platform.hideFullScreenSmall();
		}
		else if(Input.GetKeyDown(KeyCode.Escape) && !uictrl.isRate && !uictrl.isDailyReward && !uictrl.isSale)
		{
			if(MonoInstance<TurtorialManager>.instance != null && MonoInstance<TurtorialManager>.instance.isInTurtorial)
				return;
			PlaneShowGameManager.instance.Exit();
		}
	}
	
	public void Show(){
		transform.position = Vector3.zero;
		gameObject.SetActiveRecursively(true);
		// The hint dot stays hidden once the more-games button has been pressed.
		if(GameData.readHasHitMoreGame())
			hintPoint.gameObject.active = false;
		// The recursive activation above turns everything on, so the sale controls are switched
		// off again when no sale runs.
		if(!GameData.isOnSale)
		{
			saleTiming.gameObject.SetActiveRecursively(false);
			sale.gameObject.SetActiveRecursively(false);
		}
	}
	
	public void Hide(){
		gameObject.SetActiveRecursively(false);
		Destroy(gameObject);
	}
}
