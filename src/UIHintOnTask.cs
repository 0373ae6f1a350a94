/*
 * Asks on the plane-show screen whether to pay coins to finish repairing the selected passenger
 * and battle planes at once. Show prices the repair for each plane that is maintaining or has
 * durability at or below zero. On yes with enough gold, Update clears the maintaining flags,
 * restores durability to the level maximum and saves. With too little gold it switches to the shop
 * state and opens the coin purchase. No or Escape returns to the my-plane state showing the broken
 * plane. Both paths end in Hide, which re-enables gestures and destroys the prompt.
 */
using UnityEngine;

public class UIHintOnTask : MonoBehaviour {
	public UIPlanShowController uictrl;
	public Button yes;
	public Button no;
	public GUIText hintText;
	
	public static UIHintOnTask instance;
	
	/// <summary>
	/// Total coin price set by Show and charged by Update. It is zero until Show runs.
	/// </summary>
	private int finishCost;
	
	// Use this for initialization
	void Awake () {
		instance = this;
		yes.BtCamera = PlaneShowGameManager.instance.hintCamera;
		no.BtCamera = PlaneShowGameManager.instance.hintCamera;
		uictrl = PlaneShowGameManager.instance.uicontroller;
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	// Update is called once per frame
	void Update () {
		if(yes.isClick)
		{
			yes.isClick = false;
			// A zero cost passes with any amount of gold.
			if(GameData.readGold() >= finishCost)
			{
				uictrl.planeOK = true;
				GameData.gold -= finishCost;
				GameData.setGold(GameData.gold);
				if(MonoInstance<AudioController>.instance != null)
					MonoInstance<AudioController>.instance.play(AudioType.Get);
				if(GameData.readIsPassengerPlaneMaintaining(GameData.readPassengerPlaneId()))
					GameData.setIsPassengerPlaneMaintaining(GameData.readPassengerPlaneId(),false);
				if(GameData.readIsBattlePlaneMaintaining(GameData.readBattlePlaneId()))
					GameData.setIsBattlePlaneMaintaining(GameData.readBattlePlaneId(),false);
				// Durability arrays are indexed by plane id minus one, so ids start at 1. Both
				// selected planes are restored, whether or not each needed repair.
				GameData.passengerPlaneDurability[GameData.readPassengerPlaneId()-1] = PlaneData.GetPassengerMaxDurability(GameData.readPassengerPlaneId(), GameData.readPassengerPlaneLevelId(GameData.readPassengerPlaneId()));
				GameData.setPassengerPlaneDurability(GameData.readPassengerPlaneId(),GameData.passengerPlaneDurability[GameData.readPassengerPlaneId()-1]);
				GameData.battlePlaneDurability[GameData.readBattlePlaneId()-1] = PlaneData.GetBattleMaxDurability(GameData.readBattlePlaneId(), GameData.readBattlePlaneLevelId(GameData.readBattlePlaneId()));
				GameData.setBattlePlaneDurability(GameData.readBattlePlaneId(),GameData.battlePlaneDurability[GameData.readBattlePlaneId()-1]);
				GameData.saveData();
			}
			else
			{
				// preState is only overwritten when the game is not already in the shop, so it
				// keeps the state to return to.
				if(GameState.state != GameState.State.Shop)
				{
					GameState.preState = GameState.state;
					GameState.state = GameState.State.Shop;
				}
				uictrl.BuyCoin();
			}
			// Hide runs after both the purchase and the shop outcome.
			Hide();
		}
		else if(no.isClick || Input.GetKeyDown(KeyCode.Escape))
		{
			if(!MonoInstance<TurtorialManager>.instance.isInTurtorial)
			{
				no.isClick = false;
				uictrl.stateDetect = false;
				// The passenger plane is checked first, so only one plane is shown even when both
				// need repair.
				if(GameData.readIsPassengerPlaneMaintaining(GameData.readPassengerPlaneId()) || GameData.readPassengerPlaneDurability(GameData.readPassengerPlaneId())<=0)
					PlaneShowGameManager.instance.planeShowCamera.ShowPassengerPlane();
				else if(GameData.readIsBattlePlaneMaintaining(GameData.readBattlePlaneId()) || GameData.readBattlePlaneDurability(GameData.readBattlePlaneId())<=0)
					PlaneShowGameManager.instance.planeShowCamera.ShowBattlePlane();
				PlaneShowGameManager.instance.SetState(GameState.State.MyPlane);
				Hide();
			}
		}
	}
	
	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		transform.position = new Vector3(0.12f, 0.2f, 0);
		
		// Reset so costs from an earlier Show are not added again.
		finishCost = 0;
		if(GameData.readIsPassengerPlaneMaintaining(GameData.readPassengerPlaneId()) || GameData.readPassengerPlaneDurability(GameData.readPassengerPlaneId())<=0)
		{
			int maxDurability = PlaneData.GetPassengerMaxDurability(GameData.readPassengerPlaneId(), GameData.readPassengerPlaneLevelId(GameData.readPassengerPlaneId()));
			int currentDurability = GameData.readPassengerPlaneDurability(GameData.readPassengerPlaneId());
			int durabilityLess = maxDurability-currentDurability;
			// Durability above the maximum counts as nothing missing.
			if(durabilityLess < 0)
				durabilityLess = 0;
			
			// Repair time is missing durability times the maintain speed, treated as seconds per
			// point.
			float seconds1 = durabilityLess * PlaneData.GetPassengerMaintainSpeed(GameData.readPassengerPlaneId(), GameData.readPassengerPlaneLevelId(GameData.readPassengerPlaneId()));
			int minites1 = (int)seconds1/60;

			// One coin per three whole minutes, plus one whenever any time remains. For example,
			// 20 points at 30 gives 600 s, which is 10 min, so 3 + 1 = 4 coins.
			int conis = minites1/3;
			if(seconds1 > 0)
				conis ++;
			finishCost += conis;
		}
		if(GameData.readIsBattlePlaneMaintaining(GameData.readBattlePlaneId()) || GameData.readBattlePlaneDurability(GameData.readBattlePlaneId())<=0)
		{
			int maxDurability = PlaneData.GetBattleMaxDurability(GameData.readBattlePlaneId(), GameData.readBattlePlaneLevelId(GameData.readBattlePlaneId()));
			int currentDurability = GameData.readBattlePlaneDurability(GameData.readBattlePlaneId());
			int durabilityLess = maxDurability-currentDurability;
			if(durabilityLess < 0)
				durabilityLess = 0;
			
			float seconds = durabilityLess * PlaneData.GetBattleMaintainSpeed(GameData.readBattlePlaneId(), GameData.readBattlePlaneLevelId(GameData.readBattlePlaneId()));
			int minites = (int)seconds/60;
			
			int conis = minites/3;
			if(seconds > 0)
				conis ++;
			finishCost += conis;
		}
		
		hintText.text =
			"The airplane needs repair, \n"+
				"please fix or change airplane \n"+
					"in hanger or use "+finishCost+" coins \n"+
					"to finish now?";
		
	}
	
	public void Hide(){
		gameObject.SetActiveRecursively(false);
		PlaneShowGameManager.instance.uicontroller.gesture.enabled = true;
		PlaneShowGameManager.instance.uicontroller.isHint = false;
		Destroy(gameObject);
	}
}
