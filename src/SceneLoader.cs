/*
 * Builds a passenger level. Loader fills airportInfo from AirportAndPlaneData and takes the task's
 * airport ids, or 5 and 8 with plane 1 when debugging. It instantiates each airport with its
 * target marker, picks the plane's spawn, instantiates the plane, and lets GoalController.loader
 * create the goals. Airport ids are 1-based, so arrays are indexed with id - 1. The chosen ids,
 * the targets and the spawned plane are exposed through static fields.
 */
using UnityEngine;
using System.Globalization;

public class SceneLoader : MonoBehaviour {
	
	//根据TaskData该关卡中有各机场及不同机场的飞机降落点，据此加载场景
	public static int[] airportsId;
	private int planeId;
	private AirPort[] airportInfo = new AirPort[13];
	public GameObject[] airPorts = new GameObject[13];
	public Transform arrow;
	//plane new position
	private Vector3 planeLoadPos;
	private Vector3 planeLoadAngle;
	public static GameObject plane;
	//强制迫降时飞机产生的高度
	public float planeOriginHeightOnForceLanding = 1500;
	private float range = 1500f;
	
	void GetAirportInfo()
	{
		//进行机场的初始化、加载
		for(int i = 0; i < 13; i++)
		{
			airportInfo[i].name = AirportAndPlaneData.airportName[i];
			airportInfo[i].pos = AirportAndPlaneData.airportPos[i];
			airportInfo[i].planeInitPos = AirportAndPlaneData.planeInitPosOnAirport[i];
			airportInfo[i].planeInitAngle = AirportAndPlaneData.planeInitAngleOnAirport[i];
		}
	}
	
	void LoadAirport(int id)
	{
		airPorts[id - 1] = Instantiate(Resources.Load("Airport/" + airportInfo[id-1].name)) as GameObject;
		airPorts[id - 1].transform.position = airportInfo[id - 1].pos;
		airPorts[id - 1].transform.eulerAngles = Vector3.zero;
		target[id - 1] = Instantiate(Resources.Load("gameResource/Target")) as GameObject;
		target[id - 1].transform.position = AirportAndPlaneData.targetPos[id - 1];
	}
	
	/// <summary>
	/// Indexed by airport id - 1; slots of airports not in the task stay null, which LoadPlane
	/// checks.
	/// </summary>
	public static GameObject[] target = new GameObject[13];
	void PlaneInit()
	{
		if(airportsId.Length > 0)
		{
			if(PlayingMethod.method != PlayingMethod.Method.PassengerForceLanding)
			{
				//在正常模式下飞机出现点在机场上
				planeLoadPos = airportInfo[airportsId[0]-1].planeInitPos;
				planeLoadAngle = airportInfo[airportsId[0]-1].planeInitAngle;
			}
			else
			{
				//在force landing 模式下飞机出现点为机场附近预设点中的任意一个
				int id = 1;
				if(airPorts.Length > 0)
				{
					id = airportsId[0];
				}
				// The point file holds the count on its first line and one point per later line
				// written as "(x,y,z)". Only x and z are used and the height comes from
				// planeOriginHeightOnForceLanding, so a line "(120.5,0,-30)" spawns at (120.5,
				// 1500, -30).
				TextAsset pointFile = Resources.Load("ForceLandingPoint/" + AirportAndPlaneData.airportName[id-1]) as TextAsset;
				string[] lines = pointFile.text.Split('\n');
				int pointCount = 1;
				//读取机场附近的点
				if(lines.Length > 0)
				{
					pointCount = int.Parse(lines[0]);
				}
				// Random.Range with ints excludes the upper bound, so with pointCount 5 a point from
				// lines 1 to 4 is picked; pointCount 1 always gives line 1.
				int randInt = Random.Range(1, pointCount);
				string pointText = lines[randInt];
				pointText = pointText.Split('(')[1];
				pointText = pointText.Split(')')[0];
				//根据机场范围内的任意点确定飞机出现点
				planeLoadPos = new Vector3(float.Parse(pointText.Split(',')[0], CultureInfo.InvariantCulture), planeOriginHeightOnForceLanding,
				                           float.Parse(pointText.Split(',')[2], CultureInfo.InvariantCulture));
			}
		}
	}
	
	void LoadPlane(int id)
	{
		//飞机加载函数
		plane = Instantiate(Resources.Load("PlanePassenger/" + AirportAndPlaneData.PassengerplaneName[id - 1])) as GameObject;
		plane.transform.position = planeLoadPos;
		plane.transform.eulerAngles = planeLoadAngle;
		if(PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding && target[airportsId[0]-1] != null && plane != null)
		{
			//使飞机强制迫降时方向位于目标点指向的方向
			plane.transform.LookAt(target[airportsId[0]-1].transform);
			// Pitch and roll are zeroed after LookAt so the plane starts level, only turned toward
			// the first airport's target.
			plane.transform.eulerAngles = new Vector3(0f, plane.transform.eulerAngles.y, 0f);
		}
	}
	
	public void Loader()
	{
		//加载函数，是对外功能的实现函数，在系统其他地方调用时，都需要激活加载函数
		GetAirportInfo();
		if(PlaneShowGameManager.isDebuging == false)
		{
			airportsId = TaskData.passengerTask[TaskData.currentPassengerTask].airports;
			planeId = GameData.currentPassengerPlane;
		}
		else
		{
			airportsId = new int[]{5, 8};
			planeId = 1;
		}
		int n = airportsId.Length;
		for(int i = 0; i < n; i++)
		{
			LoadAirport(airportsId[i]);
		}
		// Airports and targets must load first: PlaneInit reads airportInfo and LoadPlane aims at
		// a target; goals are created last.
		PlaneInit();
		LoadPlane(planeId);
		GoalController.loader();	//目标创建
	}
}
