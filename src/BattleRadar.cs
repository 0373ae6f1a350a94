/*
 * Turns a radar pointer about its z axis to show where the current target lies relative to the
 * plane's heading, measured flat on the ground plane. In medal and fighting modes the target is
 * the nearest goal, chosen again every frame. In flying-land mode it is the task's first airport,
 * and an arrow marker is also spawned there.
 */
using UnityEngine;

public class BattleRadar : MonoBehaviour {
	public Transform target;
	
	public GameObject targetArrow;

	public static BattleRadar instance;
	public Transform pointer;
	public Vector3 radarPosInForthVision;
	public Vector3 radarPosInSecondVision;
	public Vector3 pointerLocalPosInForthVision;
	public Vector3 pointerLocalPosInSecondVision;
	public Vector3 arrowOriginPos;
	Vector2 planeDirect;
	Vector3 planeToTargetDirect3d;
	Vector2 planeToTargetDirect;
	Vector2 planeRight;
	float angle;
	void Awake()
	{
		instance = this;
	}
	void OnDestroy()
	{
		instance = null;
	}
	
	public void loader(){
		if(PlayingMethod.method==PlayingMethod.Method.BattleCollectMedal||PlayingMethod.method==PlayingMethod.Method.BattleFighting){
			target=GoalController.goals[GoalController.minDistanceGoalIDToPlane()].transform;
		}
		else if(PlayingMethod.method==PlayingMethod.Method.BattleFlyingLand){
			// airportsId holds 1-based ids, hence the −1 to index the 0-based target array filled
			// by BattleSceneLoader.
			target=BattleSceneLoader.target[BattleSceneLoader.airportsId[0]-1].transform;
			targetArrow=Instantiate(Resources.Load("gameResource/arrow")) as GameObject;
			targetArrow.transform.position=target.position;
			targetArrow.transform.eulerAngles=Vector3.zero;
			arrowOriginPos=target.transform.position;
		}
	}
	
	void Update () {
		if(PlayingMethod.method==PlayingMethod.Method.BattleCollectMedal||PlayingMethod.method==PlayingMethod.Method.BattleFighting)
			target=GoalController.goals[GoalController.minDistanceGoalIDToPlane()].transform;
		updatePointerAngle();
	}

	public void updatePointerAngle()
	{
		if(BattlePlane.instance==null)return;
		planeDirect=new Vector2(BattlePlane.instance.transform.forward.x,BattlePlane.instance.transform.forward.z);
		planeToTargetDirect3d=target.position-BattlePlane.instance.transform.position;
		planeToTargetDirect=new Vector2(planeToTargetDirect3d.x,planeToTargetDirect3d.z);
		planeRight=new Vector2(BattlePlane.instance.transform.right.x,BattlePlane.instance.transform.right.z);
		// Vector2.Angle returns an unsigned 0 to 180, so the side comes from the plane's right
		// vector. A target within 90° of right gets a negative z rotation, and one on the left a
		// positive one; a target 40° to the right sets z to −40.
		angle=Vector2.Angle(planeDirect,planeToTargetDirect);
		if(Vector2.Angle(planeRight,planeToTargetDirect)<=90)
			transform.eulerAngles=new Vector3(0,0,-angle);
		else
			transform.eulerAngles=new Vector3(0,0,angle);
		
	}
	/// <summary>
	/// View 4 uses its own radar and pointer placement; every other view uses the second-view
	/// layout.
	/// </summary>
	public void setPos(int visionID)
	{
		if(visionID==4)
		{
			transform.position=radarPosInForthVision;
			pointer.transform.localPosition=pointerLocalPosInForthVision;
		}
		else
		{
			transform.position=radarPosInSecondVision;
			pointer.transform.localPosition=pointerLocalPosInSecondVision;
		}
	}
	
	public void reset()
	{
		if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand && targetArrow!=null)
		{
			targetArrow.gameObject.SetActiveRecursively(true);
		}
	}
}
