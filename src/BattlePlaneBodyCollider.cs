/*
 * Routes the plane body's trigger hits into game state: marker triggers flag auto-turn and
 * takeoff, ring triggers score a pass, goal triggers count collected goals, and any other collider
 * not excluded destroys the plane. Enter and exit work in pairs: FlyMark sets isWillFly on enter
 * and clears it on exit, and a scored ring entry sets isPassing so that the matching "Ring" exit
 * can hide that ring.
 */
using UnityEngine;

public class BattlePlaneBodyCollider : MonoBehaviour {
	public GameObject turnTrigger;
	public GameObject flyTrigger;
	public RingController ringControl;
	public bool isPassing;
	Vector2 passAngle;
	public float notPassAngle;

	/// <summary>
	/// Single live instance, set in Awake and cleared in OnDestroy.
	/// </summary>
	public static BattlePlaneBodyCollider instance;
	void Awake()
	{
		instance = this;
	}
	void OnDestroy()
	{
		instance = null;
	}

	void Start()
	{
		turnTrigger = GameManager.instance.turnTrigger;
		flyTrigger = GameManager.instance.flyTrigger;
		ringControl = GameManager.instance.ringCtrl;
	}
	void OnTriggerEnter(Collider other) 
	{
		if(BattlePlane.instance != null)
		{
			if(other.tag.CompareTo("TurnMark") == 0)
			{
				BattlePlane.instance.isAutoTurn = true;
				//播放伴奏
				if(AudioController.instance != null)
				{
					AudioController.instance.stop(AudioType.BattleScene);
					AudioController.instance.isPlayBattleScene = false;
					AudioController.instance.play(AudioType.BattleFlyUp);
					AudioController.instance.isPlayFlyUp = true;
				}
			}
			else if(other.tag.CompareTo("FlyMark") == 0)
			{
				BattlePlane.instance.isWillFly = true;
				//起飞后对军用机的指导
				if(TurtorialManager.instance != null)
				{
					TurtorialManager.instance.onHintBattlePlaneFlyUp();
				}
			}
			else if(other.transform.tag.CompareTo("TargetRing") == 0 || other.transform.parent != null && other.transform.parent.tag.CompareTo("TargetRing") == 0)
			{
				//穿越圈的时候。
				//播放穿越环效果声音
				if(AudioController.instance != null)
				{
					AudioController.instance.play(AudioType.PassRing);
				}
				// Angle between the plane's heading and the ring's forward axis, from 0 to 180
				// degrees.
				float angle = Vector3.Angle(BattlePlane.instance.transform.forward, other.transform.forward);
				passAngle = new Vector2(90 - notPassAngle, 90 + notPassAngle);
				// The pass scores only when the angle lies outside the open window (90 -
				// notPassAngle, 90 + notPassAngle). For example, notPassAngle 30 gives (60, 120),
				// so a 20° or 160° crossing scores and a 90° side-on crossing does not.
				if(!(angle > passAngle.x) || !(angle < passAngle.y))
				{
					isPassing = true;
					ringControl.CountHitRate();
				}
			}
			else if(other.tag.CompareTo("Goal") == 0)
			{
				arriveGoal();
				other.gameObject.SetActiveRecursively(false);
			}
			else if(other.tag.CompareTo("Start") != 0 && other.transform.tag.CompareTo("Ring") != 0 && other.name.CompareTo("self") != 0)
			{
				BattlePlane.instance.OnPlaneDestroy();
			}
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if(BattlePlane.instance != null)
		{
			if(other.tag.CompareTo("TurnMark") == 0)
			{
				turnTrigger.active = false;
			}
			else if(other.tag.CompareTo("FlyMark") == 0)
			{
				flyTrigger.active = false;
				BattlePlane.instance.isWillFly = false;
				BattlePlane.instance.isExitRunway = true;
			}
			else if(other.transform.tag.CompareTo("Ring") == 0 && isPassing)
			{
				// Reached only after a scored pass; the ring's parent is hidden along with it, so
				// a "Ring" collider is expected to have a parent.
				other.transform.parent.gameObject.active = false;
				other.gameObject.active = false;
				isPassing = false;
			}
		}
	}
	public void arriveGoal()
	{
		// Once the count reaches goalNum it is clamped to goalNum, so extra goals never push it
		// past the total. The UI timer text is refreshed on every call, not only at completion.
		GoalController.hasGotGoalNum++;
		//播放任务成功音乐
		if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal && AudioController.instance != null)
		{
			AudioController.instance.play(AudioType.SuccessLand);
		}
		//结束任务
		if(GoalController.hasGotGoalNum >= GoalController.goalNum)
		{
			GoalController.hasGotGoalNum = GoalController.goalNum;
			BattlePlane.instance.isSuccess = true;
			GameManager.instance.Complete(2f);
		}
		GameManager.instance.uiCtrl.uitimecount.setTXT();
	}
}
