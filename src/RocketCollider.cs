/*
 * Trigger handler: anything other than the plane's wheel, body or wing colliders explodes the
 * manager's current rocket. A hit on a bazi target also hides the target and counts a goal, and
 * once goalNum is reached the game ends in success.
 */
using UnityEngine;

public class RocketCollider : MonoBehaviour {

	public RocketCollider()
	{
	}
	
	void OnTriggerEnter(Collider other)//碰撞检测
	{
		if(GameManager.gameOver)
		{
			return;
		}
		if(other.name.CompareTo("WheelCollider")!=0 && other.name.CompareTo("BodyCollider")!=0 && other.name.CompareTo("WingCollider")!=0)
		{
			RocketManager.instance.rocketDestroy();//导弹爆炸
			if((other.transform).name=="bazi" || (other.transform).name=="bazi(Clone)")
			{
				(other.transform).gameObject.SetActiveRecursively(false);
				GoalController.hasGotGoalNum ++;//目标值自增
				GameManager.instance.uiCtrl.uitimecount.setTXT();
				if (GoalController.hasGotGoalNum >= GoalController.goalNum)
				{
					GameManager.gameOver = true;
					BattlePlane.instance.isSuccess = true;
					GameManager.instance.Complete(3.0f);
				}
			}
		}
	}
}
