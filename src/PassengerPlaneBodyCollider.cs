/*
 * Turns trigger contacts on the plane body into crashes or goal events for
 * PassengerPlane.instance. Any tag other than Wing, Goal or CurrentGoal destroys the plane. Goal
 * and CurrentGoal are handled per playing mode: either counted at once through arriveGoal, or, for
 * save-person and transport-goods, kept in currentCollider while the UI offers an arrive button.
 * OnTriggerExit withdraws that button again. arriveGoal updates GoalController's counters,
 * finishes the run once all goals are reached, and moves to the next current goal in the
 * fly-to-goal and transport modes.
 */
using UnityEngine;

public class PassengerPlaneBodyCollider : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; a second body collider's Awake would replace it.
	/// </summary>
	public static PassengerPlaneBodyCollider instance;
	public Collider currentCollider;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(PassengerPlane.instance != null)
		{
			// CompareTo gives 0 only for equal strings, so every tag except these three, runway
			// included, counts as a crash for the body.
			if(other.tag.CompareTo("Wing") != 0 
			&& other.tag.CompareTo("Goal") != 0 && other.tag.CompareTo("CurrentGoal") != 0)
			{
				PassengerPlane.instance.OnPlaneDestroy();
			}
			else if(other.tag.CompareTo("Goal") == 0)
			{
				if(PlayingMethod.method == PlayingMethod.Method.PassengerCollectMedal)
				{
					currentCollider = other;
					arriveGoal(currentCollider);
				}
				else if(PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson)
				{
					currentCollider = other;
					GameManager.instance.uiCtrl.uiplayPassenger.canArriveGoalBtShow = true;
					// View 4 slides in a bottom panel with the button; other views place the
					// button for that view and hide the panel.
					if(GameManager.instance.mainCamera.switchVision == 4) 
					{
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.showArriveGoalBt();
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.showBottom();
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.startDropDown();
					}
					else
					{
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.showArriveGoalBt();
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.setBtPos(GameManager.instance.mainCamera.switchVision);
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.hideBottom();
					}
					GameManager.instance.uiCtrl.hideHintScreenshot();
				}
			}
			else if(other.tag.CompareTo("CurrentGoal") == 0)
			{
				if(PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal)
				{
					currentCollider = other;
					arriveGoal(currentCollider);
				}
				else if(PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
				{
					currentCollider = other;
					GameManager.instance.uiCtrl.uiplayPassenger.canArriveGoalBtShow = true;
					if(GameManager.instance.mainCamera.switchVision == 4) 
					{
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.showArriveGoalBt();
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.showBottom();
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.startDropDown();
					}
					else
					{
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.showArriveGoalBt();
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.setBtPos(GameManager.instance.mainCamera.switchVision);
						GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.hideBottom();
					}
					GameManager.instance.uiCtrl.hideHintScreenshot();
				}
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		// Runs on any exit in these two modes, whatever the tag of the collider being left.
		if(PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods 
				|| PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson)
		{
			GameManager.instance.uiCtrl.uiplayPassenger.canArriveGoalBtShow = false;
			if(GameManager.instance.mainCamera.switchVision == 4) 
			{
				GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.startBackUp();
			}
			else
			{
				GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.hideArriveGoalBt();
				GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal.hideBottom();
			}
			GameManager.instance.uiCtrl.hideHintScreenshot();
		}
	}
	
	public void arriveGoal(Collider other)
	{
		// The count rises before the check, so the goal that completes the set triggers Complete;
		// clamping keeps it at goalNum if extra goals are hit.
		GoalController.hasGotGoalNum++;
		if(MonoInstance<AudioController>.instance != null)
		{
			if(PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson 
				|| PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
			{
				MonoInstance<AudioController>.instance.play(AudioType.PassRing);
			}
			else if(PlayingMethod.method == PlayingMethod.Method.PassengerCollectMedal 
				|| PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal)
			{
				MonoInstance<AudioController>.instance.play(AudioType.SuccessLand);
			}
		}
		if(GoalController.hasGotGoalNum >= GoalController.goalNum)
		{
			GoalController.hasGotGoalNum = GoalController.goalNum;
			PassengerPlane.instance.isSuccess = true;
			GameManager.instance.Complete(1f);
		}
		// The reached goal is deactivated so it cannot fire again; fly-to-goal and transport then
		// advance to the next current goal.
		other.gameObject.SetActiveRecursively(false);
		if(PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal 
			|| PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
		{
			GoalController.changeCurrentGoal();
		}
		if(TaskData.isPassengerTask)
		{
			GameManager.instance.uiCtrl.uiplayPassenger.distanceLeft.text = "TASK:" + GoalController.hasGotGoalNum + "/" + GoalController.goalNum;
		}
		if(PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
		{
			//在PassengerTransportGoods模式下，抵达目标点后出现转运货物动画
			GameManager.instance.goods.gameObject.SetActiveRecursively(true);
			GameManager.instance.goods.setPos(PassengerPlane.instance.transform.position);
			// The goods start with the plane's horizontal heading (forward x and z) and its
			// current fly_speed.
			GameManager.instance.goods.speedDirection = new Vector2(PassengerPlane.instance.transform.forward.x, PassengerPlane.instance.transform.forward.z);
			GameManager.instance.goods.originSpeed = PassengerPlane.instance.fly_speed;
		}
	}

}
