/*
 * Holds the task catalog as one text of comma-separated lines and builds passengerTaskNum
 * passenger tasks and battleTaskNum battle tasks from it into static arrays. getTask finds the
 * line block for the player's level, draws line numbers for each kind, then parses each chosen
 * line into titles, airports, distances, descriptions, rewards, fuel, time limits and goal points.
 * Init must run before any parsing, because every reader splits taskData. Column 1 holds the
 * method ID: 1 to 6 are passenger kinds, 7 and above battle kinds.
 */
using UnityEngine;
using System;
using System.Globalization;

public class TaskData : MonoBehaviour {

	public static TextAsset taskOriginData;
	public static string taskData;

	public static int currentPassengerTask;
	public static int currentBattleTask;

	public static bool isPassengerTask;//use when load level

	public static int[] passengerlineNum = new int[3];
	public static int[] battlelineNum = new int[3];

	public static int passengerTaskNum = 3;
	public static int battleTaskNum = 3;

	public static PassengerTask[] passengerTask = new PassengerTask[passengerTaskNum];
	public static BattleTask[] battleTask = new BattleTask[battleTaskNum];

	public static int[] passengerDeslineNum = new int[3];
	public static int[] battleDeslineNum = new int[3];

	public static float oil_speed = 25f;

	//level fields end lineNum
	public static int[] levelFieldsEndLine = new int[]{17,43,63,83,103,123,143,163,183};

	//10 fashion task title
	public static string[] taskTitle = new string[]{"Flight Training","Collection","Recuse","Flight Target","Transport","Emergency Landing","Flight Training","Air Race","Collection","Attack Training"};

	public static Vector3 battlePlaneInitPos = new Vector3(5.38f,38.07f,-151.53f);

	public static void Init()
	{
		// Copies the text out so the asset can be unloaded; every later lookup splits this string
		// by newline.
		taskOriginData = Resources.Load("gameData/taskData") as TextAsset;
		taskData = taskOriginData.text;
		Resources.UnloadAsset(taskOriginData);
		taskOriginData = null;
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}

	public static void getCurrentLevelStartEndLine(int playerLevel)
	{
		for(int i = 0;i<levelFieldsEndLine.Length;i++)
		{
			// Column 2 of each block's last line holds the level range as low-high, and the first
			// range containing playerLevel wins.
			string line = taskData.Split('\n')[levelFieldsEndLine[i]];
			string levelInterval = line.Split(',')[2];
			string lowLevel = levelInterval.Split('-')[0];
			string highLevel = levelInterval.Split('-')[1];
			int low = int.Parse(lowLevel);
			int high = int.Parse(highLevel);
			if(playerLevel>=low && playerLevel<=high)
			{
				if(i == 0)
				{
					currentLevelStart = 1;
				}
				else
				{
					currentLevelStart = levelFieldsEndLine[i-1]+1;
				}
				currentLevelEnd = levelFieldsEndLine[i];
				break;
			}
		}
	}

	public static PlayingMethod.Method getCurrentMethod(int lineNum)
	{
		string line = taskData.Split('\n')[lineNum];
		string method = line.Split(',')[1];
		return (PlayingMethod.Method)int.Parse(method);
	}

	public static int getMethodID(int lineNum)
	{
		string line = taskData.Split('\n')[lineNum];
		string method = line.Split(',')[1];
		return int.Parse(method);
	}

	/// <summary>
	/// Default bounds cover the first block until getCurrentLevelStartEndLine changes them.
	/// </summary>
	static int currentLevelStart = 1;
	static int currentLevelEnd = 17;
	public static void getTaskLineNum(int randomStart,int randomEnd,bool isPassengerLineNum)
	{
		//for tutorial
		if(!GameData.readHasPassTurtorial((int)TurtorialType.HintEnterPassenger) || !GameData.readHasPassTurtorial((int)TurtorialType.EnterBattlePlane))
		{
			// Until both tutorials are passed, fixed lines are used, and both arrays are replaced
			// whatever isPassengerLineNum says.
			passengerlineNum = new int[]{4,5,6};
			battlelineNum = new int[]{8,9,10};
			return;
		}


		// Fills every slot except the last from [randomStart, randomEnd). It draws again when a
		// line repeats the previous playing method, belongs to the other kind (passenger 1 to 6,
		// battle 7 and up) or is already picked, and keeps drawing until a line fits.
		int pointer = 0;//max range is 2
		int taskNum = passengerTaskNum;
		if(!isPassengerLineNum)
			taskNum = battleTaskNum;

		//[randomStart,randomEnd) if training is just the same as the last one ,then don't choose this one
		while(pointer<taskNum-1)
		{
			int tempLineNum = UnityEngine.Random.Range(randomStart,randomEnd);
			int j = 0;
			if(PlayingMethod.previousMethod == getCurrentMethod(tempLineNum) ||
			   (isPassengerLineNum && getMethodID(tempLineNum)>6) || 
			   (!isPassengerLineNum && getMethodID(tempLineNum)<7)
			  )
				continue;
			//if the new one exist ,then don't add it
			for(j = 0; j<pointer; j++)
			{
				if(isPassengerLineNum && tempLineNum == passengerlineNum[j])
					break;
				if(!isPassengerLineNum && tempLineNum == battlelineNum[j])
					break;
			}
			if(j == pointer)//means it don't exist,then we assign the new task id
			{
				if(isPassengerLineNum)
					passengerlineNum[pointer] = tempLineNum;
				else
					battlelineNum[pointer] = tempLineNum;
				pointer++;
			}
		}

		//3rd task is a single
		int start_task = 1;
		int end_task = currentLevelStart;
		//if the taskFields is not task1~17;
		if(currentLevelStart == 1)
		{
			start_task = currentLevelStart;
			end_task = currentLevelEnd + 1;
		}
		else
		{
			start_task = 1;
			end_task = currentLevelStart;
		}

		pointer = taskNum-1;
		while(pointer<taskNum)
		{	
			int tempMyLineNum = UnityEngine.Random.Range(start_task,end_task);
			//if the taskFields is not task1~17,then 3rd reward begin task1 to task end line - 1
			if(PlayingMethod.previousMethod == getCurrentMethod(tempMyLineNum) ||
			   (isPassengerLineNum && getMethodID(tempMyLineNum)>6) || 
			   (!isPassengerLineNum && getMethodID(tempMyLineNum)<7)
			  )
				continue;

			int j = 0;
			//if the new one exist ,then don't add it
			for(j = 0; j<pointer; j++)
			{
				if(isPassengerLineNum && tempMyLineNum == passengerlineNum[j])
					break;
				if(!isPassengerLineNum && tempMyLineNum == battlelineNum[j])
					break;
			}
			if(j == pointer)//means it don't exist,then we assign the new task id
			{
				if(isPassengerLineNum)
					passengerlineNum[pointer] = tempMyLineNum;
				else
					battlelineNum[pointer] = tempMyLineNum;
				pointer++;
			}
		}
	}

	public static void getTask(int playerLevel)
	{
		getCurrentLevelStartEndLine(playerLevel);
		// The upper bound is end+1 because integer Random.Range excludes it.
		getTaskLineNum(currentLevelStart,(currentLevelEnd+1),true);
		getTaskLineNum(currentLevelStart,(currentLevelEnd+1),false);

		GetPassengerTask();
		GetBattleTask();
	}

	public static void GetPassengerTask()
	{
		for(int i = 0; i<passengerTaskNum;i++)
		{
			// levelID keeps the data line number; title uses taskID-1 because method IDs start at
			// 1.
			passengerTask[i].levelID = passengerlineNum[i];
			//get the id
			int taskID = getMethodID(passengerlineNum[i]);
			passengerTask[i].taskID = taskID;
			passengerTask[i].title = taskTitle[taskID-1];

			//read the data from task line
			string passengerTaskLine = taskData.Split('\n')[passengerlineNum[i]];
			
			//******* get airports
			string airports = passengerTaskLine.Split(',')[6];
			// Column 6 lists 1-based airport IDs joined by '-', such as 3-5-7.
			string[] airportArray = airports.Split('-');
			int airportCount = airportArray.Length;
			passengerTask[i].airports = new int[airportCount];
			for(int j = 0; j<airportCount; j++)
			{
				passengerTask[i].airports[j] = int.Parse(airportArray[j]);
			}

			//******* get distance
			float distance = 0;
			// Sums the straight-line legs between consecutive airports; a single airport gives 0.
			for(int j = 0;j<airportCount-1;j++)
			{
				Vector3 apPos = AirportAndPlaneData.airportPos[passengerTask[i].airports[j]-1];
				Vector3 nextApPos = AirportAndPlaneData.airportPos[passengerTask[i].airports[j+1]-1];
				distance += Vector3.Distance(apPos,nextApPos);
			}
			passengerTask[i].distance = (int)distance;

			//******* get Description
			string taskDescription = passengerTaskLine.Split(',')[10];
			string[] taskDespArray = taskDescription.Split('(');
			string description = string.Empty;

			// Each '(' marks a slot for an airport name. Type 1 fills the slots with airports 1, 2
			// and on, so text A(B(C with airports 3-5-7 becomes A, the name of 5, B, the name of
			// 7, then C. Other types put the first airport in a single slot, or keep text that has
			// none.
			if(taskID == 1)
			{
				int pointer = 1;
				for(int j = 0; j<taskDespArray.Length;j++)
				{
					description += taskDespArray[j];
					if(pointer<passengerTask[i].airports.Length)
					{
						description += AirportAndPlaneData.airportName[passengerTask[i].airports[pointer]-1];
						pointer++;
					}

				}
			}
			else if(taskDespArray.Length>=2)
			{
				description = taskDespArray[0]+AirportAndPlaneData.airportName[passengerTask[i].airports[0]-1]+taskDespArray[1];
			}
			else
			{
				description = taskDespArray[0];
			}

			// '+' marks a line break, and every piece, the last one too, ends with a newline.
			taskDespArray = description.Split('+');
			description = string.Empty;
			for(int j = 0; j<taskDespArray.Length;j++)
			{
				description += taskDespArray[j]+"\n";
			}
			passengerTask[i].description = description;

			//******* get CashReward
			string cashReward = passengerTaskLine.Split(',')[3];
			passengerTask[i].reward_cash = int.Parse(cashReward);
			// Scales the cash reward by 0.8 to 1.2 and truncates it, so 100 becomes 80 to 120.
			float ran = UnityEngine.Random.Range(0.8f,1.2f);
			passengerTask[i].reward_cash = (int)(passengerTask[i].reward_cash*ran);

			//******* get XPReward
			string xpReward = passengerTaskLine.Split(',')[4];
			passengerTask[i].reward_xp = int.Parse(xpReward);

			//******* get OilNum
			float needOilF = oil_speed*distance/1000.0f;
			// Rounds fuel to the nearest 10. Distance 1000 gives 25, and (25+5)/10 truncates to 3,
			// so 30; distance 780 gives 19.5, which becomes 2, so 20.
			passengerTask[i].require_oil = ((int)((needOilF+5f)/10))*10;

			// Types 1 and 6 get no goal count; for other types, an empty column 9 leaves goalNum
			// unchanged.
			if(taskID == 1 || taskID == 6)
			{
				passengerTask[i].goalNum = 0;
			}
			else
			{
				//******* get goal num
				string pickObjNum = passengerTaskLine.Split(',')[9];
				if(pickObjNum != null && pickObjNum.CompareTo(string.Empty)!=0)
				{
					passengerTask[i].goalNum = int.Parse(pickObjNum);
				}
			}
		}
	}

	public static void GetBattleTask()
	{
		for(int i = 0; i<battleTaskNum;i++)
		{
			battleTask[i].levelID = battlelineNum[i];
			int taskID = getMethodID(battlelineNum[i]);
			battleTask[i].taskID = taskID;
			battleTask[i].title = taskTitle[taskID-1];
			
			//read the data from task line
			string battleTaskLine = taskData.Split('\n')[battlelineNum[i]];

			// Column 5 is the required speed, parsed with the invariant culture so a '.' decimal
			// works under any locale.
			string speed = battleTaskLine.Split(',')[5];
			battleTask[i].require_speed = float.Parse(speed, CultureInfo.InvariantCulture);

			if(taskID == 7)
			{
				//******* get airports
				string airports = battleTaskLine.Split(',')[6];
				string[] airportArray = airports.Split('-');
				int airportCount = airportArray.Length;
				battleTask[i].airports = new int[airportCount];
				for(int j = 0; j<airportCount; j++)
				{
					battleTask[i].airports[j] = int.Parse(airportArray[j]);
				}

				//******* get distance
				float distance = 0;
				// Type 7 distance starts with the leg from the fixed point (0,0,101) to the first
				// airport, then adds the legs between airports.
				distance += Vector3.Distance(new Vector3(0,0,101f),AirportAndPlaneData.airportPos[battleTask[i].airports[0]-1]);
				for(int j = 0;j<battleTask[i].airports.Length-1;j++)
				{
					Vector3 apPos = AirportAndPlaneData.airportPos[battleTask[i].airports[j]-1];
					Vector3 nextApPos = AirportAndPlaneData.airportPos[battleTask[i].airports[j+1]-1];
					distance += Vector3.Distance(apPos,nextApPos);
				}
				battleTask[i].distance = (int)distance;

				// The time allowed is distance over speed with a floor of 25: 400 at speed 20
				// gives 20, which is raised to 25.
				battleTask[i].maxTime = distance/battleTask[i].require_speed;
				if(battleTask[i].maxTime < 25f)
					battleTask[i].maxTime = 25f;
			}
			else if(taskID == 8)
			{
				// For type 8, column 6 names a path file; its first line gives a count N, and line
				// N+1 holds the ring count.
				string path = battleTaskLine.Split(',')[6];
				battleTask[i].pathID = int.Parse(path);
				string pointFile = "Path"+path;
				TextAsset pathAsset = Resources.Load("gameData/"+pointFile) as TextAsset;
				string taskPathData = pathAsset.text;
				Resources.UnloadAsset(pathAsset);

				string baseInfo = taskPathData.Split('\n')[0];
				int baseLineNum = int.Parse(baseInfo);
				baseInfo = taskPathData.Split('\n')[baseLineNum+1];
				battleTask[i].ringCount = int.Parse(baseInfo);

				string takeTime = battleTaskLine.Split(',')[7];
				// Time allowed is take time over speed plus 30%, and master time is 90% of that:
				// 200 at speed 2 gives 130, with master 117.
				battleTask[i].maxTime = float.Parse(takeTime, CultureInfo.InvariantCulture)/battleTask[i].require_speed*1.3f;
				battleTask[i].masterTime = battleTask[i].maxTime*0.9f;

				string hitRate = battleTaskLine.Split(',')[8];
				battleTask[i].hit_rate = int.Parse(hitRate);
			}

			//******* get Description

			string taskDescription = battleTaskLine.Split(',')[10];
			string description = string.Empty;
			if(taskID == 7)
			{
				string[] taskDespArray = taskDescription.Split('(');
				description += taskDespArray[0]+AirportAndPlaneData.airportName[battleTask[i].airports[0]-1]+taskDespArray[1];
			}
			else
			{
				description = taskDescription;
			}

			string[] descriptionLines = description.Split('+');
			description = string.Empty;
			for(int j = 0; j<descriptionLines.Length;j++)
			{
				description += descriptionLines[j]+"\n";
			}
			battleTask[i].description = description;

			//******* get CashReward
			string cashReward = battleTaskLine.Split(',')[3];
			battleTask[i].reward_cash = int.Parse(cashReward);
			float ran = UnityEngine.Random.Range(0.8f,1.2f);
			battleTask[i].reward_cash = (int)(battleTask[i].reward_cash*ran);

			//******* get XPReward
			string xpReward = battleTaskLine.Split(',')[4];
			battleTask[i].reward_xp = int.Parse(xpReward);

			// The master bonus is 20% of the cash after random scaling.
			battleTask[i].masterReward_cash = (int)(0.2f*battleTask[i].reward_cash);

			if(taskID == 7 || taskID == 8)
			{
				battleTask[i].goalNum = 0;
			}
			else
			{
				//get goal num
				string goalNum = battleTaskLine.Split(',')[9];
				if(goalNum != null && goalNum.CompareTo(string.Empty)!=0)
				{
					battleTask[i].goalNum = int.Parse(goalNum);
				}
			}

			//*********** get spawn point
			float height = 1000f;
			float range = 5000f;
			float pointsDistance = 1000f;
			// Only type 10 changes the height argument, to 0; every other type passes 1000, with
			// range and points-distance arguments of 5000 and 1000.
			if(taskID == 9)
			{
				height = 1000f;
			}
			else if(taskID == 10)
			{
				height = 0f;
			}
			Vector3[] tempPoints = RandomPointSpawner.pointSpawnInBattle(battlePlaneInitPos,battleTask[i].goalNum,height,range,pointsDistance);

			battleTask[i].goalsPoint = new Vector3[battleTask[i].goalNum];
			battleTask[i].goalsPoint = tempPoints;
			// For types 9 and 10 the route runs from battlePlaneInitPos through each goal in
			// order. Time allowed is distance over speed plus 20%, with a floor of 25.
			if(taskID == 9 || taskID == 10)
			{
				float distance = 0;
				distance = Vector3.Distance(battlePlaneInitPos,battleTask[i].goalsPoint[0]);
				for(int j = 1; j< battleTask[i].goalNum;j++)
				{
					distance += Vector3.Distance(battleTask[i].goalsPoint[j-1],battleTask[i].goalsPoint[j]);
				}
				battleTask[i].distance = (int)distance;
				battleTask[i].maxTime = distance/battleTask[i].require_speed*1.2f;
				if(battleTask[i].maxTime<25f)
					battleTask[i].maxTime = 25f;
			}
		}
	}


	public static void SetCurrentPassengerTask(int taskID)
	{
		currentPassengerTask = taskID;
	}

	public static void SetCurrentBattleTask(int taskID)
	{
		currentBattleTask = taskID;
	}


	// Use this for initialization
	void Start () {
		// Builds the task set for player level 1 when the component starts.
		Init();
		getTask(1);
	}
}
