/*
 * Drives the plane-selection screen. Each frame, Update handles the back and Escape exit, then a
 * switch between passenger and battle planes, then clicks on the plane buttons and action buttons,
 * then the horizontal scrolling of the button strip; it hides the screen once the game state is no
 * longer MyPlane. Show copies the previewed plane ids (tempPassengerPlane, tempBattlePlane) from
 * the plane manager and picks a category, and the isPassengerShow and isBattleShow pair decides
 * which half of PlaneControl runs. Buying, choosing, and starting or finishing maintenance write
 * to GameData and call GameData.saveData, while repair timing is read from and restarted through
 * PlaneMaintainTiming.instance. Plane ids are 1-based, so every GameData array and btBack is
 * indexed with id-1.
 */
using UnityEngine;

/// <summary>
/// The static instance is set in Awake and cleared in OnDestroy. Awake reads
/// PlaneShowGameManager.instance, so that manager must already exist when this component wakes.
/// </summary>
public class UIMyPlane : MonoBehaviour
{
	public UIPlanShowController uictrl;
	public PlaneShowCamera planeShowCamera;
	public ScreenSlide slide;
	
	/// <summary>
	/// Id of the passenger plane being previewed, which may differ from
	/// GameData.currentPassengerPlane. backToPlaneShow compares the two on exit.
	/// </summary>
	public int tempPassengerPlane = 1;
	public int tempBattlePlane = 1;
	/// <summary>
	/// X position the button strip eases toward. PlaneButtonControl moves it in 0.2 steps and
	/// clamps it before each Lerp.
	/// </summary>
	private float targetPosx;
	/// <summary>
	/// Never assigned in this class, so it keeps 0, the same value as maxX in PlaneButtonControl.
	/// When the strip's x reaches it, the left arrow is hidden.
	/// </summary>
	private float maxPlaneBtx;
	/// <summary>
	/// When the strip's x reaches this value or goes below it, the right arrow is hidden for the
	/// passenger list. minBattlePlaneBtx does the same for the battle list.
	/// </summary>
	private float minPassengerPlaneBtx=-1.4f;
	private float minBattlePlaneBtx=-1.4f;
	/// <summary>
	/// Multiplied by PlaneShowGameManager.deltaTime to get the Lerp factor. If the product reaches
	/// 1, the strip jumps straight to targetPosx.
	/// </summary>
	public float slideSpeed;
	
	/// <summary>
	/// Set together with isBattleShow so that one of them is true after Show or a switch.
	/// PlaneControl and PlaneButtonControl test the passenger flag first.
	/// </summary>
	public bool isPassengerShow = true;
	/// <summary>
	/// Set to false when a switch is requested. PlaneChange then rebuilds the panel once and sets
	/// it back to true.
	/// </summary>
	public bool hasShow = true;

	
	/// <summary>
	/// Root of the scrolling plane-button strip. Its x value is the scroll position, and
	/// PlaneButtonControl resets its y and z to 0 every frame.
	/// </summary>
	public GameObject planeBt;
	/// <summary>
	/// Highlight frame. It is moved under the selected plane by copying the x of btBack[id-1] while
	/// keeping its own y and z.
	/// </summary>
	public GameObject lightBox;

	
	public bool isBattleShow=false;
	
	public GUITexture left;
	public GUITexture right;
	
	
	/// <summary>
	/// Index i of each array stands for plane id i+1. The lengths come from the GameData plane
	/// counts.
	/// </summary>
	public Button[] passengerButton = new Button[GameData.passengerPlaneNum];	//需要在编辑器之赋初值
	public Button[] battleButton = new Button[GameData.battlePlaneNum];
	/// <summary>
	/// Sized by the passenger count but also indexed with battle ids, so battle ids must not exceed
	/// this length.
	/// </summary>
	public Transform[] btBack = new Transform[GameData.passengerPlaneNum];
	public GameObject battlePlaneBt;		//在编辑器直接赋值
	public GameObject passengerPlaneBt;
	public UIPlaneManager planeManager;
	
	public GameObject passengerTitle;
	public GameObject battleTitle;
	
	public GameObject oil_picture;
	public GUIText planeName;
	public GUIText speedValue;
	public GUIText durabilityValue;
	public GUIText oilValue;
	
	public Button back;

	
	public Button toPassengerPlane;
	public Button toBattlePlane;
	
	public Button maintain;					//进行维修	
	public Button finishMaintain;			//完成维修
	public GUIText maintainTiming;
	public GUIText finishCost;

	public GUITexture maintainceBack;
	public GUITexture maintainceValueBack;
	public GUITexture maintainceValue;
	public GUITexture maintaincePic;
	/// <summary>
	/// Width of the durability bar at full durability, before it is scaled by
	/// UIadjustScreen.screenScale.x.
	/// </summary>
	public float maintainceFullWidth;
	
	public Button choose;
	  
	public Button buy;
	public GUIText planePrice;
	public GUITexture moneyBuy;
	public GUITexture goldBuy;
	public GUIText moneyValue;
	public GUIText goldValue;
	
	public Button update;
	public GUIText levelUpPrice;
	public GUITexture moneyUpdate;
	public GUITexture goldUpdate;
	
	/// <summary>
	/// Textures for the choose button, loaded in Awake. ChooseButtonShow picks one depending on
	/// whether the previewed plane is already the current one.
	/// </summary>
	private Texture selectTexture;
	private Texture selectedTexture;
	
	public UIPlaneLevelUpPopWindow levelUpWindow;
	
	public static UIMyPlane instance;
	
	/// <summary>
	/// Must run after PlaneShowGameManager.instance and its uicontroller exist. Only the listed
	/// action buttons get the main camera, while left, right and the plane buttons are not touched
	/// here.
	/// </summary>
	void Awake ()
	{
		instance = this;
		uictrl = PlaneShowGameManager.instance.uicontroller;
		planeShowCamera = PlaneShowGameManager.instance.planeShowCamera;
		slide = PlaneShowGameManager.instance.slide;
		planeManager = PlaneShowGameManager.instance.uicontroller.planeManager;
		back.BtCamera = PlaneShowGameManager.instance.mainCamera;
		toPassengerPlane.BtCamera = PlaneShowGameManager.instance.mainCamera;
		toBattlePlane.BtCamera = PlaneShowGameManager.instance.mainCamera;
		maintain.BtCamera = PlaneShowGameManager.instance.mainCamera;
		finishMaintain.BtCamera = PlaneShowGameManager.instance.mainCamera;
		choose.BtCamera = PlaneShowGameManager.instance.mainCamera;
		buy.BtCamera = PlaneShowGameManager.instance.mainCamera;
		update.BtCamera = PlaneShowGameManager.instance.mainCamera;
		
		
		//给UI控件进行贴图
		selectedTexture = Resources.Load("pictures/myairplane_SELECTED") as Texture;
		selectTexture = Resources.Load("pictures/myairplane_Choose")as Texture;
	}
	
	/// <summary>
	/// Hide destroys this object, so clearing the static here stops other code from reaching a
	/// destroyed screen through instance.
	/// </summary>
	void OnDestroy ()
	{
		instance = null;
	}
	
	/// <summary>
	/// Stops camera drag movement. If the player browsed to another plane, for example previewing 3
	/// while 1 is current, it hides the previewed plane and shows the current one again, so the
	/// scene ends on the plane in use. The state change makes Update call Hide later in the same
	/// frame.
	/// </summary>
	void backToPlaneShow ()
	{
		planeShowCamera.deltaMove = Vector2.zero;
		if (GameData.currentPassengerPlane != tempPassengerPlane) {
			PlaneShowGameManager.instance.uicontroller.planeManager.HidePassengerPlane();
			PlaneShowGameManager.instance.uicontroller.planeManager.ShowPassengerPlane(GameData.currentPassengerPlane);
		}
		if (GameData.currentBattlePlane != tempBattlePlane) {
			PlaneShowGameManager.instance.uicontroller.planeManager.HideBattlePlane();
			PlaneShowGameManager.instance.uicontroller.planeManager.ShowBattlePlane(GameData.currentBattlePlane);
		}

		PlaneShowGameManager.instance.SetState(GameState.State.PlaneShow);
	}

	void Update ()
	{
		// && binds tighter than ||, so a click on back always counts, while Escape is ignored
		// during the tutorial. isClick is cleared even when a level-up blocks the exit, so a click
		// made in that state is dropped rather than kept for later.
		if(back.isClick || Input.GetKeyDown(KeyCode.Escape)&&!TurtorialManager.instance.isInTurtorial)		//直接退出
		{
			back.isClick=false;
			if(PlaneShowGameManager.instance.uicontroller.isPlaneLevelUp==false)
			{
				backToPlaneShow();
				uictrl.isClick=true;
				
			}
		}

		
		// PlaneChange runs first, so a category switch in this frame updates the flags before
		// PlaneControl reads button clicks for that category.
		PlaneChange ();
		PlaneControl ();
		PlaneButtonControl ();
		// Hide destroys the object, so this is the last step of the frame. Any exit path above
		// that changes the state ends here.
		if(GameState.state!=GameState.State.MyPlane)
		{
			Hide();
		}
	}

	/// <summary>
	/// Resets the screen to the plane manager's current planes. It chooses the category from
	/// PlaneShowCamera.isPassengerPlane, shows that category's strip and stats, moves the light
	/// box, and rebuilds the buy, choose, repair and upgrade controls. It then notifies the
	/// tutorial and reopens the level-up window if uictrl marks it as showing.
	/// </summary>
	public void Show ()
	{
		gameObject.SetActiveRecursively (true);
		
		transform.position=Vector3.zero;
		// targetPosx starts at the strip's current x so the strip does not slide on the first
		// frame.
		targetPosx=planeBt.transform.position.x;
		tempPassengerPlane = planeManager.showingPassengerPlane;		
		tempBattlePlane = planeManager.showingBattlePlane;

		
		//打开页面的时候，此处判断当前是否是运输机，如果是，那么将按钮的右下方显示	
		if (PlaneShowCamera.isPassengerPlane) {
			isPassengerShow=true;
			isBattleShow=false;
		}
		else{
			isPassengerShow=false;
			isBattleShow=true;
		}

		if (PlaneShowCamera.isPassengerPlane) 
		{ 
			battlePlaneBt.gameObject.SetActiveRecursively(false);
			passengerPlaneBt.gameObject.SetActiveRecursively(true);
			toPassengerPlane.gameObject.active=false;
			toBattlePlane.gameObject.active=true;
			PassengerAttShow(tempPassengerPlane);
			// Plane id 1 puts the light box under btBack[0].
			lightBox.transform.position=new Vector3(btBack[tempPassengerPlane-1].transform.position.x,lightBox.transform.position.y,lightBox.transform.position.z);
			PassengerPlaneBuyAndUpdate();
		}
		else	//明显是战机
		{
			battlePlaneBt.gameObject.SetActiveRecursively(true);
			passengerPlaneBt.gameObject.SetActiveRecursively(false);
			toPassengerPlane.gameObject.active=true;
			toBattlePlane.gameObject.active=false;
			BattlePlaneAttShow(tempBattlePlane);
			lightBox.transform.position=new Vector3(btBack[tempBattlePlane-1].transform.position.x,lightBox.transform.position.y,lightBox.transform.position.z);
			BattlePlaneBuyAndUpdate();
		}
		//--新手指引
		TurtorialManager.instance.onHintChangePlane();
		
		// The window is located through the static UIPlaneLevelUpPopWindow.instance after
		// instantiation, not through levelUpWindow. It is parented and shown only once that static
		// has been set.
		if(uictrl.isShowPlaneLevelUp==true&&UIPlaneLevelUpPopWindow.instance==null)
		{
			if(UIPlaneLevelUpPopWindow.instance==null)
			{
				levelUpWindow = Instantiate(Resources.Load("UI/Home/LevelUpPopWindow")) as UIPlaneLevelUpPopWindow;
			}
			if(UIPlaneLevelUpPopWindow.instance!=null)
			{
				UIPlaneLevelUpPopWindow.instance.transform.parent=PlaneShowGameManager.instance.uicontroller.transform;
				UIPlaneLevelUpPopWindow.instance.show();
				uictrl.isShowPlaneLevelUp=true;
			}
		}
	}

	/// <summary>
	/// Deactivates the screen, resets the camera's rotation and preview flags, and shows the
	/// current category's plane again. The object is then destroyed, so reopening the screen needs
	/// a new instance.
	/// </summary>
	public void Hide ()
	{
		gameObject.SetActiveRecursively (false);
		
		PlaneShowGameManager.instance.planeShowCamera.isAutoRotate = false;
		PlaneShowGameManager.instance.planeShowCamera.isRotateByHand = false;
		PlaneShowGameManager.instance.planeShowCamera.isShowCurrent = false;
		if (PlaneShowCamera.isPassengerPlane)
			PlaneShowGameManager.instance.planeShowCamera.ShowPassengerPlane();
		else
			PlaneShowGameManager.instance.planeShowCamera.ShowBattlePlane();
			
		Destroy(gameObject);
	}
	

	
	/// <summary>
	/// Runs every frame for the visible category. It first handles plane-button clicks, then at
	/// most one of choose, buy, update, maintain and finish, in that priority. Last, it keeps the
	/// repair controls and timer in step with GameData.
	/// </summary>
	public void PlaneControl()
	{
		if(isPassengerShow==true)
		{
			// Each click previews plane i+1. If several buttons report a click in the same frame,
			// the highest index is the one left previewed.
			for(int i=0;i<passengerButton.Length;i++)
			{
				if(passengerButton[i].isClick==true)
				{
					passengerButton[i].isClick=false;
					lightBox.transform.position=
						new Vector3(btBack[i].transform.position.x,
									lightBox.transform.position.y,
									lightBox.transform.position.z);
					planeManager.HidePassengerPlane();
					planeManager.ShowPassengerPlane(i+1);
					tempPassengerPlane=i+1;
					//显示飞机属性按钮图片
					PassengerAttShow(tempPassengerPlane);
					PassengerPlaneBuyAndUpdate();
				}
			}
			
			if(choose.isClick==true)
			{
				choose.isClick=false;
				// Saves the previewed id as the current plane and leaves the screen.
				GameData.setPassengerPlaneId(tempPassengerPlane);
				GameData.saveData();
				backToPlaneShow();
				uictrl.isClick=true;
			}
			else if(buy.isClick==true)			//点击购买
			{
				buy.isClick=false;
				int price=0;					//货币的数量
				bool isBuy=false;
				bool enoughMoney = false;
				bool enoughGold = false;
				// A gold price of 0 means the plane is bought with money. Example: money price 500
				// with 300 money in hand leaves isBuy and enoughMoney false, so the player is sent
				// to BuyMoney.
				if(PlaneData.GetPassengerGoldPrice(tempPassengerPlane)==0)		//表示使用金钱购买
				{
					price=PlaneData.GetPassengerMoneyPrice(tempPassengerPlane);
					if(GameData.readMoney()>=price)
					{
						// The deduction is only in memory until setMoney and saveData further
						// down.
						GameData.money-=PlaneData.GetPassengerMoneyPrice(tempPassengerPlane);
						isBuy=true;
					}
					else
					{
						isBuy=false;
						// Too little money leaves enoughMoney false, which sends the player to
						// BuyMoney. Too little gold sets enoughMoney true and enoughGold false, which
						// sends them to BuyCoin.
						enoughMoney = false;
						enoughGold = true;
					}
				}
				else
				{
					price=PlaneData.GetPassengerGoldPrice(tempPassengerPlane);
					if(GameData.readGold()>=price)
					{
						GameData.gold-=PlaneData.GetPassengerGoldPrice(tempPassengerPlane);
						isBuy=true;
					}
					else
					{
						isBuy=false;
						enoughMoney = true;
						enoughGold = false;
					}
				}
				//如果上下两步扣款操作都成功，那么购买操作与显示当前拥有的飞机
				if(isBuy==true)
				{
					// Ownership is written to the array and through the setter. The new plane also
					// becomes the current plane before the screen closes.
					GameData.isPassengerPlaneBuy[tempPassengerPlane-1]=1;
					GameData.setIsPassengerPlaneBuy(tempPassengerPlane,1);
					GameData.setPassengerPlaneId(tempPassengerPlane);
					GameData.setGold(GameData.gold);
					GameData.setMoney(GameData.money);
					// The shared money and gold labels from UIPlanShowPublic replace these fields
					// when they exist.
					if(UIPlanShowPublic.instance!=null)
					{						
						moneyValue=UIPlanShowPublic.instance.moneyValue;							
					}
					if(moneyValue!=null)
					{
							moneyValue.text=GameData.money.ToString();
					}				
					if(UIPlanShowPublic.instance!=null)
					{						
						goldValue=UIPlanShowPublic.instance.goldValue;							
					}
					if(goldValue!=null)
					{
							goldValue.text=GameData.gold.ToString();
					}
					 
					GameData.saveData();
					//播放声音
					if(AudioController.instance != null)
                    {
                        AudioController.instance.play(AudioType.Get);
                    }
                    Platform.flurryEvent_onBuyPlane(true, tempPassengerPlane);
					backToPlaneShow();
					uictrl.isClick=true;
					isBuy=false;
				}
				else if(!enoughMoney){
					// preState is overwritten only when not already in Shop, so it keeps the state
					// to return to.
					if (GameState.state != GameState.State.Shop) {
						GameState.preState = GameState.state;
						GameState.state = GameState.State.Shop;
					}
					uictrl.BuyMoney();
				}
				else if(!enoughGold){
					if (GameState.state != GameState.State.Shop) {
						GameState.preState = GameState.state;
						GameState.state = GameState.State.Shop;
					}
					uictrl.BuyCoin();
				}
			}
			else if(update.isClick)				//点击升级飞机，则马上出现升级弹出界面
			{
				// Opens the level-up window by the same lookup as in Show and marks it as showing
				// on uictrl.
				update.isClick=false;
				if(UIPlaneLevelUpPopWindow.instance==null)
				{
					levelUpWindow = Instantiate(Resources.Load("UI/Home/LevelUpPopWindow")) as UIPlaneLevelUpPopWindow;
				}
				if(UIPlaneLevelUpPopWindow.instance!=null)
				{
					UIPlaneLevelUpPopWindow.instance.transform.parent=PlaneShowGameManager.instance.uicontroller.transform;
					UIPlaneLevelUpPopWindow.instance.show();
					uictrl.isShowPlaneLevelUp=true;
				}
			}
			else if(maintain.isClick==true)		//开始维修
			{			
				// Swaps the repair button for the finish controls and saves the repairing flag.
				// The timer is then set to the missing durability times the repair speed. Example:
				// max 100, current 70, speed 6 gives allTime 180.
				maintain.isClick=false;
				//进行维修则把维修按钮更换成完成按钮，同时将信息写入本地数据库
				MaintainceButtonHide();
				FinishMaintainceBTShow();
				GameData.isPassengerPlaneMaintain[tempPassengerPlane-1]=true;
				GameData.setIsPassengerPlaneMaintaining(tempPassengerPlane,true);
				//计算需要的时间，以秒为单位
				int dur=GameData.readPassengerPlaneDurability(tempPassengerPlane);
				int maxDur=PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane));
				int addDur=maxDur-dur;
				PlaneMaintainTiming.instance.passengerMaintainTiming[tempPassengerPlane-1].allTime=
					addDur * PlaneData.GetPassengerMaintainSpeed(tempPassengerPlane,GameData.passengerLevelId[tempPassengerPlane-1]);
				// The need time is truncated to int and saved so the remaining repair can be read
				// back later.
				GameData.passengerMaintainNeedTime[tempPassengerPlane-1]=(int)PlaneMaintainTiming.instance.passengerMaintainTiming[tempPassengerPlane-1].allTime;
				GameData.setPassengerMaintainNeedTime(tempPassengerPlane,GameData.passengerMaintainNeedTime[tempPassengerPlane-1]);
				
				// Counts repairs for the day in GameData.
				GameData.todayMaintainNum++;
				GameData.setTodayMaintainNum(GameData.todayMaintainNum);
				GameData.saveData();
				// Started after allTime is set, because the timer reads that value.
				PlaneMaintainTiming.instance.StartPassengerCountTime(tempPassengerPlane);
				if(GameData.isNotification) {
					// The saved need time is passed multiplied by 1000.
					Platform.setNotification((int)NotificationType.Maintenance,false,GameData.passengerMaintainNeedTime[tempPassengerPlane-1]*1000,"Plane Simulator",Platform.notification[(int)NotificationType.Maintenance]);
				}
                Platform.flurryEvent_onMaintenance(true, tempPassengerPlane);
			}
			else if(finishMaintain.isClick==true)		//完成维修
			{
				// Charges gold for the time that remains, then sets durability to the maximum and
				// clears the repairing flag. There is no saveData call in this branch.
				finishMaintain.isClick=false;		//点完成按钮则首先购买扣钱，并将飞机的状态消除与数据的改变
				//得到剩余的时间进行扣钱 此处不能使用GameData.passengerMaintainNeedTime来计算，因为这个过程有可能是调出维修窗口后再进行计时的
				float timeLeft = PlaneMaintainTiming.instance.GetPassengerTimeLeft(tempPassengerPlane);
				// Cost is one gold per full 180 s remaining, plus 1 whenever time remains, as
				// shown. Example: 400 s gives 3, and 100 s gives 1.
				int goldNum = (int)timeLeft /180;			//180s =3min!=3*60=180s，因此是13秒的时候已经算3min，因此需要进一
				// A negative remaining time gives 0, and the increment below is skipped, so a
				// repair past its time costs nothing.
				if(goldNum <0) goldNum  =0;
				if(timeLeft>0) goldNum++;
				if(GameData.readGold()>=goldNum)
				{	
					GameData.gold-=goldNum;
					GameData.setGold(GameData.gold);
					GameData.passengerPlaneDurability[tempPassengerPlane-1]=
						PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane));
					GameData.setPassengerPlaneDurability(tempPassengerPlane,GameData.passengerPlaneDurability[tempPassengerPlane-1]);
					GameData.isPassengerPlaneMaintain[tempPassengerPlane-1]=false;
					GameData.setIsPassengerPlaneMaintaining(tempPassengerPlane,false);
					if(GameData.isNotification) {
						Platform.setNotification((int)NotificationType.Maintenance,false,0,"Plane Simulator",Platform.notification[(int)NotificationType.Maintenance]);
					}
					//显示新的数据
					if(UIPlanShowPublic.instance!=null)
					{						
						goldValue=UIPlanShowPublic.instance.goldValue;							
					}
					if(goldValue!=null)
					{
							goldValue.text=GameData.gold.ToString();
					}
					//播放声音
					if(AudioController.instance != null)
		            {
		               AudioController.instance.play(AudioType.Get);
		            }
					//不写存储数据是因为点击维修的时候已经写入数据
				}
				else{
					if (GameState.state != GameState.State.Shop) {
						GameState.preState = GameState.state;
						GameState.state = GameState.State.Shop;
					}
					uictrl.BuyCoin();
				}
			}
			//更改按钮图片的状态
			if(GameData.isPassengerPlaneMaintain[tempPassengerPlane-1])
			{	
				//显示状态条
				if(maintain.gameObject.active)	//如果在维修中则判断维修按钮是否关闭
				{
					MaintainceButtonHide();
					FinishMaintainceBTShow();
					MaintainceValueAndBackShow();
					maintainTiming.gameObject.active=true;
				}
				//实时获得剩余的维修时间
				if(Time.frameCount%5==0)		//每五帧进行一次时间的计算
				{
					//加血
					float passedTime = PlaneMaintainTiming.instance.GetPassengerPassedTime(tempPassengerPlane);
					// Both values are truncated to int. Example: 13 s passed at speed 6 gives a
					// gain of 2.
					int durabilityGain = (int)passedTime/(int)PlaneData.GetPassengerMaintainSpeed(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane));
					if(durabilityGain >0)
					{
						// Durability is raised by the gain and capped at the maximum. The need
						// time is then recomputed from the new gap and the timer is started again.
						GameData.passengerPlaneDurability[tempPassengerPlane-1]=GameData.readPassengerPlaneDurability(tempPassengerPlane)+durabilityGain;
						durabilityGain=0;
						if(GameData.passengerPlaneDurability[tempPassengerPlane-1] >
							PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane)))
							GameData.passengerPlaneDurability[tempPassengerPlane-1]=
							PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane));
						GameData.setPassengerPlaneDurability(tempPassengerPlane,GameData.passengerPlaneDurability[tempPassengerPlane-1]);
						
						int dur=GameData.readPassengerPlaneDurability(tempPassengerPlane);
						int maxDur=PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane));
						int addDur=maxDur-dur;
						
						PlaneMaintainTiming.instance.passengerMaintainTiming[tempPassengerPlane-1].allTime=
							addDur * PlaneData.GetPassengerMaintainSpeed(tempPassengerPlane,GameData.passengerLevelId[tempPassengerPlane-1]);
						GameData.passengerMaintainNeedTime[tempPassengerPlane-1]=(int)PlaneMaintainTiming.instance.passengerMaintainTiming[tempPassengerPlane-1].allTime;
						GameData.setPassengerMaintainNeedTime(tempPassengerPlane,GameData.passengerMaintainNeedTime[tempPassengerPlane-1]);
						
						GameData.saveData();
						
						//先取消之前的计时
						PlaneMaintainTiming.instance.StartPassengerCountTime(tempPassengerPlane);
						passedTime=0;
						// Reaching the maximum ends the repair.
						if(GameData.passengerPlaneDurability[tempPassengerPlane-1]==PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane)))
						{
							GameData.isPassengerPlaneMaintain[tempPassengerPlane-1]=false;
							GameData.setIsPassengerPlaneMaintaining(tempPassengerPlane,false);
						}
					}
					float passengerLeftTime = PlaneMaintainTiming.instance.GetPassengerTimeLeft(tempPassengerPlane);
					// A timer at or below zero also ends the repair, even if durability was not
					// raised this pass.
					if(passengerLeftTime <=0)
					{
						GameData.isPassengerPlaneMaintain[tempPassengerPlane-1]=false;
						GameData.setIsPassengerPlaneMaintaining(tempPassengerPlane,false);
						GameData.saveData();
					}
					// Formatted as mm:ss. Example: 125 s shows 02:05.
					int minute = (int)passengerLeftTime/60;
					int sec=(int)passengerLeftTime%60;
					maintainTiming.text=minute.ToString("00")+":"+sec.ToString("00");
					// Same cost rule as the finish button, shown ahead of time on that button.
					int goldNum = (int)passengerLeftTime /180;			//180s =3min!=3*60=180s，因此是13秒的时候已经算3min，因此需要进一
					if(passengerLeftTime > 0)
					{
						goldNum++;
					}
					finishCost.text=goldNum.ToString();
				}
			}
			else
			{
				// Once a repair has ended, an owned plane gets its repair button and bar back and
				// the finish controls are hidden.
				if(GameData.isPassengerPlaneBuy[tempPassengerPlane-1]==1&&finishMaintain.gameObject.active)
				{
					MaintainceButtonShow();
					MaintainceValueAndBackShow();
					FinishMaintainceBTHide();
				}
				
			}
		}
		else if(isBattleShow==true)
		{
			for(int i=0;i<battleButton.Length;i++)
			{
				if(battleButton[i].isClick==true)
				{
					battleButton[i].isClick=false;
					lightBox.transform.position=
						new Vector3(btBack[i].transform.position.x,
									lightBox.transform.position.y,
									lightBox.transform.position.z);
					planeManager.HideBattlePlane();
					planeManager.ShowBattlePlane(i+1);
					tempBattlePlane=i+1;
					//显示飞机属性按钮图片
					BattlePlaneAttShow(tempBattlePlane);
					BattlePlaneBuyAndUpdate();
				}
					
			}
			
			if(choose.isClick==true)
			{
				choose.isClick=false;
				GameData.setBattlePlaneId(tempBattlePlane);
				GameData.saveData();
				backToPlaneShow();
				uictrl.isClick=true;
			}
			else if(buy.isClick==true)			//点击购买
			{
				buy.isClick=false;
				int price=0;					//货币的数量
				bool isBuy=false;
				bool enoughMoney = false;
				bool enoughGold = false;
				if(PlaneData.GetBattleGoldPrice(tempBattlePlane)==0)		//表示使用金钱购买
				{
					price=PlaneData.GetBattleMoneyPrice(tempBattlePlane);
					if(GameData.readMoney()>=price)
					{
						GameData.money-=PlaneData.GetBattleMoneyPrice(tempBattlePlane);
						isBuy=true;
					}
					else
					{
						isBuy=false;
						enoughMoney = false;
						enoughGold = true;
					}
				}
				else
				{
					price=PlaneData.GetBattleGoldPrice(tempBattlePlane);
					if(GameData.readGold()>=price)
					{
						GameData.gold-=PlaneData.GetBattleGoldPrice(tempBattlePlane);
						isBuy=true;
					}
					else
					{
						isBuy=false;
						enoughMoney = true;
						enoughGold = false;
					}
				}
				//如果上下两步扣款操作都成功，那么购买操作与显示当前拥有的飞机
				if(isBuy==true)
				{
					GameData.isBattlePlaneBuy[tempBattlePlane-1]=1;
					GameData.setIsBattlePlaneBuy(tempBattlePlane,1);
					GameData.setBattlePlaneId(tempBattlePlane);
					GameData.setGold(GameData.gold);
					GameData.setMoney(GameData.money);
					if(UIPlanShowPublic.instance!=null)
					{						
						moneyValue=UIPlanShowPublic.instance.moneyValue;							
					}
					if(moneyValue!=null)
					{
							moneyValue.text=GameData.money.ToString();
					}				
					if(UIPlanShowPublic.instance!=null)
					{						
						goldValue=UIPlanShowPublic.instance.goldValue;							
					}
					if(goldValue!=null)
					{
							goldValue.text=GameData.gold.ToString();
					}
					 
					GameData.saveData();
					//播放声音
					if(AudioController.instance != null)
                    {
                        AudioController.instance.play(AudioType.Get);
                    }
                    Platform.flurryEvent_onBuyPlane(false, tempBattlePlane);
					backToPlaneShow();
					uictrl.isClick=true;
					isBuy=false;
				}
				else if(!enoughMoney){
					if (GameState.state != GameState.State.Shop) {
						GameState.preState = GameState.state;
						GameState.state = GameState.State.Shop;
					}
					uictrl.BuyMoney();
				}
				else if(!enoughGold){
					if (GameState.state != GameState.State.Shop) {
						GameState.preState = GameState.state;
						GameState.state = GameState.State.Shop;
					}
					uictrl.BuyCoin();
				}
			}
			else if(update.isClick)				//点击升级飞机，则马上出现升级弹出界面
			{
				update.isClick=false;
				if(UIPlaneLevelUpPopWindow.instance==null)
				{
					levelUpWindow = Instantiate(Resources.Load("UI/Home/LevelUpPopWindow")) as UIPlaneLevelUpPopWindow;
				}
				if(UIPlaneLevelUpPopWindow.instance!=null)
				{
					UIPlaneLevelUpPopWindow.instance.transform.parent=PlaneShowGameManager.instance.uicontroller.transform;
					UIPlaneLevelUpPopWindow.instance.show();
					uictrl.isShowPlaneLevelUp=true;
				}
			}
			else if(maintain.isClick==true)		//开始维修
			{
				maintain.isClick=false;
				//进行维修则把维修按钮更换成完成按钮，同时将信息写入本地数据库
				MaintainceButtonHide();
				FinishMaintainceBTShow();
				
				GameData.isBattlePlaneMaintain[tempBattlePlane-1]=true;
				GameData.setIsBattlePlaneMaintaining(tempBattlePlane,true);
				
				int dur=GameData.readBattlePlaneDurability(tempBattlePlane);
				int maxDur=PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane));
				int addDur=maxDur-dur;
				PlaneMaintainTiming.instance.battleMaintainTiming[tempBattlePlane-1].allTime=
					addDur * PlaneData.GetBattleMaintainSpeed(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane));
				GameData.battleMaintainNeedTime[tempBattlePlane-1]=(int)PlaneMaintainTiming.instance.battleMaintainTiming[tempBattlePlane-1].allTime;
				GameData.setBattleMaintainNeedTime(tempBattlePlane,GameData.battleMaintainNeedTime[tempBattlePlane-1]);
				
				GameData.todayMaintainNum++;
				GameData.setTodayMaintainNum(GameData.todayMaintainNum);
				GameData.saveData();
				PlaneMaintainTiming.instance.StartBattleCountTime(tempBattlePlane);
				if(GameData.isNotification) {
					Platform.setNotification((int)NotificationType.Maintenance,false,GameData.battleMaintainNeedTime[tempBattlePlane-1]*1000,"Plane Simulator",Platform.notification[(int)NotificationType.Maintenance]);
				}
                Platform.flurryEvent_onMaintenance(false, tempBattlePlane);
			}
			else if(finishMaintain.isClick==true)		//完成维修
			{
				
				finishMaintain.isClick=false;		//点完成按钮则首先购买扣钱，并将飞机的状态消除与数据的改变
				//得到剩余的时间进行扣钱 此处不能使用GameData.battleMaintainNeedTime来计算，因为这个过程有可能是调出维修窗口后再进行计时的
				float timeLeft = PlaneMaintainTiming.instance.GetBattleTimeLeft(tempBattlePlane);
				int goldNum = (int)timeLeft /180;	//180s =3min!=3*60=180s，因此是13秒的时候已经算3min，因此需要进一
				if(goldNum <0) goldNum =0;
				if(timeLeft>0) goldNum++;
				if(GameData.readGold()>=goldNum)
				{	
					GameData.gold-=goldNum;
					GameData.setGold(GameData.gold);
					GameData.battlePlaneDurability[tempBattlePlane-1]=
						PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane));
					GameData.setBattlePlaneDurability(tempBattlePlane,GameData.battlePlaneDurability[tempBattlePlane-1]);
					
					GameData.isBattlePlaneMaintain[tempBattlePlane-1]=false;
					GameData.setIsBattlePlaneMaintaining(tempBattlePlane,false);
					if(GameData.isNotification) {
						Platform.setNotification((int)NotificationType.Maintenance,false,0,"Plane Simulator",Platform.notification[(int)NotificationType.Maintenance]);
					}
					//显示新的数据
					if(UIPlanShowPublic.instance!=null)
					{						
						goldValue=UIPlanShowPublic.instance.goldValue;							
					}
					if(goldValue!=null)
					{
							goldValue.text=GameData.gold.ToString();
					}
					//播放声音
					if(AudioController.instance != null)
		            {
		               AudioController.instance.play(AudioType.Get);
		            }
					//不写存储数据是因为点击维修的时候已经写入数据
				}
				else{
					if (GameState.state != GameState.State.Shop) {
						GameState.preState = GameState.state;
						GameState.state = GameState.State.Shop;
					}
					uictrl.BuyCoin();
				}
			}
			//更改按钮图片的状态
			if(GameData.isBattlePlaneMaintain[tempBattlePlane-1])
			{	
				//显示状态条
				if(maintain.gameObject.active)	//如果在维修中则判断维修按钮是否关闭
				{
					MaintainceButtonHide();
					
					MaintainceValueAndBackShow();
					FinishMaintainceBTShow();
					maintainTiming.gameObject.active=true;
				}
				//实时获得剩余的维修时间
				if(Time.frameCount%5==0)		//每五帧进行一次时间的计算
				{
					//加血
					float passedTime = PlaneMaintainTiming.instance.GetBattlePassedTime(tempBattlePlane);
					int durabilityGain = (int)passedTime/(int)PlaneData.GetBattleMaintainSpeed(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane));
					if(durabilityGain >0)
					{
						GameData.battlePlaneDurability[tempBattlePlane-1]=GameData.readBattlePlaneDurability(tempBattlePlane)+durabilityGain;
						durabilityGain=0;
						if(GameData.battlePlaneDurability[tempBattlePlane-1] >
							PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane)))
							GameData.battlePlaneDurability[tempBattlePlane-1]=
							PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane));
						GameData.setBattlePlaneDurability(tempBattlePlane,GameData.battlePlaneDurability[tempBattlePlane-1]);
						
						// Reads the durability just written to the array, not through
						// readBattlePlaneDurability.
						int dur=GameData.battlePlaneDurability[tempBattlePlane-1];
						int maxDur=PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane));
						int addDur=maxDur-dur;
						PlaneMaintainTiming.instance.battleMaintainTiming[tempBattlePlane-1].allTime=
							addDur * PlaneData.GetBattleMaintainSpeed(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane));
						GameData.battleMaintainNeedTime[tempBattlePlane-1]=(int)PlaneMaintainTiming.instance.battleMaintainTiming[tempBattlePlane-1].allTime;
						GameData.setBattleMaintainNeedTime(tempBattlePlane,GameData.battleMaintainNeedTime[tempBattlePlane-1]);
						GameData.saveData();
						//先取消之前的计时
						PlaneMaintainTiming.instance.StartBattleCountTime(tempBattlePlane);
						passedTime=0;
						
						if(GameData.battlePlaneDurability[tempBattlePlane-1]==PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane)))
						{
							GameData.isBattlePlaneMaintain[tempBattlePlane-1]=false;
							GameData.setIsBattlePlaneMaintaining(tempBattlePlane,false);
						}
					}
					// A repair that has run out of time is cleared here.
					float battleLeftTime = PlaneMaintainTiming.instance.GetBattleTimeLeft(tempBattlePlane);
					if(battleLeftTime <=0)
					{
						GameData.isBattlePlaneMaintain[tempBattlePlane-1]=false;
						GameData.setIsBattlePlaneMaintaining(tempBattlePlane,false);
						GameData.saveData();
					}
					int minute= (int)battleLeftTime/60;
					int sec=(int)battleLeftTime%60;
					maintainTiming.text=minute.ToString("00")+":"+sec.ToString("00");
					
					int goldNum = (int)battleLeftTime /180;
					if(battleLeftTime > 0)
					{
						goldNum++;
					}
					finishCost.text=goldNum.ToString();
					
				}
			}
			else
			{
				// Unlike the passenger branch, this runs every frame for an owned plane. It
				// redraws the bar only while the finish controls are still visible.
				// MaintainceButtonShow shows the repair button only below the maximum, and the
				// next branch hides it at exactly the maximum.
				if(GameData.isBattlePlaneBuy[tempBattlePlane-1]==1)
				{
					if(finishMaintain.gameObject.active)
					{

						MaintainceValueAndBackShow();
						FinishMaintainceBTHide();

					}
					if(!maintain.gameObject.active&&GameData.battlePlaneDurability[tempBattlePlane-1] <=
						PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane)))
					{
						MaintainceButtonShow();
					}
					else if(maintain.gameObject.active&&GameData.battlePlaneDurability[tempBattlePlane-1] ==
						PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane)))
					{
						MaintainceButtonHide();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Hides the arrow at whichever end the strip has reached. It then moves targetPosx in whole
	/// 0.2 steps, clamps it, eases the strip toward it, and snaps the strip onto a stop when close
	/// enough.
	/// </summary>
	public void PlaneButtonControl()
	{
		//让左右按钮失效
		if(GameState.state==GameState.State.MyPlane)
		{
			// The check at the left end comes before the category checks, so a strip at x 0 or
			// beyond hides only the left arrow.
			if(planeBt.transform.position.x>=maxPlaneBtx)
			{
				if(left.gameObject.active)
				{
					left.gameObject.active=false;
					right.gameObject.active=true;
				}
			}
			else if(isPassengerShow==true)
			{
				if(planeBt.transform.position.x<=minPassengerPlaneBtx)
				{
					if(right.gameObject.active)
					{
						right.gameObject.active=false;
						left.gameObject.active=true;
					}
				}
				else if(right.gameObject.active==false)
				{
					right.gameObject.active=true;
					left.gameObject.active=true;
				}
			}
			else if(isBattleShow==true)
			{
				if(planeBt.transform.position.x<=minBattlePlaneBtx)
				{
					if(right.gameObject.active)
					{
						right.gameObject.active=false;
						left.gameObject.active=true;
					}
				}
				else if(right.gameObject.active==false)
				{
					right.gameObject.active=true;
					left.gameObject.active=true;
				}
			}
		}
		//按钮的运动控制
		if(slide.isEnter)
		{
			// Pulls the target toward the strip's position in whole 0.2 steps. Example: a gap of 1.3
			// becomes 6 steps, so the target moves by 1.2.
			targetPosx = targetPosx - (int)((targetPosx - planeBt.transform.position.x) / 0.2f) * 0.2f;
		}
		// Drags of more than 5 pixels clear isEnter on every plane button. They also move the
		// target by the drag as a share of the screen width times 10, in 0.2 steps. Example: 120
		// px on a 960 px screen gives 1.25, which becomes 6 steps and moves the target by 1.2.
		if(slide.isMove && Mathf.Abs(slide.deltaMove.x)>5)
		{	
			for(int i=0;i<passengerButton.Length;i++)
			{
				passengerButton[i].isEnter=false;
			}
			for(int i=0;i<battleButton.Length;i++)
			{
				battleButton[i].isEnter=false;
			}
			targetPosx += (int)(slide.deltaMove.x/Screen.width*10 / 0.2f) * 0.2f;
		}
		
		// The range is fixed at -1.4 to 0 for both categories. While dragging it widens by 0.15 at
		// each end, and after release the clamp pulls the strip back inside.
		float minX=-1.4f;
		float maxX=0;
		if(slide.isMove)
		{
			float overshoot=0.15f;
			minX-=overshoot;
			maxX+=overshoot;
		}
		targetPosx = Mathf.Clamp(targetPosx,minX,maxX);
		float tempx=planeBt.transform.position.x;
		tempx=Mathf.Lerp(tempx,targetPosx,PlaneShowGameManager.deltaTime*slideSpeed);
		// Within 0.001 of one of the eight stops from 0 to -1.4, the strip is set exactly onto
		// that stop so the Lerp settles.
		if(IsfloatEqual(tempx,0))
		{
			tempx=0;
		}
		else if(IsfloatEqual(tempx,-0.2f))
		{
			tempx=-0.2f;
		}
		else if(IsfloatEqual(tempx,-0.4f))
		{
			tempx=-0.4f;
		}
		else if(IsfloatEqual(tempx,-0.6f))
		{
			tempx=-0.6f;
		}
		else if(IsfloatEqual(tempx,-0.8f))
		{
			tempx=-0.8f;
		}
		else if(IsfloatEqual(tempx,-1f))
		{
			tempx=-1f;
		}
		else if(IsfloatEqual(tempx,-1.2f))
		{
			tempx=-1.2f;
		}
		else if(IsfloatEqual(tempx,-1.4f))
		{
			tempx=-1.4f;
		}
		planeBt.transform.position=
			new Vector3(tempx,0,0);
	}
	
	/// <summary>
	/// While the camera is changing plane, clicks on the switch buttons are thrown away. A click
	/// that is accepted hides the old strip and arrows, flips the category flags, and resets the
	/// strip to x 0. It also moves the light box to the previewed plane of the new category and
	/// clears hasShow, so the rebuild below runs in the same call.
	/// </summary>
	public void PlaneChange ()
	{
		if (PlaneShowGameManager.instance.planeShowCamera.isChangePlane) {
			if (toBattlePlane.isClick || toPassengerPlane.isClick) {		//如果正在切换镜头，那么点按钮动作失效
				toBattlePlane.isClick = false;
				toPassengerPlane.isClick = false;
			}
		}

		if (toBattlePlane.isClick) {
			toBattlePlane.isClick = false;
			if(TurtorialManager.instance!=null)
			{
				TurtorialManager.instance.onButtonClick();
			}
			toBattlePlane.gameObject.active = false;
			passengerPlaneBt.gameObject.SetActiveRecursively(false);
			left.gameObject.active = false;
			right.gameObject.active = false;
			
			isBattleShow = true;
			isPassengerShow = false;
			// While this flag stays true, the check at the top of this method drops further switch
			// clicks.
			PlaneShowGameManager.instance.planeShowCamera.isChangePlane = true;
			hasShow = false;
			
			targetPosx=0;
			planeBt.transform.position=Vector3.zero;
			lightBox.transform.position=
				new Vector3(btBack[tempBattlePlane-1].transform.position.x,
							lightBox.transform.position.y,
							lightBox.transform.position.z);
			BuyButtonHide();
 
		}
		else if (toPassengerPlane.isClick) {
			if(TurtorialManager.instance!=null)
			{
				TurtorialManager.instance.onButtonClick();
			}
			toPassengerPlane.isClick = false;
			toPassengerPlane.gameObject.active = false;
			battlePlaneBt.gameObject.SetActiveRecursively(false);
			left.gameObject.active = false;
			right.gameObject.active = false;
			
			isBattleShow = false;
			isPassengerShow = true;
			PlaneShowGameManager.instance.planeShowCamera.isChangePlane = true;
			hasShow = false;
			
			targetPosx=0;
			planeBt.transform.position=Vector3.zero;
			lightBox.transform.position=
				new Vector3(btBack[tempPassengerPlane-1].transform.position.x,
							lightBox.transform.position.y,
							lightBox.transform.position.z);
			BuyButtonHide();
 
		}
		// Rebuilds the visible category, then shows both arrows again. PlaneButtonControl then
		// hides the arrow at the current end.
		if(!hasShow)
		{
			if(isBattleShow)
			{
				BattleShow();
				BattlePlaneBuyAndUpdate();
			}
			else if(isPassengerShow){
				PassengerShow();
				PassengerPlaneBuyAndUpdate();
			}
			hasShow=true;
			left.gameObject.active=true;
			right.gameObject.active=true;

		}
	}
	
	/// <summary>
	/// Shows the battle strip and stats. The upgrade button appears when the upgrade count is below
	/// 9. In PlaneChange, BattlePlaneBuyAndUpdate runs right after and decides the upgrade button
	/// again from ownership and level id below 10.
	/// </summary>
	public void BattleShow()
	{
		toBattlePlane.gameObject.active = false;
		toPassengerPlane.gameObject.active=true;
		battlePlaneBt.gameObject.SetActiveRecursively(true);
		passengerPlaneBt.gameObject.SetActiveRecursively(false);
		BattlePlaneAttShow(tempBattlePlane);
		if(GameData.readBattlePlaneUpgradeNum(tempBattlePlane)<9)
		{
			UpdateButtonShow();
		}
		else
		{
			UpdateButtonHide();	
		}
	}
	/// <summary>
	/// Counterpart of BattleShow for passenger planes, with the same upgrade-count test.
	/// </summary>
	public void PassengerShow()
	{
		toPassengerPlane.gameObject.active=false;
		toBattlePlane.gameObject.active = true;
		battlePlaneBt.gameObject.SetActiveRecursively(false);
		
		passengerPlaneBt.gameObject.SetActiveRecursively(true);
		PassengerAttShow(tempPassengerPlane);
		if(GameData.readPassengerPlaneUpgradeNum(tempPassengerPlane)<9)
		{
			UpdateButtonShow();
		}
		else
		{
			UpdateButtonHide();	
		}
	}
	

	
	/// <summary>
	/// Treats two floats as equal within 0.001. PlaneButtonControl uses this for snapping.
	/// </summary>
	public bool IsfloatEqual(float a,float b)
	{
		return Mathf.Abs(a-b)<=0.001f?true:false;			//使用float数值进行近似比较
	}
	
	//飞机属性按钮的图片贴图过程
	
	public void PassengerAttShow(int planeID)
	{
		passengerTitle.gameObject.SetActiveRecursively(true);
		battleTitle.gameObject.SetActiveRecursively(false);
		
		oil_picture.gameObject.active=true;
		oilValue.gameObject.active=true;
		//判断此时的飞机ID是多少,然后显示此飞机上所对应的读取的数据
		planeName.text=PlaneData.GetPassengerName(planeID);
		
		int tempLevel=GameData.readPassengerPlaneLevelId(planeID);
		int tempSpeed=(int)(PlaneData.GetPassengerMaxSpeed(planeID,tempLevel)*3.6f);
		speedValue.text=tempSpeed.ToString()+"km/h";
		
		durabilityValue.text=PlaneData.GetPassengerMaxDurability(planeID,tempLevel).ToString();
		
		oilValue.text=PlaneData.GetPassengerMaxOil(planeID,tempLevel).ToString();
	}
	
	/// <summary>
	/// Battle planes show no oil, so the oil icon and value are hidden.
	/// </summary>
	public void BattlePlaneAttShow(int planeID)
	{		
		
		passengerTitle.gameObject.SetActiveRecursively(false);
		battleTitle.gameObject.SetActiveRecursively(true);
		
		
		oil_picture.gameObject.active=false;
		oilValue.gameObject.active=false;
		
		passengerTitle.gameObject.active=false;
		battleTitle.gameObject.active=true;
		
		planeName.text=PlaneData.GetBattleName(planeID);
		
		int tempLevel=GameData.readBattlePlaneLevelId(planeID);
		int tempSpeed=(int)(PlaneData.GetBattleMaxSpeed(planeID,tempLevel)*3.6f);
		speedValue.text=tempSpeed.ToString()+"km/h";
		
		durabilityValue.text=PlaneData.GetBattleMaxDurability(planeID,tempLevel).ToString();
		
	}
	
	
	private void BuyButtonShow()
	{
		buy.gameObject.active=true;
		PlanePriceShow();
		
	}
	
	private void BuyButtonHide()
	{
		
		buy.gameObject.active=false;
		moneyBuy.gameObject.active=false;
		goldBuy.gameObject.active=false;
		PlanePriceHide();
	}
	
	/// <summary>
	/// If the previewed plane is already the current one, the button shows the selected texture and
	/// isAccepetInput is turned off. Otherwise it shows the choose texture and takes input.
	/// </summary>
	private void ChooseButtonShow()
	{
		choose.gameObject.active=true;
		if(isPassengerShow==true)
		{
			if(tempPassengerPlane==GameData.currentPassengerPlane)
			{
				choose.guiTexture.texture=selectedTexture;
				choose.isAccepetInput=false;
			}
			else
			{
				choose.guiTexture.texture=selectTexture;
				choose.isAccepetInput=true;
			}
		}
		else
		{
			if(tempBattlePlane==GameData.currentBattlePlane)
			{
				choose.guiTexture.texture=selectedTexture;
				choose.isAccepetInput=false;
			}
			else
			{
				choose.guiTexture.texture=selectTexture;
				choose.isAccepetInput=true;
			}
		}
	}
	private void ChooseButtonHide()
	{
		choose.gameObject.active=false;
	}
	
	/// <summary>
	/// Prices below 200 show the gold icon and others the money icon. Example: 150 shows gold and
	/// 5000 shows money. The price comes from the plane's current level id.
	/// </summary>
	private void UpdateButtonShow()
	{
		update.gameObject.active=true;
		levelUpPrice.gameObject.active=true;
		if(isPassengerShow==true)
		{
			int price=PlaneData.GetPassengerLevelUpPrice(tempPassengerPlane,GameData.passengerLevelId[tempPassengerPlane-1]);
			if(price < 200)
			{
				moneyUpdate.gameObject.SetActiveRecursively(false);
				goldUpdate.gameObject.SetActiveRecursively(true);
			}
			else
			{
				moneyUpdate.gameObject.SetActiveRecursively(true);
				goldUpdate.gameObject.SetActiveRecursively(false);
			}
			levelUpPrice.text=price.ToString();
		}
		else if(isBattleShow==true)
		{
			int price=PlaneData.GetBattleLevelUpPrice(tempBattlePlane,GameData.battlePlaneLevelId[tempBattlePlane-1]);
			if(price < 200)
			{
				moneyUpdate.gameObject.SetActiveRecursively(false);
				goldUpdate.gameObject.SetActiveRecursively(true);
			}
			else
			{
				moneyUpdate.gameObject.SetActiveRecursively(true);
				goldUpdate.gameObject.SetActiveRecursively(false);
			}
			levelUpPrice.text=price.ToString();
		}
	}
	
	private void UpdateButtonHide()
	{
		update.gameObject.active=false;
		levelUpPrice.gameObject.active=false;
		moneyUpdate.gameObject.active=false;
		goldUpdate.gameObject.active=false;
		
	}
	
	
	/// <summary>
	/// Only changes the button when it disagrees with durability. The button is shown below the
	/// maximum and hidden at exactly the maximum, and a value above the maximum leaves it as it is.
	/// </summary>
	private void MaintainceButtonShow()
	{
		if(isPassengerShow==true)
		{
			if(!maintain.gameObject.active&&GameData.passengerPlaneDurability[tempPassengerPlane-1] <
				PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane)))
			{
				maintain.gameObject.active=true;
			}
			else if(maintain.gameObject.active&&GameData.passengerPlaneDurability[tempPassengerPlane-1] ==
				PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane)))
			{
				maintain.gameObject.active=false;
			}
		}
		else if(isBattleShow==true)
		{
			if(!maintain.gameObject.active&&GameData.battlePlaneDurability[tempBattlePlane-1] <
				PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane)))
			{
				maintain.gameObject.active=true;
			}
			else if(maintain.gameObject.active&&GameData.battlePlaneDurability[tempBattlePlane-1] ==
				PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane)))
			{
				maintain.gameObject.active=false;
			}
		}
	}
	
	public void MaintainceButtonHide()
	{
		maintain.gameObject.active=false;
	}
	
	private void PlanePriceShow()
	{
		planePrice.gameObject.active=true;
	}
	
	private void PlanePriceHide()
	{
		planePrice.gameObject.active=false;
	}
	
	private void FinishMaintainceBTShow()
	{
		finishMaintain.gameObject.active=true;
		finishCost.gameObject.active=true;
		maintainTiming.gameObject.active=true;
	}
	
	public void FinishMaintainceBTHide()
	{
		finishMaintain.gameObject.active=false;
		finishCost.gameObject.active=false;
		maintainTiming.gameObject.active=false;
	}
	
	/// <summary>
	/// Bar width is the full width times durability over maximum, times the screen scale. Example:
	/// 200 * 0.7 * 1.5 = 210 pixels. It stays at full width if neither category flag is set.
	/// </summary>
	public void MaintainceValueAndBackShow()
	{
		//计算此时的长度
		maintainceBack.gameObject.active=true;
		maintainceValueBack.gameObject.active=true;
		maintaincePic.gameObject.active=true;
		maintainceValue.gameObject.active=true;
		
		
		float persent=1.0f;
		if(isPassengerShow==true)
		{
			persent=(float)GameData.readPassengerPlaneDurability(tempPassengerPlane)/
				PlaneData.GetPassengerMaxDurability(tempPassengerPlane,GameData.readPassengerPlaneLevelId(tempPassengerPlane));	
		}
		else if(isBattleShow==true)
		{
			persent=(float)GameData.readBattlePlaneDurability(tempBattlePlane)/
				PlaneData.GetBattleMaxDurability(tempBattlePlane,GameData.readBattlePlaneLevelId(tempBattlePlane));
		}
		float barWidth=maintainceFullWidth*persent*UIadjustScreen.screenScale.x;
		maintainceValue.pixelInset=new Rect(0,0,barWidth,maintainceValue.pixelInset.height);
	}
	
	private void MaintainceValueAndBackHide()
	{
		maintainceBack.gameObject.active=false;
		maintainceValueBack.gameObject.active=false;
		maintainceValue.gameObject.active=false;
		maintaincePic.gameObject.active=false;
	}
	/// <summary>
	/// An unowned plane shows only the buy controls, with the money or gold icon chosen by whether
	/// its gold price is 0. An owned plane shows choose, the repair or finish controls by its
	/// repairing flag, the durability bar, and the upgrade button while its level id is below 10.
	/// </summary>
	private void PassengerPlaneBuyAndUpdate()
	{
		if(GameData.isPassengerPlaneBuy[tempPassengerPlane-1]==0)
		{
			BuyButtonShow();
			ChooseButtonHide();
			UpdateButtonHide();
			MaintainceButtonHide();
			MaintainceValueAndBackHide();
			FinishMaintainceBTHide();
			
			if(PlaneData.GetPassengerGoldPrice(tempPassengerPlane)==0)
			{
				moneyBuy.gameObject.SetActiveRecursively(true);
				goldBuy.gameObject.SetActiveRecursively(false);
				planePrice.text=PlaneData.GetPassengerMoneyPrice(tempPassengerPlane).ToString();
			}
			else
			{
				moneyBuy.gameObject.SetActiveRecursively(false);
				goldBuy.gameObject.SetActiveRecursively(true);
				planePrice.text=PlaneData.GetPassengerGoldPrice(tempPassengerPlane).ToString();
			}
		}
		else
		{
			BuyButtonHide();
			ChooseButtonShow();
			if(GameData.isPassengerPlaneMaintain[tempPassengerPlane-1]==false)
			{
				MaintainceButtonShow();
				MaintainceValueAndBackShow();
				FinishMaintainceBTHide();
			}
			else
			{
				MaintainceButtonHide();
				MaintainceValueAndBackHide();
				FinishMaintainceBTShow();
			}
			// Runs for owned planes whatever the repairing flag, so the bar hidden on the
			// repairing path is shown again.
			MaintainceValueAndBackShow();
			if(GameData.readPassengerPlaneLevelId(tempPassengerPlane)<10)
			{
				UpdateButtonShow();
			}
			else
			{
				UpdateButtonHide();	
			}

		}
	}
	/// <summary>
	/// Battle counterpart of PassengerPlaneBuyAndUpdate, with the same ownership, repair and
	/// level-id rules.
	/// </summary>
	private void BattlePlaneBuyAndUpdate()
	{
		if(GameData.isBattlePlaneBuy[tempBattlePlane-1]==0)
		{
			BuyButtonShow();
			ChooseButtonHide();
			UpdateButtonHide();
			MaintainceButtonHide();
			MaintainceValueAndBackHide();
			FinishMaintainceBTHide();
			if(PlaneData.GetBattleGoldPrice(tempBattlePlane)==0)
			{
				moneyBuy.gameObject.SetActiveRecursively(true);
				goldBuy.gameObject.SetActiveRecursively(false);
				planePrice.text=PlaneData.GetBattleMoneyPrice(tempBattlePlane).ToString();
			}
			else
			{
				moneyBuy.gameObject.SetActiveRecursively(false);
				goldBuy.gameObject.SetActiveRecursively(true);
				planePrice.text=PlaneData.GetBattleGoldPrice(tempBattlePlane).ToString();
			}
		}
		else
		{
			BuyButtonHide();
			ChooseButtonShow();
			if(GameData.isBattlePlaneMaintain[tempBattlePlane-1]==false)
			{
				MaintainceButtonShow();
				MaintainceValueAndBackShow();
				FinishMaintainceBTHide();
			}
			else
			{
				MaintainceButtonHide();
				MaintainceValueAndBackHide();
				FinishMaintainceBTShow();
			}
			MaintainceValueAndBackShow();
			if(GameData.readBattlePlaneLevelId(tempBattlePlane)<10)
			{
				UpdateButtonShow();
			}
			else
			{
				UpdateButtonHide();	
			}

		}
	}
	
}
