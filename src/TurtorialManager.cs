/*
 * Runs the one-time tutorial steps. Each public on... method asks startTurtorial for a
 * TurtorialType, which shows the step only while GameData has not marked it passed;
 * HintBattlePlaneFlyUp uses a repeat counter instead. onTurtorialEnter shows the step's text from
 * describes and places and animates the hand. It often sets Time.timeScale to 0, disables flight
 * controls and blocks every scene button except the one the hand points at. A touch in Update or
 * onButtonClick ends the step through endTurtorial. onTurtorialExit then saves the step as passed,
 * hides the overlay, re-enables buttons, undoes that step's pause and may start the next step.
 */
using UnityEngine;
using System.Collections;

public class TurtorialManager : MonoInstance<TurtorialManager> {
	/// <summary>
	/// Indexed by (int)TurtorialType, so the entry order has to follow the enum order; an empty
	/// entry leaves the description box blank when its step is shown.
	/// </summary>
	public static string[] describes = {"Welcome to the simulated flying world. \nTap \"Next\" to choose the flying assignment.", 
		string.Empty, "Are you nervous for the first test flight? \nLet's try it.", "Push the Speed Pole upward to speed up!", "Then pull the controller downward!",
		"Radar show the target , try to get it.", "Let's start to learn how to \nlaunch the fighter", "Now Tap it and the flight will take off!", "The key is tap at the right time, you know? \nLet's fly through the circle!",
		string.Empty, "Fly to the location of survivor and \nclick the button to let down a rope.", "Transport passengers and \nland in the airport safely.",
		"Pass an elevation of 1km \nto collect stars.", "Fly to the destination and \nclick the button to delivery supplies.", "Captain, airplane is out of control, \nplease take emergency landing now!",
		"Aim and shoot the target on the sea!", "Tap the arrow to check the current fighter", "This is our current fighter,try it now!", 
		"Tap to change between airliner hangar \nand fighter hangar."};
	private static string handClikAnimName="tutorial_click";
	private static string handMoveUpAnimName="handMoveUp";
	private static string handMoveDownAnimName="handMoveDown";
	private static string radarAnimName="radar";
	private static string radarForthVisionAnimName="radarForthVision";
	
	/// <summary>
	/// Matches the 19 entries of describes.
	/// </summary>
	public const int TurtorialCount=19;
	public GameObject ojHand;
	public GameObject ojDescribeHolder;
	public GUIText txtDescribe;
	public GUIText txtTouchToContinue;
	
	public TurtorialType currentTurtorial=TurtorialType.Null;
	/// <summary>
	/// Set when a touch ends a step in Update; endTurtorial puts it back to false, ready for the
	/// next step.
	/// </summary>
	private bool hasTouch=false;
	/// <summary>
	/// True from onTurtorialEnter until onTurtorialExit; endTurtorial and the touch check in Update
	/// do nothing while it is false.
	/// </summary>
	public bool isInTurtorial=false;
	
	/// <summary>
	/// Every step moves the description holder here on entry.
	/// </summary>
	public Vector3 descriptionUpPos;
	public Vector3 descriptionDownPos;

	/// <summary>
	/// pixelInset for the hand: a 38 by 60 pixel image drawn from 12 pixels left of and 60 pixels
	/// below the hand's transform position.
	/// </summary>
	private Rect normalRect=new Rect(-12,-60,38,60);
	/// <summary>
	/// Same inset with a negative height, which draws the hand texture flipped vertically; only the
	/// radar hint uses it, when the camera's switchVision is 4.
	/// </summary>
	private Rect opositeRect=new Rect(-12,-60,38,-60);
	
	// Use this for initialization
	new void Awake () {
		// The MonoInstance Awake runs first, then the step is reset to Null so no step counts as
		// active at start.
		base.Awake();
		currentTurtorial=TurtorialType.Null;
	}
	
	// Update is called once per frame
	void Update () {
		// Only these steps end on a touch anywhere on screen; the others, such as PlaneShowNext,
		// PreviewStart, HintDailyReward and the three plane-show steps, are ended by onButtonClick
		// instead.
		if(currentTurtorial==TurtorialType.HintFlyUp||currentTurtorial==TurtorialType.EnterBattlePlane
			||currentTurtorial==TurtorialType.HintBattlePlaneFlyUp||currentTurtorial==TurtorialType.HintRadar
			||currentTurtorial==TurtorialType.HintBattleFlySuccess||currentTurtorial==TurtorialType.HintEnterPassenger||
			currentTurtorial==TurtorialType.HintSpeedBt||currentTurtorial==TurtorialType.HintCollectMedal
			||currentTurtorial==TurtorialType.HintFighting||
			currentTurtorial==TurtorialType.HintFlyingLand||
			currentTurtorial==TurtorialType.HintForceLanding||currentTurtorial==TurtorialType.HintRescue||
			currentTurtorial==TurtorialType.HintTransportGoods){
			// isInTurtorial stops a touch from ending anything once the step has closed, since
			// currentTurtorial keeps its old value after exit.
			if(!hasTouch&&isTouchDown()&&isInTurtorial){
				hasTouch=true;
				endTurtorial();
			}
		}
	}
	
	/// <summary>
	/// Reports a new press this frame: on Android the first touch in its Began phase, on other
	/// platforms the left mouse button going down; a held touch or button gives false.
	/// </summary>
	bool isTouchDown(){
		bool isTouchDown=false;
	
		if(Application.platform==RuntimePlatform.Android){
			if(Input.touchCount>0){
				if(Input.GetTouch(0).phase==TouchPhase.Began){
					isTouchDown=true;
				}
			}
		}else{
			if(Input.GetMouseButtonDown(0)){
				isTouchDown=true;
			}
		}
		return isTouchDown;
	}
	
	
	
	public void onHintFirstDailyReward(){
		startTurtorial(TurtorialType.HintDailyReward);
	}
	
	//first login,after click show next plane button
	public void onPlaneShowNext(){
		startTurtorial(TurtorialType.PlaneShowNext);
	}
	
	//first login,after select a plane
	public void onTaskPreviewStart(){
		startTurtorial(TurtorialType.PreviewStart);
	}
	
	//after click start in preview dialog,show first hint text at planemove scene
	public void onHintEnterPassenger(){
		startTurtorial(TurtorialType.HintEnterPassenger);
	}
	
	//after dismiss first text hint at showplane scene,show second text hint at planemove scene
	public void onHintSpeedBt(){
		startTurtorial(TurtorialType.HintSpeedBt);
	}
	
	//after dismiss second text hint at showplane scene,show third text hint at planemove scene
	public void onHintFlyUp(){
		startTurtorial(TurtorialType.HintFlyUp);
	}
	
	//after dismiss third text hint at showplane scene,show fourth text hint at planemove scene
	public void onHintRadar(){
		startTurtorial(TurtorialType.HintRadar);
	}
	
	//after enter battleplane scene,show battle tutorial hint1
	public void onHintToBattlePlane(){
		startTurtorial(TurtorialType.HintToBattlePlane);
	}
	
	//after enter battleplane scene,show battle tutorial hint2
	public void onHintCurrentBattlePlane(){
		startTurtorial(TurtorialType.HintCurrentBattlePlane);
	}
	
	//after enter battleplane scene,show battle tutorial hint3
	public void onHintChangePlane(){
		startTurtorial(TurtorialType.HintChangePlane);
	}
	
	//active text hint after enter battle scene
	public void onBattlePlaneEnter(){
		startTurtorial(TurtorialType.EnterBattlePlane);
	}
	
	//after dismiss hint2 and enter battle scene,show battle tutorial hint4,closable
	public void onHintBattlePlaneFlyUp(){
		startTurtorial(TurtorialType.HintBattlePlaneFlyUp);
	}
	
	//active text hint after battle scene
	public void onHintBattleFlySuccess(){
		startTurtorial(TurtorialType.HintBattleFlySuccess);
	}
	
	//show rescue tutorial hint,closable
	public void onHintRescue(){
		startTurtorial(TurtorialType.HintRescue);
	}
	
	//show collect medal tutorial hint,closable
	public void onHintCollectMedal(){
		startTurtorial(TurtorialType.HintCollectMedal);
	}
	
	//show kill bad guys tutorial hint,closable
	public void onHintFighting(){
		startTurtorial(TurtorialType.HintFighting);
	}
	
	//show flyingLand tutorial hint,closable
	public void onHintFlyingLand(){
		startTurtorial(TurtorialType.HintFlyingLand);
	}
	
	//show forceLanding tutorial hint,closable
	public void onHintForceLanding(){
		startTurtorial(TurtorialType.HintForceLanding);
	}
	
	//show transport tutorial hint,closable
	public void onHintTransportGoods(){
		startTurtorial(TurtorialType.HintTransportGoods);
	}
	
	
	/// <summary>
	/// Ends the current step from a UI button; does nothing if no step is active.
	/// </summary>
	public void onButtonClick(){
		endTurtorial();
	}
	
	
	void startTurtorial(TurtorialType type){
		// HintBattlePlaneFlyUp is shown on each of its first five requests whatever its passed
		// flag says, and the saved counter rises each time; from the sixth request it falls
		// through to the passed check, which any earlier exit of it has set.
		if(type==TurtorialType.HintBattlePlaneFlyUp&&GameData.hasTutorialBattleFlyCount<5){
			onTurtorialEnter(type);
			GameData.hasTutorialBattleFlyCount++;
			GameData.setHasTutorialBattleFlyCount(GameData.hasTutorialBattleFlyCount);
			GameData.saveData();
			return;
		}
		// Other steps are skipped once onTurtorialExit has saved them as passed; a step that was
		// entered but never exited is shown again on its next request.
		if(!GameData.hasPassTurtorial[(int)type]){
			onTurtorialEnter(type);
		}
	}
	
	IEnumerator delayEndTurtorial(float time){
		yield return new WaitForSeconds(time);
		endTurtorial();
		hasTouch=false;
	}

	/// <summary>
	/// The guard makes repeated calls harmless. The finished step is kept before onTurtorialExit,
	/// which may chain into a new step, so the analytics event logs the finished one.
	/// </summary>
	void endTurtorial(){
		if(!isInTurtorial) return;	
		TurtorialType type=currentTurtorial;
		onTurtorialExit(type);
		hasTouch=false;
		Platform.flurryEvent_onTutorial((int)type);
	}
	
	/// <summary>
	/// Makes the step current and shows the holder with its text. Each case may then hide the
	/// holder, place the hand, stop time and switch off controls, and may set targetBt to the one
	/// button that keeps taking input.
	/// </summary>
	void onTurtorialEnter(TurtorialType type){
		isInTurtorial=true;
		currentTurtorial=type;
		ojDescribeHolder.SetActiveRecursively(true);
		ojDescribeHolder.transform.position=descriptionUpPos;
		txtDescribe.text=describes[(int)type];
		// Stays null for steps with no pointed-at button, and then disableButtonsWithout blocks
		// every button.
		Button targetBt=null;
		switch(type){
		case TurtorialType.PlaneShowNext://准备开船，选择飞机-ex_task_plane_next 
			targetBt=PlaneShowGameManager.instance.uicontroller.task;
			setHand2Button(targetBt);
			// The hand is switched on per case because onTurtorialExit always switches it off.
			ojHand.gameObject.active=true;
			ojHand.guiTexture.pixelInset=normalRect;
			playAnimation(ojHand.animation,handClikAnimName);
			// Gestures stay off while the hand points at the task button; onTurtorialExit turns
			// them back on for this step.
			PlaneShowGameManager.instance.uicontroller.gesture.enabled=false;
			break;
		case TurtorialType.PreviewStart:
			// This step shows no text: the holder switched on above is switched off again, leaving
			// only the hand on the start button.
			ojDescribeHolder.SetActiveRecursively(false);
			UITask.instance.gesture.enabled=false;
			targetBt=UITask.instance.startgame;
			setHand2Button(targetBt);
			ojHand.gameObject.active=true;
			ojHand.guiTexture.pixelInset=normalRect;
			playAnimation(ojHand.animation,handClikAnimName);
			break;
		case TurtorialType.HintEnterPassenger://开始航程，乘客机，前两个图
			// A time scale of 0 freezes scaled-time gameplay until onTurtorialExit sets it back to
			// 1; the three flight controls are disabled so the only input left is the touch that
			// ends the step.
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=false;
			break;
		case TurtorialType.HintSpeedBt:
			Time.timeScale=0;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=false;
			ojHand.gameObject.active=true;
			ojHand.guiTexture.pixelInset=normalRect;
			// With time stopped, the hand clip goes through PlayAnimationWhenPause; speedBt is the
			// one flight control not disabled in this step.
			playAnimation(ojHand.animation,handMoveUpAnimName,true);
			break;
		case TurtorialType.HintFlyUp:
			Time.timeScale=0;
			// Here speedBt is the control disabled, and the other two stay enabled.
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=false;
			ojHand.gameObject.active=true;
			ojHand.guiTexture.pixelInset=normalRect;
			playAnimation(ojHand.animation,handMoveDownAnimName,true);
			break;
		case TurtorialType.HintRadar:
			Time.timeScale=0;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=false;
			ojHand.gameObject.active=true;
			txtTouchToContinue.gameObject.active=true;
			// switchVision 4 uses the flipped inset with its own clip; any other value uses the
			// normal inset and clip.
			if(GameManager.instance.mainCamera.switchVision==4){
				ojHand.guiTexture.pixelInset=opositeRect;
				playAnimation(ojHand.animation,radarForthVisionAnimName,true);
			}else{
				ojHand.guiTexture.pixelInset=normalRect;
				playAnimation(ojHand.animation,radarAnimName,true);
			}
			break;
		case TurtorialType.EnterBattlePlane://进入战役系统，两个提示，文字
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			break;
		case TurtorialType.HintBattlePlaneFlyUp://Trunk up控制器
			Time.timeScale=0;
			ojHand.gameObject.active=true;
			ojHand.guiTexture.pixelInset=normalRect;
			// The hand is placed on the battle speed_up button, but targetBt stays null, so
			// disableButtonsWithout blocks that button as well.
			setHand2Button(GameManager.instance.uiCtrl.uiplayBattle.speed_up);
			playAnimation(ojHand.animation,handClikAnimName,true);
			break;
		case TurtorialType.HintBattleFlySuccess:
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			ojHand.gameObject.active = false;
			GameManager.instance.uiCtrl.uiplayBattle.joyControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayBattle.gravityControlBt.enabled=false;
			break;
		case TurtorialType.HintDailyReward:
			ojHand.gameObject.active=true;
			
			// Without a UIDailyReward the hand keeps its last position and every button is
			// blocked; otherwise the hand sits on the first get button, placed directly rather
			// than through setHand2Button, and that button alone stays usable.
			if(UIDailyReward.instance!=null){
				targetBt=UIDailyReward.instance.getBt[0];
				ojHand.transform.position=UIDailyReward.instance.getBt[0].transform.position;
			}
			
			txtTouchToContinue.gameObject.active=false;
			ojDescribeHolder.gameObject.SetActiveRecursively(false);
			playAnimation(ojHand.animation,handClikAnimName);
			break;
		case TurtorialType.HintCollectMedal:
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			// TaskData.isPassengerTask chooses which control set is disabled; exit checks the same
			// flag to re-enable it, so the flag has to stay the same while the step is shown.
			if(TaskData.isPassengerTask){
				GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=false;
				GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=false;
				GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=false;
			}else{
				GameManager.instance.uiCtrl.uiplayBattle.joyControlBt.enabled=false;
				GameManager.instance.uiCtrl.uiplayBattle.gravityControlBt.enabled=false;
			}
			break;
		case TurtorialType.HintFighting:
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			GameManager.instance.uiCtrl.uiplayBattle.joyControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayBattle.gravityControlBt.enabled=false;
			break;
		case TurtorialType.HintFlyingLand:
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			if(TaskData.isPassengerTask){
				GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=false;
				GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=false;
				GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=false;
			}else{
				GameManager.instance.uiCtrl.uiplayBattle.joyControlBt.enabled=false;
				GameManager.instance.uiCtrl.uiplayBattle.gravityControlBt.enabled=false;
			}
			break;
		case TurtorialType.HintForceLanding:
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=false;
			break;
		case TurtorialType.HintRescue:
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=false;
			break;
		case TurtorialType.HintTransportGoods:
			Time.timeScale=0;
			txtTouchToContinue.gameObject.active=true;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=false;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=false;
			break;
		case TurtorialType.HintToBattlePlane://Battle 1
			targetBt=UIPlaneShow.instance.rightBt;
			setHand2Button(targetBt);
			ojHand.gameObject.active=true;
			ojHand.guiTexture.pixelInset=normalRect;
			playAnimation(ojHand.animation,handClikAnimName);
			PlaneShowGameManager.instance.uicontroller.gesture.enabled=false;
			break;
		case TurtorialType.HintCurrentBattlePlane://Battle 2
			targetBt=PlaneShowGameManager.instance.uicontroller.task;
			setHand2Button(targetBt);
			ojHand.gameObject.active=true;
			ojHand.guiTexture.pixelInset=normalRect;
			playAnimation(ojHand.animation,handClikAnimName);
			PlaneShowGameManager.instance.uicontroller.gesture.enabled=false;
			break;
		case TurtorialType.HintChangePlane://Battle 3
			// Points at the hangar switch that leads away from the hangar on show: the battle one
			// while passenger planes are shown, otherwise the passenger one.
			if(UIMyPlane.instance.isPassengerShow){
				targetBt=UIMyPlane.instance.toBattlePlane;
			}else{
				targetBt=UIMyPlane.instance.toPassengerPlane;
			}
			setHand2Button(targetBt);
			ojHand.gameObject.active=true;
			ojHand.guiTexture.pixelInset=normalRect;
			playAnimation(ojHand.animation,handClikAnimName);
			break;
		}
		
		// Runs for every step, after the case has chosen targetBt.
		disableButtonsWithout(targetBt);
	}
	
	/// <summary>
	/// Saves the step as passed and hides the shared overlay before the per-step switch, so a step
	/// chained from the switch starts on a clear overlay and finds this step already passed.
	/// </summary>
	void onTurtorialExit(TurtorialType type){
		isInTurtorial=false;
		GameData.hasPassTurtorial[(int)type]=true;
		GameData.setHasPassTurtorial((int)type,true);
		GameData.saveData();
		ojHand.animation.Stop();
		ojHand.gameObject.active=false;
		// The hand's tint goes back to grey 0.5 at alpha 0.5 on every exit.
		ojHand.guiTexture.color=new Color(0.5f,0.5f,0.5f,0.5f);
		ojDescribeHolder.SetActiveRecursively(false);
		txtTouchToContinue.gameObject.active=false;
		// Every collected button is re-enabled, not only those the entry blocked.
		enableButtons();
		switch(type){
		case TurtorialType.PlaneShowNext:
			PlaneShowGameManager.instance.uicontroller.gesture.enabled=true;
			break;
		case TurtorialType.HintEnterPassenger:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			// Time and controls are restored first and HintSpeedBt is started after, so its pause
			// and disabled controls take effect last and are not undone by this case.
			startTurtorial(TurtorialType.HintSpeedBt);
			break;
		case TurtorialType.HintSpeedBt:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			stopAnimation(ojHand.animation,handMoveUpAnimName,true);
			break;
		case TurtorialType.HintFlyUp:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			stopAnimation(ojHand.animation,handMoveDownAnimName,true);
			break;
		case TurtorialType.HintRadar:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			// Both radar clips are stopped on the pause route that started them.
			stopAnimation(ojHand.animation,radarAnimName,true);
			stopAnimation(ojHand.animation,radarForthVisionAnimName,true);
			break;
		case TurtorialType.EnterBattlePlane:
			Time.timeScale=1f;
			break;
		case TurtorialType.HintBattlePlaneFlyUp:
			Time.timeScale=1f;
			// Only time is restored, because this step's entry disabled no controls.
			stopAnimation(ojHand.animation,handClikAnimName,true);
			break;
		case TurtorialType.HintBattleFlySuccess:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayBattle.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayBattle.gravityControlBt.enabled=true;
			break;
		case TurtorialType.HintDailyReward:
			break;
		case TurtorialType.HintCollectMedal:
			Time.timeScale=1f;
			if(TaskData.isPassengerTask){
				GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
				GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
				GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			}else{
				GameManager.instance.uiCtrl.uiplayBattle.joyControlBt.enabled=true;
				GameManager.instance.uiCtrl.uiplayBattle.gravityControlBt.enabled=true;
			}
			break;
		case TurtorialType.HintFighting:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayBattle.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayBattle.gravityControlBt.enabled=true;
			break;
		case TurtorialType.HintFlyingLand:
			Time.timeScale=1f;
			if(TaskData.isPassengerTask){
				GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
				GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
				GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			}else{
				GameManager.instance.uiCtrl.uiplayBattle.joyControlBt.enabled=true;
				GameManager.instance.uiCtrl.uiplayBattle.gravityControlBt.enabled=true;
			}
			break;
		case TurtorialType.HintForceLanding:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			break;
		case TurtorialType.HintRescue:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			break;
		case TurtorialType.HintTransportGoods:
			Time.timeScale=1f;
			GameManager.instance.uiCtrl.uiplayPassenger.gravityControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.joyControlBt.enabled=true;
			GameManager.instance.uiCtrl.uiplayPassenger.speedBt.enabled=true;
			break;
		case TurtorialType.HintToBattlePlane:
			break;
		case TurtorialType.HintCurrentBattlePlane:
			PlaneShowGameManager.instance.uicontroller.gesture.enabled=true;
			break;
		case TurtorialType.HintChangePlane:
			break;
		}
	}
	
	/// <summary>
	/// Puts the hand over a button in viewport units from 0 to 1, the units GUITexture transform
	/// positions use.
	/// </summary>
	void setHand2Button(Button bt){
		float widthRatio=0;
		float heightRatio=0;
		Vector3 buttonScreenPosition=bt.transform.position;
		
		if(bt.BtCamera!=null){
			// A button drawn by its own camera has its position in that camera's viewport, so it
			// is mapped through the camera rect: xMin 0.5, width 0.5 and position x 0.4 give 0.5 +
			// 0.4 * 0.5 = 0.7.
			buttonScreenPosition=new Vector3(bt.BtCamera.rect.xMin,bt.BtCamera.rect.yMin,0)+new Vector3(bt.transform.position.x*bt.BtCamera.rect.width,bt.transform.position.y*bt.BtCamera.rect.height,0);
		}
		
		// Half the button's pixel size as a share of the screen moves the hand toward the button's
		// centre: a 96-pixel-wide inset on a 960-pixel screen gives 0.1, so x moves by 0.05. The
		// hand keeps its own z.
		widthRatio=bt.guiTexture.pixelInset.width/Screen.width;
		heightRatio=bt.guiTexture.pixelInset.height/Screen.height;
		ojHand.transform.position=new Vector3(buttonScreenPosition.x+widthRatio*0.5f,buttonScreenPosition.y+heightRatio*0.5f,ojHand.transform.position.z);
	}
	
	/// <summary>
	/// Collects buttons, inactive ones included, from the first manager that exists, checked in the
	/// order PlaneShowGameManager, GameManager, UITask, and marks all but withoutBt as not
	/// accepting input. enableButtons uses the same lookup, so both act on the same set.
	/// </summary>
	void disableButtonsWithout(Button withoutBt){
		System.Collections.Generic.List<Button> allBts=new System.Collections.Generic.List<Button>();
		if(PlaneShowGameManager.instance!=null){
			Button[] tempBts=PlaneShowGameManager.instance.uicontroller.transform.GetComponentsInChildren<Button>(true);
			for(int i=0;i<tempBts.Length;i++){
				if(tempBts[i]!=null){
					allBts.Add(tempBts[i]);
				}
			}
		}else if(GameManager.instance!=null){
			Button[] tempBts=GameManager.instance.uiCtrl.transform.GetComponentsInChildren<Button>(true);
			for(int i=0;i<tempBts.Length;i++){
					allBts.Add(tempBts[i]);
			}
		}else if(UITask.instance!=null){
			// UITask's own list is used as it is, not copied; the loop below only reads it.
			allBts=UITask.instance.allBts;
		}
			
		for(int i=0;i<allBts.Count;i++){
			Button tempBt=allBts[i];
			if(tempBt!=null&&tempBt!=withoutBt){
				tempBt.isAccepetInput=false;
			}
		}
	}
	
	void enableButtons(){
		System.Collections.Generic.List<Button> allBts=new System.Collections.Generic.List<Button>();
		if(PlaneShowGameManager.instance!=null){
			Button[] tempBts=PlaneShowGameManager.instance.uicontroller.transform.GetComponentsInChildren<Button>(true);
			for(int i=0;i<tempBts.Length;i++){
				if(tempBts[i]!=null){
					allBts.Add(tempBts[i]);
				}
			}
		}else if(GameManager.instance!=null){
			Button[] tempBts=GameManager.instance.uiCtrl.transform.GetComponentsInChildren<Button>(true);
			for(int i=0;i<tempBts.Length;i++){
					allBts.Add(tempBts[i]);
			}
		}else if(UITask.instance!=null){
			allBts=UITask.instance.allBts;
		}
		
		for(int i=0;i<allBts.Count;i++){
			Button tempBt=allBts[i];
			if(tempBt!=null){
				tempBt.isAccepetInput=true;
			}
		}
	}
	
	public void playAnimation(Animation anim,string name){
		playAnimation(anim,name,false);
	}
	
	/// <summary>
	/// With isPauseGame true the AnimationState goes to PlayAnimationWhenPause, for steps that run
	/// while Time.timeScale is 0; with false the clip plays by name on the Animation itself.
	/// </summary>
	void playAnimation(Animation anim,string name,bool isPauseGame){
		if(!isPauseGame){
			anim.Play(name);
		}else{
			PlayAnimationWhenPause.instance.playAnimation(anim[name]);
		}
	}
	
	public void stopAnimation(Animation anim,string name){
		stopAnimation(anim,name,false);
	}
	
	/// <summary>
	/// Has to use the same route as the playAnimation call that started the clip.
	/// </summary>
	void stopAnimation(Animation anim,string name,bool isPauseGame){
		if(!isPauseGame){
			anim.Stop(name);
		}else{
			PlayAnimationWhenPause.instance.stopAnimation(anim[name]);
		}
	}
}
