/*
 * Builds a battle level from task data. It always spawns the chosen battle plane at a fixed start
 * pose, then, by play mode, spawns the task's airports with their target markers, loads the task's
 * ring path, or loads goals. In modes without rings it hides the ring controller. The plane, the
 * airport ids and the targets are static, so other components such as the radar read them.
 */
using UnityEngine;

public class BattleSceneLoader : MonoBehaviour {
    private AirPort[] airportInfo = new AirPort[13];
    public GameObject[] airPorts = new GameObject[13];

    /// <summary>
    /// 1-based airport ids for the current task; slot id − 1 of airPorts and target holds that
    /// airport.
    /// </summary>
    static public int[] airportsId;
    static public GameObject[] target = new GameObject[13];
    private int planeId;
    static public int ringId;
    static public GameObject plane;
    private Vector3 planeInitPos = new Vector3(5.387f, 38.0755f, -151.5336f);
    private Vector3 planeInitAngle = new Vector3(0f, 352f, 0f);

    private void GetAirportInfo()
    {
      for(int i=0; i<13; i++)
      {
        airportInfo[i].name = AirportAndPlaneData.airportName[i];
        airportInfo[i].pos = AirportAndPlaneData.airportPos[i];
        airportInfo[i].planeInitPos = AirportAndPlaneData.planeInitPosOnAirport[i];
        airportInfo[i].planeInitAngle = AirportAndPlaneData.planeInitAngleOnAirport[i];
      }
    }
    void LoadAirport(int id)
    {
      // Prefab name, position and target position all come from the same 0-based slot of the
      // shared airport tables.
      airPorts[id-1]= Instantiate(Resources.Load("Airport/"+airportInfo[id-1].name)) as GameObject;
      airPorts[id-1].transform.position=airportInfo[id-1].pos;
      airPorts[id-1].transform.eulerAngles=Vector3.zero;
      target[id-1]=Instantiate(Resources.Load("gameResource/Target")) as GameObject;
      target[id-1].transform.position=AirportAndPlaneData.targetPos[id - 1];
    }
    void LoadPlane()
    {
      // Plane ids are 1-based into BattlePlaneName; debug mode always uses plane 1.
      if(!PlaneShowGameManager.isDebuging){
        planeId=GameData.readBattlePlaneId();//返回当前飞机的模型
      }
      else{
        planeId=1;
      }
      plane=Instantiate(Resources.Load("PlaneBattle/"+AirportAndPlaneData.BattlePlaneName[planeId-1])) as GameObject;
      plane.transform.position=planeInitPos;
      plane.transform.eulerAngles=planeInitAngle;
    }
    void LoadRing()
    {
      ringId=TaskData.battleTask[TaskData.currentBattleTask].pathID;
    }
    public void Loader()
    {
      LoadPlane();
      // Parenting uses BattlePlane.instance, so this step comes after LoadPlane spawns the plane.
      if (FXManager.instance != null)
      {
        FXManager.instance.particleBattleSmokeWhenFighting.transform.parent = BattlePlane.instance.transform;
      }
      if(PlayingMethod.method==PlayingMethod.Method.BattleFlyingLand)
      {
        GetAirportInfo();
        if(!PlaneShowGameManager.isDebuging){
          airportsId=TaskData.battleTask[TaskData.currentBattleTask].airports;
          planeId = GameData.currentBattlePlane;
        }
        else{
          // Debug mode uses a fixed pair of airports instead of the task's list.
          airportsId=new int[]{6,8};
          planeId=1;
        }
        for(int i=0,length = airportsId.Length; i<length; i++)
        {
          LoadAirport(airportsId[i]);
        }
        GameManager.instance.ringCtrl.gameObject.SetActiveRecursively(false);
      }
      else if(PlayingMethod.method==PlayingMethod.Method.BattlePassRing)
      {
        LoadRing();
        GameManager.instance.ringCtrl.Loader();
      }
      else if(PlayingMethod.method==PlayingMethod.Method.BattleCollectMedal||PlayingMethod.method==PlayingMethod.Method.BattleFighting){
        GoalController.loader();
        GameManager.instance.ringCtrl.gameObject.SetActiveRecursively(false);
      }
    }

}
