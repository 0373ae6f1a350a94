/*
 * Task briefing panel. Show fills its text from the selected passenger or battle task and disables
 * the shared buttons, and Hide reverses this. Update closes the panel, by setting the SelectTask
 * state, when the close button is pressed, when a tap falls outside the bounds, or when Escape is
 * pressed outside a tutorial. A play press sets stateDetect, and the same frame then checks energy
 * and the selected plane. When both checks pass, one energy is spent unless energy is unlimited, a
 * flight is counted, the plane loses one durability, the data is saved, and the preview level is
 * loaded.
 */
using UnityEngine;
public class UICurrentTask : MonoBehaviour {
	public Button close;
	public Button[] task= new Button[6];
	public Button play;
	public GUIText title;
	public GUIText distance;
	public GUIText ringCount;
	public GUIText timeLimit;
	public GUIText description;
	public GUIText minOilOrSpeed;
	public GUIText reward_cash;
	public GUIText reward_xp;
	public GameObject passengerTask;
	public GameObject battleTask;
	
	/// <summary>
	/// These are fractions of the screen size, because isHitToClose divides the hit position by
	/// Screen.width or Screen.height. For example, with leftBound 0.2, a tap at x=100 on a
	/// 1000-pixel-wide screen gives 0.1, which is outside, so the panel closes.
	/// </summary>
	public float leftBound;
	public float rightBound;
	public float topBound;
	public float bottomBound;
	
	public GestureRecognition gesture;
	
	/// <summary>
	/// planeOK is only recomputed when energyOk is true, so after an energy failure it may keep an
	/// old value; the launch still needs both to be true.
	/// </summary>
	bool energyOk;
	bool planeOK;
	
	void Update () {
		// Close is tested first, so if close and play are pressed in the same frame, play.isClick
		// is left set until a later frame.
		if (close.isClick||isHitToClose()||(Input.GetKeyDown(KeyCode.Escape)&&(MonoInstance<TurtorialManager>.instance==null
            ||(MonoInstance<TurtorialManager>.instance!=null)&&(!MonoInstance<TurtorialManager>.instance.isInTurtorial)))) {
			close.isClick = false;
			
			PlaneShowGameManager.instance.SetState(GameState.State.SelectTask);
		}else if (play.isClick){
			play.isClick = false;
			// The start checks run once on the next lines; a failed check waits for another press.
			stateDetect=true;
			
			if(MonoInstance<TurtorialManager>.instance!=null){
				MonoInstance<TurtorialManager>.instance.onButtonClick();
			}
		}
		if(stateDetect){
			stateDetect=false;
			// Zero or negative energy counts as empty, and the shop prompt opens.
			if(GameData.readEnergy()<=0){
				energyOk=false;
				PlaneShowGameManager.instance.BuyEnergy();
			}else{
				energyOk=true;
			}
			
			if(energyOk){
				// A plane that is under maintenance or has durability 0 or below blocks the launch
				// and shows the durability hint.
				if (TaskData.isPassengerTask){
					if(GameData.readIsPassengerPlaneMaintaining(GameData.readPassengerPlaneId())
						||GameData.readPassengerPlaneDurability(GameData.readPassengerPlaneId())<=0){
						planeOK=false;
						PlaneShowGameManager.instance.HintDurability();
					}else{
						planeOK=true;
					}
				}else{
					if(GameData.readIsBattlePlaneMaintaining(GameData.readBattlePlaneId())
					   ||GameData.readBattlePlaneDurability(GameData.readBattlePlaneId())<=0){
						planeOK=false;
						PlaneShowGameManager.instance.HintDurability();
					}else{
						planeOK=true;
					}
				}
			}
			
			if(energyOk&&planeOK){
				GameState.preState=GameState.State.CurrentTask;
				GameState.state = GameState.State.Play;
				if(!GameData.isUnlimitedEnergy){
					if(GameData.currentEnergy==10){//如果能量满了，开始倒计时
						EnergyTiming.instance.StartCountTime();
					}
					GameData.currentEnergy--;
					GameData.setEnergy(GameData.currentEnergy);
					// The wait grows by 1200 seconds for each energy spent, so two launches from
					// full energy add 2400 seconds.
					GameData.energyNeedTime+=20*60;//10-1,20分钟
					GameData.setEnergyNeedTime(GameData.energyNeedTime);
				}	
				GameData.fly_number++;
				GameData.setFlyNumber(GameData.fly_number);
				
				GameData.saveData();
				
				// Closes the feature view that Show opened, since Hide is not called on this path.
				Platform.hideFeatureView();
				
				if (TaskData.isPassengerTask) {
					// Plane ids start at 1 and the arrays at 0, so id 3 uses index 2; durability 5
					// becomes 4. The check above keeps the stored value at 0 or more.
					GameData.passengerPlaneDurability[GameData.readPassengerPlaneId()-1]=GameData.readPassengerPlaneDurability(GameData.readPassengerPlaneId())-1;
					GameData.setPassengerPlaneDurability(GameData.readPassengerPlaneId(),GameData.passengerPlaneDurability[GameData.readPassengerPlaneId()-1]);
					
					GameData.saveData();
					Loading.LoadLevel("2.TaskPreview");
				}
				else{
					GameData.battlePlaneDurability[GameData.readBattlePlaneId()-1]=GameData.readBattlePlaneDurability(GameData.readBattlePlaneId())-1;
					GameData.setBattlePlaneDurability(GameData.readBattlePlaneId(),GameData.battlePlaneDurability[GameData.readBattlePlaneId()-1]);
					
					GameData.saveData();
					Loading.LoadLevel("2.TaskPreview");
				}
			}
		}
	}

	public bool isHitToClose(){
		if(gesture.isHit){
			Vector2 pos=gesture.hitPos;
			if((pos.x/Screen.width<leftBound)
				||(pos.x/Screen.width>rightBound)
				||(pos.y/Screen.height<bottomBound)
				||(pos.y/Screen.height>topBound)){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Show sets this to true and Hide sets it to false.
	/// </summary>
	public bool willCloseCurrent = false;
	bool stateDetect;
	/// <summary>
	/// The task array needs at least six entries; their four scale fields are set to 0 here and set
	/// back to 1 in Hide.
	/// </summary>
	public void Show () {
		willCloseCurrent=true;
		for(int i=0;i<6;i++){
			task[i].leftScale=0;
			task[i].rightScale=0;
			task[i].topScale=0;
			task[i].bottomScale=0;
		}
		
		gameObject.SetActiveRecursively(true);
		PlaneShowGameManager.instance.uicontroller.uipublic.DisableButton();
		if (TaskData.isPassengerTask) {
			passengerTask.gameObject.SetActiveRecursively(true);
			battleTask.gameObject.SetActiveRecursively(false);
			// Airport ids start at 1, so ids [2,5] name airports at indices 1 and 4; a third id
			// adds another leg.
			int startairport=TaskData.passengerTask[TaskData.currentPassengerTask].airports[0] - 1;
			int endairport=TaskData.passengerTask[TaskData.currentPassengerTask].airports[1] - 1;
			string taskAirports=AirportAndPlaneData.airportName[startairport] + " -> " + AirportAndPlaneData.airportName[endairport];
			if(TaskData.passengerTask[TaskData.currentPassengerTask].airports.Length==3){
				taskAirports+=" -> "+AirportAndPlaneData.airportName[TaskData.passengerTask[TaskData.currentPassengerTask].airports[2] - 1];
			}
			title.text = taskAirports;
			// The distance is in metres and integer division truncates it, so 12500 is shown as
			// 12Km.
			int distanceKm = TaskData.passengerTask[TaskData.currentPassengerTask].distance/1000;
			distance.text = distanceKm .ToString()+"Km";
			description.text=TaskData.passengerTask[TaskData.currentPassengerTask].description;
			minOilOrSpeed.text=TaskData.passengerTask[TaskData.currentPassengerTask].require_oil.ToString()+"L";
			reward_cash.text = TaskData.passengerTask[TaskData.currentPassengerTask].reward_cash.ToString();
			reward_xp.text = TaskData.passengerTask[TaskData.currentPassengerTask].reward_xp.ToString();
		} else {
			passengerTask.gameObject.SetActiveRecursively(false);
			battleTask.gameObject.SetActiveRecursively(true);
			title.text="Fly Training";
			ringCount.text=TaskData.battleTask[TaskData.currentBattleTask].ringCount.ToString();
			timeLimit.text=TaskData.battleTask[TaskData.currentBattleTask].maxTime.ToString()+"S";
			description.text=TaskData.battleTask[TaskData.currentBattleTask].description;
			minOilOrSpeed.text=TaskData.battleTask[TaskData.currentBattleTask].require_speed.ToString();
			reward_cash.text = TaskData.battleTask[TaskData.currentBattleTask].reward_cash.ToString();
			reward_xp.text = TaskData.battleTask[TaskData.currentBattleTask].reward_xp.ToString();
		}
		Platform.showFeatureView(FeatureViewPosType.MIDDLE);
	}

	public void Hide () {
		willCloseCurrent=false;
		gameObject.SetActiveRecursively(false);
		PlaneShowGameManager.instance.uicontroller.uipublic.EnableButton();
		for(int i=0;i<6;i++){
			task[i].leftScale=1;
			task[i].rightScale=1;
			task[i].topScale=1;
			task[i].bottomScale=1;
		}
		Platform.hideFeatureView();
	}
}
