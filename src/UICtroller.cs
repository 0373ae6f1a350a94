/*
 * Switches the in-flight UI between play, pause, completion, level-up, shop and hint states. Most
 * state methods hide the other overlay panels through their static instance fields, set those
 * fields to null, and then show the panel for the new state, creating it from Resources if it is
 * missing. The passenger or battle HUD is chosen by TaskData.isPassengerTask in most methods, and
 * by which plane instance exists in the control toggles, LevelUp and Hide. Most transitions end by
 * unloading unused assets and forcing a garbage collection.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICtroller : MonoBehaviour {
	public Radar radar;
	public UIPlayPassenger uiplayPassenger;
	public UIPlayBattle uiplayBattle;
	public UIAltitudeFirstVision uialtitudefirst;
	public UIHeightSecondVision uiheightsecond;
	public UIOil uioil;
	public UIPause uiPause;
	public UIReticle uireticle;
	public UIShop uishop;
	public UIShopValue uishopValue;
	public UISpeedFirstVision uispeedfirst;
	public UISpeedSecondVision uispeedsecond;
	public UIComplete uicomplete;
	public GravityCtrlButton gravityCtrl;
	public JoyStickCtrlBt joyCtrl;
	public SpeedPushBt speedBt;
	
	public UITimeCount uitimecount;
	public UITimeLeft uitimeleft;
	public UIbattlePlaneProcess uibattleplaneprocess;
	public UILevelUp uilevelup;
	
	/// <summary>
	/// Each Hint method sets one of these flags and clears the other two, so at most one is true
	/// after such a call; the same hint window prefab is used for all three prompts.
	/// </summary>
	public bool hintBuyAutoLanding=false;
	public bool hintAddOil=false;
	public bool hintEnergyNotEnough=false;
	public UIHintOnPlay uiHint;
	
	public UIRate uirate;
	
	public GameObject hintScreenshot;
	
	public bool isInShop;
	
	/// <summary>
	/// Filled once in Awake; the toggles below query the hierarchy again instead of using this
	/// list.
	/// </summary>
	public List<Button> allBts=new List<Button>();
	
	void Awake(){
		// Passing true includes buttons on inactive children, so buttons on hidden panels are
		// collected too.
		Button[] lst= GetComponentsInChildren<Button>(true);
		foreach(Button b in lst){
			allBts.Add(b);
		}
	}
	
	
	public void hideHintScreenshot(){
		hintScreenshot.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// The buttons are queried again at call time, so panels reparented under this object after
	/// Awake are covered. Battle is checked before passenger, so if both plane instances exist only
	/// the battle HUD controls are disabled; if neither exists, only the buttons are affected.
	/// </summary>
	public void DisableControl(){
		List<Button> lst= new List<Button>();
		Button[] btns= GetComponentsInChildren<Button>(true);
		foreach(Button b in btns){
			lst.Add(b);
		}
		for(int i = 0; i < lst.Count; i++){
			Button bt = lst[i];
			if(bt!=null){
				bt.isAccepetInput =false;
			}
		}
		
		if (BattlePlane.instance != null) {
			uiplayBattle.gravityControlBt.enabled=false;
			uiplayBattle.joyControlBt.enabled=false;
		} else if (PassengerPlane.instance != null) {
			uiplayPassenger.gravityControlBt.enabled=false;
			uiplayPassenger.joyControlBt.enabled=false;
			uiplayPassenger.speedBt.enabled=false;
		}
	}
	/// <summary>
	/// Exact mirror of DisableControl; SetComplete calls it before it opens the completion panel.
	/// </summary>
	public void EnableControl(){
		List<Button> lst= new List<Button>();
		Button[] btns= GetComponentsInChildren<Button>(true);
		foreach(Button b in btns){
			lst.Add(b);
		}
		for(int i = 0; i < lst.Count; i++){
			Button bt = lst[i];
			if(bt!=null){
				bt.isAccepetInput =true;
			}
		}
		
		if (BattlePlane.instance != null) {
			uiplayBattle.gravityControlBt.enabled=true;
			uiplayBattle.joyControlBt.enabled=true;
		} else if (PassengerPlane.instance != null) {
			uiplayPassenger.gravityControlBt.enabled=true;
			uiplayPassenger.joyControlBt.enabled=true;
			uiplayPassenger.speedBt.enabled=true;
		}
	}
	
	/// <summary>
	/// Needs GameManager.instance and the camera for the current task type, because the HUD vision
	/// mode is copied from that camera's switchVision. uispeedfirst is loaded for both task types.
	/// </summary>
	public void Loader(){
		if (TaskData.isPassengerTask) {
			uiplayPassenger.Loader();
			uialtitudefirst.Loader();
			radar.Loader();
			uioil.Loader();
			uiheightsecond.Loader();
			uispeedsecond.Loader();
			uiplayPassenger.SetVision(GameManager.instance.mainCamera.switchVision);
		}
		else{
			uiplayBattle.Loader();
			uibattleplaneprocess.Loader();
			uiplayBattle.SetVision(GameManager.instance.battleCamera.switchVision);
		}
		hideHintScreenshot();
		uispeedfirst.Loader();
	}
	
	/// <summary>
	/// The second check reads UIRate.instance again rather than the result of Instantiate, so Show
	/// and the save run only if the new object has set that static field. The rate-shown flag at
	/// index 0 is written to memory and through the setter, then persisted.
	/// </summary>
	public void rate(){
		if (UIRate.instance == null) {
			uirate = Instantiate(Resources.Load("UI/Home/UIRate")) as UIRate;
		}
		if (UIRate.instance != null) {
			UIRate.instance.transform.parent = transform;
			UIRate.instance.Show();
			GameData.hasShowRate[0]=true;
			GameData.setHasShowRate(0,true);
			GameData.saveData();
		}
	}
	
	/// <summary>
	/// Setting each instance field to null after Hide makes a later state method create a new copy
	/// from Resources instead of reusing the old one. The HUD logo is hidden here but not in
	/// Resume.
	/// </summary>
	public void Play () {
		if(UIHintTask.instance.isHintTask){
			UIHintTask.instance.show();
		}
		if (UIPause.instance!=null){
			UIPause.instance.Hide ();
			UIPause.instance=null;
		}
		if (UIComplete.instance!=null){
			UIComplete.instance.Hide ();
			UIComplete.instance=null;
		}
		if(UILevelUp.instance!=null){
			UILevelUp.instance.Hide();
			UILevelUp.instance=null;
		}
		if (UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.Hide();
			UIHintOnPlay.instance=null;
		}
		if (UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		if (TaskData.isPassengerTask) {
			uiplayPassenger.Show ();
			uiplayPassenger.logo.gameObject.SetActiveRecursively(false);
		}
		else{
			uiplayBattle.Show ();
			uiplayBattle.logo.gameObject.SetActiveRecursively(false);
		}
		// Frees assets of the panels just closed; both calls are made on each of these transitions
		// and can stall the frame.
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Unlike Hide, this method reads UIHintTask.instance without a null check.
	/// </summary>
	public void Pause () {
		UIHintTask.instance.hide();
		if (UIPause.instance == null) {
			uiPause = Instantiate(Resources.Load("UI/Play/UIPause")) as UIPause;
		}
		// Reparenting assumes the pause prefab has set UIPause.instance when it was instantiated.
		UIPause.instance.transform.parent = transform;
	
		if (TaskData.isPassengerTask) {
			uiplayPassenger.Hide ();
		}
		else{
			uiplayBattle.Hide ();
		}
		if (UIComplete.instance!=null){
			UIComplete.instance.Hide ();
			UIComplete.instance=null;
		}
		if(UILevelUp.instance!=null){
			UILevelUp.instance.Hide();
			UILevelUp.instance=null;
		}
		if (UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.Hide();
			UIHintOnPlay.instance=null;
		}
		if (UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		// Shown only after every other overlay has been closed.
		if (UIPause.instance != null) {
			UIPause.instance.Show ();
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Same closing sequence as Play, except the screenshot hint is hidden in both branches instead
	/// of hiding the HUD logo.
	/// </summary>
	public void Resume () {
		if(UIHintTask.instance.isHintTask){
			UIHintTask.instance.show();
		}
		if (UIPause.instance!=null){
			UIPause.instance.Hide ();
			UIPause.instance=null;
		}
		if (UIComplete.instance!=null){
			UIComplete.instance.Hide ();
			UIComplete.instance=null;
		}
		if(UILevelUp.instance!=null){
			UILevelUp.instance.Hide();
			UILevelUp.instance=null;
		}
		if (UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.Hide();
			UIHintOnPlay.instance=null;
		}
		if (UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		if (TaskData.isPassengerTask) {
			uiplayPassenger.Show ();
			hideHintScreenshot();
		}
		else{
			uiplayBattle.Show ();
			hideHintScreenshot();
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Input is re-enabled on the existing buttons before the completion panel is created, so
	/// buttons of a UIComplete instantiated afterwards are not part of that pass.
	/// </summary>
	public void SetComplete () {
		UIHintTask.instance.hide();
		EnableControl ();
		if (TaskData.isPassengerTask) {

			uiplayPassenger.Hide ();
		}
		else{
			uiplayBattle.Hide ();
		}
		if (UIPause.instance!=null){
			UIPause.instance.Hide ();
			UIPause.instance=null;
		}
		if (UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		if(UILevelUp.instance!=null){
			UILevelUp.instance.Hide();
			UILevelUp.instance=null;
		}
		if (UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.Hide();
			UIHintOnPlay.instance=null;
		}
		if (UIComplete.instance == null) {
			uicomplete = Instantiate(Resources.Load("UI/Play/UIComplete")) as UIComplete;
		}
		if (UIComplete.instance != null) {
			UIComplete.instance.transform.parent = transform;
			UIComplete.instance.Show ();
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// The shop and value panels are not reparented under this object, unlike the other panels, and
	/// the money display is hidden only if the shop instance exists.
	/// </summary>
	public void buyCoin(){
		UIHintTask.instance.hide();
		if(UIPause.instance!=null){
			UIPause.instance.Hide();
			UIPause.instance=null;
		}
		if(UIComplete.instance!=null){
			UIComplete.instance.Hide();
			UIComplete.instance=null;
		}
		if(UILevelUp.instance!=null){
			UILevelUp.instance.Hide();
			UILevelUp.instance=null;
		}
		if (TaskData.isPassengerTask) {
			uiplayPassenger.Hide();
		} else {
			uiplayBattle.Hide();
		}
		if(UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.Hide();
			UIHintOnPlay.instance=null;
		}
		if(UIShop.instance==null){
			uishop=Instantiate(Resources.Load("UI/Home/UIShop")) as UIShop;
		}
		if(UIShopValue.instance==null){
			uishopValue=Instantiate(Resources.Load("UI/Home/UIShopValue")) as UIShopValue;
		}
		if(UIShop.instance!=null){
			UIShop.instance.Show();
			UIMoney.instance.Hide();
		}
		if(UIShopValue.instance!=null){
			UIShopValue.instance.show();
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// The flag is set before the window is shown, so Show can already see which prompt is wanted.
	/// </summary>
	public void HintBuyAutoLanding(){
		UIHintTask.instance.hide();
		hintBuyAutoLanding=true;
		hintAddOil=false;
		hintEnergyNotEnough=false;
		if(UIPause.instance!=null){
			UIPause.instance.Hide();
			UIPause.instance=null;
		}
		if(UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		if (TaskData.isPassengerTask) {
			uiplayPassenger.Hide();
		} else {
			uiplayBattle.Hide();
		}
		// An already open hint window is reused, and Show runs again with the new flag values.
		if(UIHintOnPlay.instance==null){
			uiHint=Instantiate(Resources.Load("UI/Play/HintWindow")) as UIHintOnPlay;
		}
		if(UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.transform.parent=this.transform;
			UIHintOnPlay.instance.Show();
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Unlike the other two hint methods, this one also closes UIComplete, leaves the flight HUD
	/// visible and does not unload assets.
	/// </summary>
	public void HintEnergyNotEnough(){
		if(UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		if (UIComplete.instance!=null) {

			UIComplete.instance.Hide();
			UIComplete.instance=null;
		}
		if (UIPause.instance!=null) {

			UIPause.instance.Hide();
			UIPause.instance=null;
		}
		UIHintTask.instance.hide();
		
		hintEnergyNotEnough=true;
		hintAddOil=false;
		hintBuyAutoLanding=false;
		if(UIHintOnPlay.instance==null){
			uiHint=Instantiate(Resources.Load("UI/Play/HintWindow")) as UIHintOnPlay;
		}
		if(UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.transform.parent=this.transform;
			UIHintOnPlay.instance.Show();
		}
	}
	
	/// <summary>
	/// Same sequence as HintBuyAutoLanding, with the oil flag set instead.
	/// </summary>
	public void HintAddOil(){
		UIHintTask.instance.hide();
		hintAddOil=true;
		hintEnergyNotEnough=false;
		hintBuyAutoLanding=false;
		if(UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		if(UIPause.instance!=null){
			UIPause.instance.Hide();
			UIPause.instance=null;
		}
		if (TaskData.isPassengerTask) {
			uiplayPassenger.Hide();
		} else {
			uiplayBattle.Hide();
		}
		if(UIHintOnPlay.instance==null){
			uiHint=Instantiate(Resources.Load("UI/Play/HintWindow")) as UIHintOnPlay;
		}
		if(UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.transform.parent=this.transform;
			UIHintOnPlay.instance.Show();
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// Play runs first to close the overlays and show the HUD, then the widgets for the current
	/// task type are reset. The battle branch needs BattleRadar.instance to exist; the speed,
	/// gravity and joystick widgets are reset in both branches.
	/// </summary>
	public void Reset () {
		Play ();
		if (TaskData.isPassengerTask) {
			uiplayPassenger.Reset ();
			uialtitudefirst.Reset ();
			radar.Reset ();
			uioil.Reset ();
			uiheightsecond.Reset ();
			uispeedsecond.Reset ();
			uireticle.Reset ();
			speedBt.Reset();
		}
		else {
			uiplayBattle.Reset ();
			uitimecount.Reset ();
			uitimeleft.reset ();
			
			BattleRadar.instance.reset ();
		}
		uispeedfirst.Reset ();
		gravityCtrl.Reset ();
		joyCtrl.Reset ();
		if(UILevelUp.instance!=null){
			UILevelUp.instance.Hide();
			UILevelUp.instance=null;
		}
		if (UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.Hide();
			UIHintOnPlay.instance=null;
		}
		UIHintTask.instance.reset();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// The HUD to hide is chosen from the existing plane instance, not from the task flag, so no
	/// HUD is hidden when neither plane exists.
	/// </summary>
	public void LevelUp () {
		UIHintTask.instance.hide();
		if (BattlePlane.instance != null) {
			uiplayBattle.Hide ();
		}
		else if (PassengerPlane.instance != null){
			uiplayPassenger.Hide ();
		}
		if (UIPause.instance!=null) {

			UIPause.instance.Hide ();
			UIPause.instance=null;
		}
		if (UIComplete.instance!=null){
			UIComplete.instance.Hide ();
			UIComplete.instance=null;
		}
		if (UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.Hide();
			UIHintOnPlay.instance=null;
		}
		if (UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		if (UILevelUp.instance==null) {
			uilevelup=Instantiate(Resources.Load("UI/Play/UILevelUp")) as UILevelUp;
		}
		if (UILevelUp.instance!=null) {
			UILevelUp.instance.transform.parent=transform;
			UILevelUp.instance.Show ();
		}
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	
	/// <summary>
	/// This is the only method here that null-checks UIHintTask.instance. It leaves the pause panel
	/// open and does not unload assets.
	/// </summary>
	public void Hide () {
		if(UIHintTask.instance !=null){
			UIHintTask.instance.hide();
		}
		if (BattlePlane.instance != null) {
			uiplayBattle.Hide();
		}
		else if (PassengerPlane.instance != null){
			uiplayPassenger.Hide();
		}
		if (UIComplete.instance!=null) {

			UIComplete.instance.Hide ();
			UIComplete.instance=null;
		}
		if (UIShop.instance!=null){
			UIShop.instance.Hide();
			UIShop.instance=null;
		}
		if (UIShopValue.instance!=null){
			UIShopValue.instance.hide();
			UIShopValue.instance=null;
		}
		if (UIHintOnPlay.instance!=null){
			UIHintOnPlay.instance.Hide();
			UIHintOnPlay.instance=null;
		}
		if(UILevelUp.instance!=null){
			UILevelUp.instance.Hide();
			UILevelUp.instance=null;
		}
	}

	/// <summary>
	/// These three wrappers pass straight through to uitimecount.
	/// </summary>
	public void StartCountTime () {
		uitimecount.TimeCountStart ();
	}

	public void StopCountTime () {
		uitimecount.TimeCountStop ();
	}

	public void ContinueCountTime () {
		uitimecount.TimeCountContinue ();
	}

	/// <summary>
	/// Resets the elapsed-time counter and the time-left display together.
	/// </summary>
	public void ResetTime () {
		
		uitimecount.Reset ();
		uitimeleft.reset ();
	}
}
