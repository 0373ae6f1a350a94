/*
 * Runs the home and plane-show scene UI. Start re-spawns the saved planes, closes any panels still
 * registered from before, starts or ends the sale countdown, and hands control to
 * PlaneShowGameManager. Each panel is a singleton reached through its static instance field. Most
 * opener methods close the other panels, load their own prefab from Resources when the instance is
 * null, parent it under this object and show it. Modal panels are paired with disableBtExcept, and
 * enableBt undoes it. In the PlaneShow state, Update swaps the plane-show panels in and out
 * against the camera's close-up flag and calls currentUIPlaneShow, which handles button flags,
 * swipes and the checks before a task starts.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every panel is parented under this object, so GetComponentsInChildren in the two button helpers
/// reaches the home buttons and any open panel at once.
/// </summary>
public class UIPlanShowController : MonoBehaviour {
	/// <summary>
	/// uihome and the other panel fields only receive what Instantiate returns. The methods below
	/// read and clear the static instance fields, not these.
	/// </summary>
	public UIHomePage uihome ;
	public UIPlaneShow uiplaneshow;
	/// <summary>
	/// The arrows come in pairs (leftBt/leftBt2, rightBt/rightBt2). ButtonResponse treats either
	/// button of a pair alike, and LeftRightBt always toggles both together.
	/// </summary>
	public Button leftBt;
	public Button leftBt2;
	public Button rightBt;
	public Button rightBt2;
	public Button back;
	public Button hanger;
	public Button task;
	
	public GestureRecognition gesture;
	public UISetting uisetting;
	public UIPlanShowPublic uipublic;
	public UIMyPlane uimyplane;
	/// <summary>
	/// When set, the next currentUIPlaneShow clears it together with gesture.isHit, so that tap is
	/// not also handled by SlideScreen in that frame.
	/// </summary>
	public bool isClick;				
	public UIPlaneManager planeManager;
	public UISettingPublic uisettingpublic;
	public UIEnergy uienergy ;
	public UIShop uishop;
	public UIPersonalInfo uiperson;
	public UIRate uirate;
	public UIDailyReward uidailyreward;
	public UIDailyTask uidailytask;
	public UISale uisale;
	public UIExit uiexit;
	public UIHintOnTask uihint;
	/// <summary>
	/// If any of isBuyEnergy, isRate, isPersonalInfo or isSetting is true, Update stops driving the
	/// plane-show screen and closes UIPlaneShow instead.
	/// </summary>
	public bool isBuyEnergy=false;
	public bool isSetting=false;
	public bool isPersonalInfo=false;
	public bool isRate=false;
	public bool isSale=false;
	public bool isDailyReward=false;
	public bool isExit=false;
	public bool isPlaneLevelUp = false;
	private bool isShow= false;
	//游戏第一次进来才会检查有无优惠
	public static bool hasPopSale=false;
	public static bool hasPopDailyReward=false;
	
	public bool isShowPlaneLevelUp;
	public bool isHintStartNotification;
	public bool saleCauseShop;
	public bool energyCauseShop;
	
	//save button
	public List<Button> allBts = new List<Button>();
	
	/// <summary>
	/// Makes one panel modal. Gestures are turned off, every Button under this object is set to
	/// ignore input, and then only the buttons under obj are switched back on. Callers may already
	/// have parented obj here, so the blanket pass can catch the panel's own buttons too; the
	/// second pass restores them. With obj null, only the disabling happens.
	/// </summary>
	public void disableBtExcept(Transform obj)
	{		
		gesture.enabled=false;
		
		//取消主界面的所有button，然后再打开除了isActive的界面button.
		Button[] homeBts=GetComponentsInChildren<Button>(true);
		for(int i=0;i<homeBts.Length;i++)
		{
			allBts.Add(homeBts[i]);		
		}
		
		
		for(int i=0 ;i < allBts.Count ; i ++)
		{
			Button bt = allBts[i]; 
			
			// A button collected earlier may belong to a panel destroyed since then. Unity's
			// overloaded equality reports such objects as null, so they are skipped.
			if(bt!=null)
			{
				bt.isAccepetInput = false;	
			}
		}
		
		if(obj!=null)
		{
			foreach(Button btchild in obj.GetComponentsInChildren<Button>(true))
			{
				if(btchild!=null)
				{					
					btchild.isAccepetInput = true;
				}
			}		
		}		
		
	}
	/// <summary>
	/// Reverses disableBtExcept for everything under this object and turns gestures back on.
	/// HomePage, PlaneShow, MyPlane, BuyCoin and BuyMoney call it first, so a modal opened earlier
	/// cannot leave those screens locked.
	/// </summary>
	public void enableBt()
	{
		gesture.enabled=true;
		
		Button[] homeBts=GetComponentsInChildren<Button>(true);
		for(int i=0;i<homeBts.Length;i++)
		{
			allBts.Add(homeBts[i]);		
		}
		
		for(int i=0 ;i < allBts.Count ; i ++)
		{
			Button bt = allBts[i]; 
			
			if(bt!=null)
			{
				bt.isAccepetInput = true;	
			}
		}
	}
	
	// Use this for initialization
	void Start () {
		// Spawns the saved passenger and battle planes from their stored ids before any panel is
		// set up.
		planeManager.ShowPassengerPlane(GameData.readPassengerPlaneId());
		planeManager.ShowBattlePlane(GameData.readBattlePlaneId());
		// HomePage is set provisionally. The SetState call at the end of Start may move on to
		// PlaneShow.
		GameState.state=GameState.State.HomePage;
		
		// A leftover home page is torn down only while the fake loading has not finished.
		// Otherwise an existing one is kept.
		if(!Platform.hasWaitFakeLoadingOver)
		{			
			if(UIHomePage.instance!=null)
			{
				UIHomePage.instance.Hide();
				UIHomePage.instance=null;
			}			

		}
		// Any panel still registered from earlier is hidden and its static reference cleared.
		// Later openers then see null and load a new prefab instead of reusing a stale one.
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UIPlanShowPublic.instance!=null)
		{
			UIPlanShowPublic.instance.Hide();
			UIPlanShowPublic.instance=null;
		}
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UIExit.instance!=null)
		{
			UIExit.instance.Hide();
			UIExit.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		
		// Runs once per save. The started flag is stored and saved right after the countdown
		// begins, so later launches skip this block and only read the remaining time. The
		// notification is scheduled only when notifications are enabled.
		if(!GameData.readIsStartSale())
		{
			
			SaleTiming.instance.StartCountTime();
			GameData.setIsStartSale(true);
			GameData.saveData();
			
			if(GameData.isNotification)
			{
				Platform.setNotification((int)NotificationType.Sale,false,151200000L,"Plane Simulator",Platform.notification[(int)NotificationType.Sale]);
			}
		}
		
		
		// The sale is on only while time remains and it has not been bought. Example: timeLeft 30
		// with no purchase sets isOnSale to true; timeLeft 0, or any timeLeft after a purchase,
		// sets it to false.
		float timeLeft=SaleTiming.instance.GetTimeLeft();
		
		//如果折扣时间已经到期，或者已经买过折扣就关闭折扣					
		if(timeLeft<=0||GameData.readHasBuySale())
		{
			timeLeft =0;
			GameData.isOnSale = false;
		}
		else
		{
			GameData.isOnSale = true;
		}
		
		// The flag is stored and saved on every start, so a value kept from a previous session is
		// always replaced by this result.
		GameData.setIsOnSale(GameData.isOnSale);
		GameData.saveData();

		
		//初始化是否显示dailybonus
		PlaneShowGameManager.canShowDailyBonus = Platform.canShowDailyBonus();
		
		// Returning from a play session or from the plane show reopens the plane show. Any other
		// previous state opens the home page.
		if(GameState.preState == GameState.State.Play || GameState.preState == GameState.State.PlaneShow)
		{
			PlaneShowGameManager.instance.SetState(GameState.State.PlaneShow);
		}
		else
		{
			PlaneShowGameManager.instance.SetState(GameState.State.HomePage);
		}
	}	
	// Update is called once per frame
	void Update () {
		
		// The plane-show logic runs only in the PlaneShow state with none of the four overlays
		// active. Both plane-show panels are hidden while the camera is in close-up and shown
		// again once it leaves. UIPlaneShow.isShow records which side was last applied, so each
		// switch happens once rather than every frame.
		if(GameState.state == GameState.State.PlaneShow&&!isBuyEnergy&&!isRate&&!isPersonalInfo&&!isSetting){
			
			if(UIPlaneShow.instance!=null&&UIPlaneShow.instance.isShow &&PlaneShowGameManager.instance.planeShowCamera.isShowCurrent)
			{
				if(UIPlaneShow.instance!=null)
				{
					// The panel is deactivated, not hidden and cleared, so the instance survives
					// and the branch below can show it again when close-up ends.
					UIPlaneShow.instance.gameObject.SetActiveRecursively(false);
					UIPlaneShow.instance.isShow=false;
				}
				
				if(UIPlanShowPublic.instance!=null)
				{
					UIPlanShowPublic.instance.gameObject.SetActiveRecursively(false);
				}
			}
			else if(UIPlaneShow.instance!=null && !UIPlaneShow.instance.isShow&&!PlaneShowGameManager.instance.planeShowCamera.isShowCurrent){
				
				if(UIPlaneShow.instance!=null)
				{					
					UIPlaneShow.instance.Show();					
				}
				if(UIPlanShowPublic.instance!=null)
				{
					UIPlanShowPublic.instance.Show();				
				}
			}
			// Runs every frame in this state, whichever branch above was taken or if neither was.
			currentUIPlaneShow();
		}	
		
		else if(UIPlaneShow.instance!=null &&UIPlaneShow.instance.isShow)
		{
			if(GameState.state != GameState.State.PlaneShow || isBuyEnergy || isRate ||  isPersonalInfo || isSetting){
				if(UIPlaneShow.instance!=null)
				{	
					UIPlaneShow.instance.Hide();	
					UIPlaneShow.instance = null;
				}
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Returns to the home page. Input is re-enabled, every other panel (including the level-up
	/// pop-up) is closed, and UIHomePage is reused or loaded and parented here. Show runs only if
	/// UIHomePage.instance is non-null after loading, so the prefab must register itself as
	/// instance when it is created; the same holds for every opener below.
	/// </summary>
	public void HomePage()
	{
		enableBt();
		if(UIPlaneLevelUpPopWindow.instance!=null)
		{
			UIPlaneLevelUpPopWindow.instance.hide();
			UIPlaneLevelUpPopWindow.instance = null;
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}		
		if(UIPlanShowPublic.instance!=null)
		{
			UIPlanShowPublic.instance.Hide();
			UIPlanShowPublic.instance=null;
		}							
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		if(UIHomePage.instance==null)
		{
			uihome=Instantiate(Resources.Load("UI/Home/UIHomePage"))as UIHomePage;
			
		}
		if(UIHomePage.instance!=null)
		{
			// Parenting here puts the panel inside the hierarchy that disableBtExcept and enableBt
			// scan.
			UIHomePage.instance.transform.parent=transform;
			UIHomePage.instance.Show();
		}
		
		//清除一些没有用过的内存
		Resources.UnloadUnusedAssets();	
		// The forced collection follows the asset unload, after the old panels have been hidden
		// and their references dropped. Every full panel switch below ends the same way.
		System.GC.Collect();
	}
	
	/// <summary>
	/// Opens the exit dialog on top of whatever is showing, without closing anything. Every button
	/// outside the dialog stays locked until enableBt runs or a navigation that calls it happens.
	/// </summary>
	public void Exit(){
		if(UIExit.instance==null)
		{
			uiexit=Instantiate(Resources.Load("UI/Home/UIexit"))as UIExit;
		}
		if(UIExit.instance!=null)
		{
			UIExit.instance.transform.parent=transform;			
			disableBtExcept(UIExit.instance.transform);
			UIExit.instance.Show();
		}
	}
	
	/// <summary>
	/// Opens the plane-show screen. Home and the other panels are closed, then the shared public
	/// bar and UIPlaneShow are each reused or loaded, with the bar shown first. These two are not
	/// closed beforehand, so existing instances carry over.
	/// </summary>
	public void PlaneShow()
	{	
		enableBt();
		if(UIPlaneLevelUpPopWindow.instance!=null)
		{
			UIPlaneLevelUpPopWindow.instance.hide();
			UIPlaneLevelUpPopWindow.instance = null;
		}
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		if(UIPlanShowPublic.instance==null)
		{
			uipublic=Instantiate(Resources.Load("UI/Home/UIPlanShowPublic"))as UIPlanShowPublic;
			
		}
		if(UIPlanShowPublic.instance!=null)
		{					
			UIPlanShowPublic.instance.transform.parent=transform;
			UIPlanShowPublic.instance.Show();
		}
		
		if(UIPlaneShow.instance==null)
		{
			uiplaneshow=Instantiate(Resources.Load("UI/Home/UIPlaneShow"))as UIPlaneShow;			
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.transform.parent=transform;
			UIPlaneShow.instance.Show();
		}
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();	
	}
	
	/// <summary>
	/// Opens the owned-plane screen. It follows the same pattern as PlaneShow: UIPlaneShow is
	/// closed, and the public bar is reused or loaded and shown alongside UIMyPlane.
	/// </summary>
	public void MyPlane()
	{
		enableBt();
		if(UIPlaneLevelUpPopWindow.instance!=null)
		{
			UIPlaneLevelUpPopWindow.instance.hide();
			UIPlaneLevelUpPopWindow.instance = null;
		}
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		
		if(UIPlanShowPublic.instance==null)
		{
			uipublic=Instantiate(Resources.Load("UI/Home/UIPlanShowPublic"))as UIPlanShowPublic;
			
		}
		if(UIPlanShowPublic.instance!=null)
		{					
			UIPlanShowPublic.instance.transform.parent=transform;
			UIPlanShowPublic.instance.Show();
		}
		
		
		if(UIMyPlane.instance==null)
		{
			uimyplane=Instantiate(Resources.Load("UI/Home/UIMyPlane"))as UIMyPlane;
			
		}
		
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.transform.parent=transform;
			UIMyPlane.instance.Show();
		}
		
		
		//清除一些没有用过的内存资源
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();	
	}
	
	/// <summary>
	/// Opens settings together with UISettingPublic. It does not call enableBt, so any button lock
	/// left by a modal stays in place, and it does not set isSetting itself.
	/// </summary>
	public void Setting()
	{
		if(UIPlaneLevelUpPopWindow.instance!=null)
		{
			UIPlaneLevelUpPopWindow.instance.hide();
			UIPlaneLevelUpPopWindow.instance = null;
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UIPlanShowPublic.instance!=null)
		{
			UIPlanShowPublic.instance.Hide();
			UIPlanShowPublic.instance=null;
		}
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}
		
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}	
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		
		if(UISetting.instance==null)
		{
			uisetting=Instantiate(Resources.Load("UI/Home/UISetting"))as UISetting;
			
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.transform.parent=transform;
			UISetting.instance.Show();
		}
		
		if(UISettingPublic.instance==null)
		{
			uisettingpublic=Instantiate(Resources.Load("UI/Home/UISettingpublic"))as UISettingPublic;
			
		}
		if(UISettingPublic.instance!=null)
		{					
			UISettingPublic.instance.transform.parent=transform;
			UISettingPublic.instance.Show();
		}
		
		//清除一些没有用过的内存
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();	
	}
	
	/// <summary>
	/// Closes every other panel, including settings and its public bar, then opens personal info as
	/// a modal. Only the panel's own buttons accept input afterwards.
	/// </summary>
	public void PersonalInfo()
	{
		if(UIPlaneLevelUpPopWindow.instance!=null)
		{
			UIPlaneLevelUpPopWindow.instance.hide();
			UIPlaneLevelUpPopWindow.instance = null;
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}		
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}		
		if(UIPlanShowPublic.instance!=null)
		{
			UIPlanShowPublic.instance.Hide();
			UIPlanShowPublic.instance=null;
		}		
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}
		
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		if(UIPersonalInfo.instance==null)
		{
			uiperson=Instantiate(Resources.Load("UI/Home/UIPersonalInfo"))as UIPersonalInfo;
			
		}
		
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.transform.parent=transform;
			disableBtExcept(UIPersonalInfo.instance.transform);
			UIPersonalInfo.instance.Show();
		}
		
		//清除一些没有用过的内存
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}
	
	/// <summary>
	/// Opens the energy purchase screen with UISettingPublic as its bar instead of the plane-show
	/// bar. Everything else is closed first; the energy panel and that bar are reused if present.
	/// </summary>
	public void BuyEnergy()
	{	
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UIPlaneLevelUpPopWindow.instance!=null)
		{
			UIPlaneLevelUpPopWindow.instance.hide();
			UIPlaneLevelUpPopWindow.instance = null;
		}
		if(UIPlanShowPublic.instance!=null)
		{
			UIPlanShowPublic.instance.Hide();
			UIPlanShowPublic.instance=null;
		}		
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}		
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}		
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}		
		if(UIEnergy.instance==null)
		{
			uienergy=Instantiate(Resources.Load("UI/Home/UIEnergy"))as UIEnergy;
			
		}
		
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.transform.parent=transform;
			UIEnergy.instance.Show();
		}	
		
		if(UISettingPublic.instance==null)
		{
			uisettingpublic=Instantiate(Resources.Load("UI/Home/UISettingpublic"))as UISettingPublic;
			
		}
		if(UISettingPublic.instance!=null)
		{					
			UISettingPublic.instance.transform.parent=transform;
			UISettingPublic.instance.Show();
		}
		
		//清除一些没有用过的内存
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();	
	}
	
	/// <summary>
	/// Opens the shop for coins. Unlike the other openers, it shows the public bar and the shop
	/// before closing the remaining panels. UIMoney.instance must be non-null once the shop is
	/// shown, or the Hide call throws a NullReferenceException.
	/// </summary>
	public void BuyCoin()
	{
		enableBt();
		if(UIPlanShowPublic.instance==null)
		{
			uipublic=Instantiate(Resources.Load("UI/Home/UIPlanShowPublic"))as UIPlanShowPublic;
			
		}
		if(UIPlanShowPublic.instance!=null)
		{					
			UIPlanShowPublic.instance.transform.parent=transform;
			UIPlanShowPublic.instance.Show();
		}
		
		if(UIShop.instance==null)
		{
			uishop=Instantiate(Resources.Load("UI/Home/UIShop"))as UIShop;
			
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.transform.parent=transform;
			UIShop.instance.Show();
			UIMoney.instance.Hide();
		}
		if(UIPlaneLevelUpPopWindow.instance!=null)
		{
			UIPlaneLevelUpPopWindow.instance.hide();
			UIPlaneLevelUpPopWindow.instance = null;
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		
		
		//清除一些没有用过的内存
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
		
	}
	
	/// <summary>
	/// Mirrors BuyCoin, except UICoin is the counter hidden once the shop opens, so UICoin.instance
	/// must exist at that point.
	/// </summary>
	public void BuyMoney()
	{
		enableBt();
		if(UIPlanShowPublic.instance==null)
		{
			uipublic=Instantiate(Resources.Load("UI/Home/UIPlanShowPublic"))as UIPlanShowPublic;
			
		}
		if(UIPlanShowPublic.instance!=null)
		{					
			UIPlanShowPublic.instance.transform.parent=transform;
			UIPlanShowPublic.instance.Show();
		}
		
		if(UIShop.instance==null)
		{
			uishop=Instantiate(Resources.Load("UI/Home/UIShop"))as UIShop;
			
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.transform.parent=transform;
			UIShop.instance.Show();
			UICoin.instance.Hide();
		}
		if(UIPlaneLevelUpPopWindow.instance!=null)
		{
			UIPlaneLevelUpPopWindow.instance.hide();
			UIPlaneLevelUpPopWindow.instance = null;
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		
		
		
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		//清除一些没有用过的内存
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}
		
	/// <summary>
	/// Closes the other panels and always instantiates a new reward panel, without first checking
	/// for an existing instance. The modal lock is applied before the panel is parented here.
	/// </summary>
	public void DailyReward()
	{
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UIPlanShowPublic.instance!=null)
		{
			UIPlanShowPublic.instance.Hide();
			UIPlanShowPublic.instance=null;
		}
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}		
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		if(UISale.instance!=null)
		{
			UISale.instance.Hide();
			UISale.instance=null;
		}
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		uidailyreward = Instantiate(Resources.Load("UI/Home/UIDailyReward"))as UIDailyReward;		
		
		
		if(UIDailyReward.instance!=null)
		{
			disableBtExcept(UIDailyReward.instance.transform);
			UIDailyReward.instance.transform.parent=transform;
			UIDailyReward.instance.Show();
		}
		
		//清除一些没有用过的内存
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}
	
	/// <summary>
	/// Opened from the top bar, as the daily reward is: the panels under the bar are closed and
	/// only the task panel's buttons take input; its close button returns to the previous state.
	/// </summary>
	public void DailyTask()
	{
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UIPlanShowPublic.instance!=null)
		{
			UIPlanShowPublic.instance.Hide();
			UIPlanShowPublic.instance=null;
		}
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		// Unlike DailyReward, an existing task panel is reused. Home, settings and other pop-ups
		// are not touched by this method.
		if(UIDailyTask.instance==null)
		{
			uidailytask = Instantiate(Resources.Load("UI/Home/UIDailyTask"))as UIDailyTask;
		}
		if(UIDailyTask.instance!=null)
		{
			disableBtExcept(UIDailyTask.instance.transform);
			UIDailyTask.instance.transform.parent=transform;
			UIDailyTask.instance.Show();
		}
	}
	
	//点击出现了优惠界面,根据优惠出现的方式，可能会disable其他的界面.
	public void Sale()
	{
		if(UIDailyReward.instance!=null)
		{
			UIDailyReward.instance.Hide();
			UIDailyReward.instance=null;
		}
		if(UIRate.instance!=null)
		{
			UIRate.instance.Hide();
			UIRate.instance=null;
		}
		if(UIEnergy.instance!=null)
		{
			UIEnergy.instance.Hide();
			UIEnergy.instance=null;
		}
		if(UISettingPublic.instance!=null)
		{
			UISettingPublic.instance.Hide();
			UISettingPublic.instance=null;
		}
		if(UIPlaneShow.instance!=null)
		{
			UIPlaneShow.instance.Hide();
			UIPlaneShow.instance=null;
		}
		if(UIPlanShowPublic.instance!=null)
		{
			UIPlanShowPublic.instance.Hide();
			UIPlanShowPublic.instance=null;
		}
		if(UIHomePage.instance!=null)
		{
			UIHomePage.instance.Hide();
			UIHomePage.instance=null;
		}
		if(UIShop.instance!=null)
		{
			UIShop.instance.Hide();
			UIShop.instance=null;
		}		
		if(UIMyPlane.instance!=null)
		{
			UIMyPlane.instance.Hide();
			UIMyPlane.instance=null;
		}		
		if(UISetting.instance!=null)
		{
			UISetting.instance.Hide();
			UISetting.instance=null;
		}
		if(UIPersonalInfo.instance!=null)
		{
			UIPersonalInfo.instance.Hide();
			UIPersonalInfo.instance=null;
		}
		if(UISale.instance==null)
		{
			uisale=Instantiate(Resources.Load("UI/Home/UISale"))as UISale;
		}
		
		if(UISale.instance!=null)
		{
			UISale.instance.transform.parent=transform;
			// The panel is parented before the lock, so the sale buttons are inside the scanned
			// hierarchy and end up as the only ones taking input.
			disableBtExcept(UISale.instance.transform);
			UISale.instance.Show();
		}
		
		//清除一些没有用过的内存
		Resources.UnloadUnusedAssets();	
		System.GC.Collect();
	}
	/// <summary>
	/// Set to true when the durability hint opens. This class never sets it back to false.
	/// </summary>
	public bool isHint;
	
	
	/// <summary>
	/// Opens the hint window over the current screen without closing other panels. Only its buttons
	/// accept input, and gestures are off.
	/// </summary>
	public void HintDurability()
	{
		isHint=true;
		if(UIHintOnTask.instance==null)
		{
			uihint=Instantiate(Resources.Load("UI/Home/HintWindow"))as UIHintOnTask;
		}
		if(UIHintOnTask.instance!=null)
		{
			UIHintOnTask.instance.transform.parent=transform;
			disableBtExcept(UIHintOnTask.instance.transform);
			gesture.enabled=false;
			UIHintOnTask.instance.Show();
		}
	}
	
	
	//React to click. 
	public void currentUIPlaneShow(){
		
		// Dropping the hit here, before ButtonResponse and SlideScreen run, keeps a tap that a
		// button already used from toggling the close-up view.
		if(isClick){				
			gesture.isHit=false;
			isClick = false;
		}
		// Order: buttons first (they also clear gesture.isHit), then the task-start checks once
		// armed, then swipes, then arrow visibility, which reflects any isChangePlane or close-up
		// change made earlier in the same frame.
		ButtonResponse();
		if(stateDetect)
		{
			StateDetect();
		}
		
		SlideScreen();
		
		LeftRightBt();
	}
	/// <summary>
	/// Results of the last StateDetect pass; both must be true for the task scene to load. planeOK
	/// is recomputed only when energyOk is true, otherwise it keeps its old value.
	/// </summary>
	public bool energyOk;
	public bool planeOK;
	/// <summary>
	/// Armed by the task button. Nothing in this class resets it, so StateDetect runs on every
	/// later frame in this state.
	/// </summary>
	public bool stateDetect;
	/// <summary>
	/// Handles at most one button per frame, in the order left, right, hanger, task, back. Each
	/// branch clears the flag it handled and gesture.isHit. The arrows start a plane change by
	/// setting isChangePlane. Hanger, task and back still clear their flags while a change is in
	/// progress, but then do nothing, so those presses are dropped.
	/// </summary>
	private void ButtonResponse()
	{
		// No plane-show panel means no buttons to read, so no flags are consumed this frame.
		if(UIPlaneShow.instance==null)
			return;
		
		if(leftBt.isClick||leftBt2.isClick){ 
			gesture.isHit=false;
			leftBt.isClick = false;
			leftBt2.isClick=false;
			
			PlaneShowGameManager.instance.planeShowCamera.isChangePlane=true;
			
			if(UIPlaneShow.instance!=null){
				UIPlaneShow.instance.Show();
			}
		}
		else if(rightBt.isClick||rightBt2.isClick){
			// The tutorial is notified only for right-arrow and task presses.
			if(MonoInstance<TurtorialManager>.instance!=null)
			{
				MonoInstance<TurtorialManager>.instance.onButtonClick();
			}
			gesture.isHit=false;
			rightBt2.isClick=false;
			rightBt.isClick = false;
			
			PlaneShowGameManager.instance.planeShowCamera.isChangePlane=true;
			if(UIPlaneShow.instance!=null){
				UIPlaneShow.instance.Show();
			}
		}
		else if(hanger.isClick){
			gesture.isHit=false;
			hanger.isClick = false;
			if(!PlaneShowGameManager.instance.planeShowCamera.isChangePlane)
			{
				PlaneShowGameManager.instance.SetState(GameState.State.MyPlane);
			}			
		}		
		else if(task.isClick){
			gesture.isHit=false;
			// The platform feature view is hidden as soon as a task press is taken, even if the
			// start is later blocked.
			Platform.hideFeatureView();
			task.isClick = false;
			if(MonoInstance<TurtorialManager>.instance!=null)
			{
				MonoInstance<TurtorialManager>.instance.onButtonClick();
			}
			
			
			if(!PlaneShowGameManager.instance.planeShowCamera.isChangePlane){
				stateDetect=true;	
			}
		}
		else if(back.isClick){
			gesture.isHit=false;
			back.isClick = false;
			if(!PlaneShowGameManager.instance.planeShowCamera.isChangePlane){					
				PlaneShowCamera.isPassengerPlane=true;
				PlaneShowGameManager.instance.SetState(GameState.State.HomePage);
			}
		}
		
	}
	private void StateDetect()
	{
		
		// Decides whether a task can start. Example: energy 0 sets energyOk to false, asks the
		// game manager for the energy screen, and nothing loads. Energy 3 with both planes out of
		// maintenance and durability above 0 sets planeOK to true and loads the task scene.
		if(GameData.readEnergy()<=0)
		{
			energyOk=false;	
			PlaneShowGameManager.instance.BuyEnergy();			
		}
		else
		{
			energyOk=true;
		}
		
		if(energyOk)
		{			
			//利用timeleft去算.检测是否达到了后备时间			
			if(GameData.readIsBattlePlaneMaintaining(GameData.readBattlePlaneId())
				&&PlaneMaintainTiming.instance.GetBattleTimeLeft(GameData.currentBattlePlane)<=0){			
				
				// Maintenance has ended once the timer reads 0 or less. The flag is cleared in
				// memory and in storage, durability is refilled to the maximum for the plane's
				// current level, and the data is saved. The arrays are indexed by plane id minus
				// one, so plane ids start at 1.
				GameData.isBattlePlaneMaintain[GameData.currentBattlePlane-1 ] = false;
				GameData.setIsBattlePlaneMaintaining(GameData.currentBattlePlane,false);						
				GameData.battlePlaneDurability[GameData.currentBattlePlane-1]
					=PlaneData.GetBattleMaxDurability(GameData.currentBattlePlane,GameData.readBattlePlaneLevelId(GameData.currentBattlePlane));
				GameData.setBattlePlaneDurability(GameData.currentBattlePlane,GameData.battlePlaneDurability[GameData.currentBattlePlane-1 ]);
				GameData.saveData();
			}
			
			//利用timeleft去算.检测是否达到了后备时间			
			if(GameData.readIsPassengerPlaneMaintaining(GameData.readPassengerPlaneId())
				&&PlaneMaintainTiming.instance.GetPassengerTimeLeft(GameData.currentPassengerPlane)<=0){
				
				// Same refill as for the battle plane, applied to the current passenger plane when
				// its maintenance timer has run out.
				GameData.isPassengerPlaneMaintain[GameData.currentPassengerPlane-1] = false;
				GameData.setIsPassengerPlaneMaintaining(GameData.currentPassengerPlane,false);						
				GameData.passengerPlaneDurability[GameData.currentPassengerPlane-1]
					=PlaneData.GetPassengerMaxDurability(GameData.currentPassengerPlane,GameData.readPassengerPlaneLevelId(GameData.currentPassengerPlane));
				GameData.setPassengerPlaneDurability(GameData.currentPassengerPlane,GameData.passengerPlaneDurability[GameData.currentPassengerPlane-1]);
				GameData.saveData();
			}
					
			
			
			// Checked after the refills above, so a plane whose maintenance just ended passes.
			// Durability at or below 0, or maintenance still running on either plane, blocks the
			// start and asks for the durability hint.
			if(GameData.readPassengerPlaneDurability(GameData.readPassengerPlaneId())<=0||
			   GameData.readIsPassengerPlaneMaintaining(GameData.readPassengerPlaneId())||
			   GameData.readIsBattlePlaneMaintaining(GameData.readBattlePlaneId())||
			   GameData.readBattlePlaneDurability(GameData.readBattlePlaneId())<=0)
			{			
				planeOK=false;
				PlaneShowGameManager.instance.HintDurability();
			}
			else
			{
				planeOK=true;			
			}
			
		}
		//进入游戏
		if(energyOk && planeOK)
		{
			// With PlaneShow as the previous state, Start opens the plane show again when this
			// scene is reloaded after the task.
			GameState.state=GameState.State.SelectTask;			
			GameState.preState=GameState.State.PlaneShow;
			GameData.saveData();
			Loading.LoadLevel("2.TaskPreview");
		}
		
	}
	
	private void SlideScreen()
	{
		// Escape leaves close-up at once and zeroes deltaMove, so no drag delta left from close-up
		// carries into the normal view.
		if(PlaneShowGameManager.instance.planeShowCamera.isShowCurrent&&Input.GetKeyDown(KeyCode.Escape)){
			PlaneShowGameManager.instance.planeShowCamera.isShowCurrent=false;
			PlaneShowGameManager.instance.planeShowCamera.showToFalse=true;
			PlaneShowGameManager.instance.planeShowCamera.deltaMove = Vector2.zero;
		}	
		
		// A tap toggles close-up, but only when no plane change is running. In close-up any tap
		// exits. Otherwise it enters only if the touch began between 20% and 85% of the screen
		// height. Example: on a 1000-pixel-tall screen, beganPos.y 150 (0.15) is ignored and 500
		// (0.5) enters.
		if(gesture.isHit){		
			if(!PlaneShowGameManager.instance.planeShowCamera.isChangePlane)
			{
				if(PlaneShowGameManager.instance.planeShowCamera.isShowCurrent)
				{
					PlaneShowGameManager.instance.planeShowCamera.isShowCurrent = false;
					PlaneShowGameManager.instance.planeShowCamera.showToFalse= true;					
				}
				else
				{
					if(gesture.beganPos.y/Screen.height >=0.2f&&gesture.beganPos.y/Screen.height <=0.85f)
					{
					PlaneShowGameManager.instance.planeShowCamera.isShowCurrent = true;										
					}
				}
			}
		}else if(gesture.isMove){
			if(PlaneShowGameManager.instance.planeShowCamera.isShowCurrent){
				if(PlaneShowGameManager.instance.planeShowCamera.isAutoRotate)
				{
					PlaneShowGameManager.instance.planeShowCamera.isAutoRotate=false;
					
					PlaneShowGameManager.instance.planeShowCamera.isRotateByHand=true;
				}
				
				PlaneShowGameManager.instance.planeShowCamera.deltaMove = gesture.deltaMove;	
				
			}else{
				if(gesture.beganPos.y/Screen.height >=0.2f&&gesture.beganPos.y/Screen.height <=0.85f)
				{
					PlaneShowGameManager.instance.planeShowCamera.isAutoRotate = false;
					PlaneShowGameManager.instance.planeShowCamera.isRotateByHand=false;
					PlaneShowGameManager.instance.planeShowCamera.deltaMove = gesture.deltaMove;				
				}
			}
		}else{
			// With no tap or drag, close-up falls back to auto-rotation. Outside close-up, the
			// camera flags are left untouched.
			if(PlaneShowGameManager.instance.planeShowCamera.isShowCurrent)
			{
				if(PlaneShowGameManager.instance.planeShowCamera.isRotateByHand){
					PlaneShowGameManager.instance.planeShowCamera.isRotateByHand = false;
				}
				
				PlaneShowGameManager.instance.planeShowCamera.isAutoRotate = true;
			}
		}
	}
	
	//左右键显示出互相切换的情况
	public float minMoveDis;
	/// <summary>
	/// Shows at most one pair of arrows. Both pairs are hidden in close-up or outside PlaneShow.
	/// Otherwise, while no change is running, isPassengerPlane true shows the right pair and false
	/// shows the left. While isChangePlane is set, the opposite pair is shown for the same
	/// isPassengerPlane value.
	/// </summary>
	private void LeftRightBt(){
		if(PlaneShowGameManager.instance.planeShowCamera.isShowCurrent ||
			GameState.state!=GameState.State.PlaneShow){
			if(leftBt==null)
				return;
			// Each branch writes only when the state differs, judged by one button of the pair, so
			// active is not reassigned every frame.
			if(leftBt.gameObject.active){
				leftBt.gameObject.active = false;
				leftBt2.gameObject.active=false;
				rightBt2.gameObject.active=false;
				rightBt.gameObject.active = false;
			}
				
			
		}else{
			
			// Without the plane-show panel the arrows are left exactly as they are.
			if(UIPlaneShow.instance==null)
				return;
			
			if(PlaneShowGameManager.instance.planeShowCamera.isChangePlane){
				if(PlaneShowCamera.isPassengerPlane){
					if(!leftBt.gameObject.active){
						rightBt.gameObject.active=false;
						rightBt2.gameObject.active=false;
						leftBt.gameObject.active = true;
						leftBt2.gameObject.active = true;
					}
				}else{
					if(!rightBt.gameObject.active){
						rightBt.gameObject.active = true;
						rightBt2.gameObject.active = true;
						leftBt2.gameObject.active=false;
						leftBt.gameObject.active=false;
					}
				}
			}
			else{
				if(PlaneShowCamera.isPassengerPlane){					
					if(!rightBt.gameObject.active){
						rightBt.gameObject.active = true;
						rightBt2.gameObject.active=true;
						leftBt2.gameObject.active=false;
						leftBt.gameObject.active=false;
					}
				}else{					
					if(!leftBt.gameObject.active){
						rightBt.gameObject.active=false;
						rightBt2.gameObject.active=false;
						leftBt.gameObject.active = true;
						leftBt2.gameObject.active = true;
					}
				}
			}
		}
	}
}
