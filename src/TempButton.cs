/*
 * Builds a scrollable grid of level buttons and, when one is clicked, fills TaskData with that
 * level's task and loads a scene. Start instantiates one button prefab per level as a child of
 * this object and lays the buttons out six to a row. Each frame, Update moves the list first,
 * using slideTaskList to set a target height and updateTaskListPos to move toward it; the two
 * share lockSlide, wantedPos and hasGetWantedPos. Update then checks for clicks. getTask reads the
 * task's method ID and hands the row to getPassengerTask or getBattleTask, which parse the
 * comma-separated row into the current slot of TaskData.
 */
using UnityEngine;
using System.Globalization;

public class TempButton : MonoBehaviour {
	/// <summary>
	/// Sizes the three arrays and the button loop; button i shows the label i + 1 and reads row i +
	/// 1 of the task table.
	/// </summary>
	public const int levelCount = 183;
	
	public Camera mainCamera;
	
	public GestureRecognition gesture;
	
	public Transform a1;
	public Transform a2;
	//Button 数组
	private Button[] bts = new Button[levelCount];
	GUIText[] levels = new GUIText[levelCount];
	GameObject[] buttonsParent = new GameObject[levelCount];
	
	//button 的上下 左右 间隔
	private float interval = 0.15f;
	
	//第一个button的位置
	private float firstPosx = -0.45f;
	
	private float firstPosy = 0.35f;
	
	//滑动过程中开始起效果的最小值
	
	private float startSlideMinValue = 5f;

	//列表滑动偏移量

	private float listInterval = 0.9f;
	
	//列表移动速度
	private float translateSpeed = 5f;

	// Use this for initialization
	void Start () {
		// As the menu's start: the touched task is flown, not the debug one, with the game data loaded.
		PlaneShowGameManager.isDebuging = false;
		PlaneShowGameManager.globalInit();
		
		for(int i = 0; i < levelCount; i++)
		{
			buttonsParent[i] = Instantiate(Resources.Load("button")) as GameObject;
			
			// Parenting every button to this transform lets updateTaskListPos scroll the whole
			// grid by moving this object alone.
			buttonsParent[i].transform.parent = transform;
			
			bts[i] = buttonsParent[i].GetComponentInChildren<Button>();
			
			bts[i].BtCamera = mainCamera;
			
			levels[i] = buttonsParent[i].GetComponentInChildren<GUIText>();
			
			levels[i].text = (i + 1).ToString();
			
			int line = (i + 1) / 6 ;
			int row = (i + 1) % 6;
			if(row == 0)
			{
				row = 6;
				line--;
				
				
			}
			//调整显示位置
			
			float tempy = firstPosy - interval * line;
			// Column 6 lands at -0.45 + 5 * 0.15 = 0.3, and each line sits 0.15 below the one
			// before, starting at 0.35.
			float tempx = firstPosx + (row - 1) * interval;
			buttonsParent[i].transform.position = new Vector3(tempx, tempy, 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
				// The list is moved before clicks are checked, and slideTaskList must run first so
				// that updateTaskListPos sees the new target in the same frame.
				slideTaskList();
				
				updateTaskListPos();
		
		for(int i = 0; i < levelCount;i++)
		{
			//如果哪个按钮被点击了
			if(bts[i].isClick)
			{
				//清除点击的标志位
				bts[i].isClick = false;
				
				//获取任务基本信息
				
				getTask(i);
				
				//进入游戏界面
				if(TaskData.isPassengerTask)
				{
					Loading.LoadLevel("4.level1");
				}else
				{
					Loading.LoadLevel("3.level2");
				}
				// Stops at the first clicked button, so only one task is filled and one scene load
				// is requested per frame.
				return;
				
			}
		}
		

	}
	
	//获取不同任务的基本信息
	private void getTask(int i)
	{
		
		//任务在Excell表中的行数相当于任务的ID
		int lineNum = i + 1;
		//获取Excell表中的操作类型并转换为任务种类
		int tempMethodID = TaskData.getMethodID(lineNum);
		PlayingMethod.method = (PlayingMethod.Method)tempMethodID;
		
		//如果是乘客任务
		if(tempMethodID <= 6)
		{
			// Method IDs up to 6 count as passenger tasks and all others as battle tasks. Update
			// reads this flag to choose the scene.
			TaskData.isPassengerTask = true;
			
			//获取任务描述信息
			getPassengerTask(lineNum);
			
			PlayingMethod.method = (PlayingMethod.Method)(TaskData.passengerTask[TaskData.currentPassengerTask].taskID);
			
		}else
		{
			TaskData.isPassengerTask = false;
		
			//获取任务描述信息
			getBattleTask(lineNum);
			
			PlayingMethod.method = (PlayingMethod.Method)(TaskData.battleTask[TaskData.currentBattleTask].taskID);
			
			
		}
	
	}
	
	/// <summary>
	/// Fills TaskData.passengerTask[currentPassengerTask] from row lineNum of TaskData.taskData.
	/// Row 0 of the text is never read, because lineNum is at least 1. The columns it uses are 3
	/// (cash), 4 (xp), 6 (dash-separated airport IDs), 9 (goal count) and 10 (description).
	/// </summary>
	private void getPassengerTask(int lineNum)
	{
		//任务的编号
		TaskData.passengerTask[TaskData.currentPassengerTask].levelID = lineNum;
		//任务种类型
		
		int tempMethodID = TaskData.getMethodID(lineNum);
		
		
		TaskData.passengerTask[TaskData.currentPassengerTask].taskID = tempMethodID;
		// Titles are indexed by method ID minus one, so ID 1 takes the first title.
		TaskData.passengerTask[TaskData.currentPassengerTask].title = TaskData.taskTitle[tempMethodID - 1];
		//获取一行
		string tempString = TaskData.taskData.Split('\n')[lineNum];
		//获取任务的经过的机场的ID在tempString里面是第7个数据来着
		string airportIDs = tempString.Split(',')[6];
		
		//获取每个机场的ID
 		string[] thePassingPort =  airportIDs.Split('-');
 		
 		int count = thePassingPort.Length;
 		
 		TaskData.passengerTask[TaskData.currentPassengerTask].airports = new int[count];
 		
 		for(int i = 0; i < count; i++)
 		{
 			// A field such as "3-7-2" becomes {3, 7, 2}; int.Parse throws on any piece that is not
 			// a whole number.
 			TaskData.passengerTask[TaskData.currentPassengerTask].airports[i] = int.Parse(thePassingPort[i]);
 			
 		}
 		
		//计算飞行距离
		float theDistance = 0f;
		
		for(int i = 0; i < count -1; i++)
		{
			
			// Airport IDs are 1-based into airportPos. The loop sums consecutive legs, so three
			// airports give two legs and a single airport gives a distance of 0.
			Vector3 tempPos1 = AirportAndPlaneData.airportPos[TaskData.passengerTask[TaskData.currentPassengerTask].airports[i] - 1];
			
			Vector3 tempPos2 = AirportAndPlaneData.airportPos[TaskData.passengerTask[TaskData.currentPassengerTask].airports[i +1] -1];
		
			theDistance += Vector3.Distance(tempPos1,tempPos2);
		}
		
		TaskData.passengerTask[TaskData.currentPassengerTask].distance = (int)(theDistance);
		
		
		string tempDescription = tempString.Split(',')[10];
		
		//获取不完整变完整

		string[] tempStrings = tempDescription.Split('(');
		
		string tempDescription2 = string.Empty;
		
		// For method 1, each '(' in the description is replaced, in order, by the name of the next
		// airport starting from airports[1]. With airports {3, 7, 2}, "A(B(C" becomes A + name of
		// 7 + B + name of 2 + C.
		if(tempMethodID == 1)
		{
			int j = 1;//直接为vector的下标1开始
			
			for(int i = 0; i < tempStrings.Length; i++)
			{
				tempDescription2 += tempStrings[i];
				
				//赋值中去
				if(j < TaskData.passengerTask[TaskData.currentPassengerTask].airports.Length)
				{
				tempDescription2 += AirportAndPlaneData.airportName[TaskData.passengerTask[TaskData.currentPassengerTask].airports[j] - 1];
				j++;
					
				}
			}
		}else
		{
			if(tempStrings.Length >= 2)
			{
				// For other methods, only the first '(' is replaced, by the first airport's name;
				// any text after a second '(' is not used.
				tempDescription2 = tempStrings[0] + AirportAndPlaneData.airportName[TaskData.passengerTask[TaskData.currentPassengerTask].airports[0] - 1] + tempStrings[1];
			}else
			{
				tempDescription2 = tempStrings[0];
			}
			
		}
		
		// '+' marks a line break; every piece is followed by "\n", so the description always ends
		// with a newline.
		tempStrings = tempDescription2.Split('+');
		
		tempDescription2 = string.Empty;
		//变回换行
		for(int i = 0; i < tempStrings.Length; i++)
		{
			tempDescription2 += tempStrings[i] + "\n";
		}
		
		TaskData.passengerTask[TaskData.currentPassengerTask].description = tempDescription2;
		
		
		
		string tempReward = tempString.Split(',')[3];
		
		TaskData.passengerTask[TaskData.currentPassengerTask].reward_cash = int.Parse(tempReward);
		
		//随机设置一个比例
		float tempRate = Random.Range(0.8f, 1.2f);
		
		// Scales the table cash by a random factor between 0.8 and 1.2 and truncates it, so 1000
		// at a rate of 1.13 gives 1130.
		TaskData.passengerTask[TaskData.currentPassengerTask].reward_cash = (int)(TaskData.passengerTask[TaskData.currentPassengerTask].reward_cash * tempRate);
		
		string tempGetXp = tempString.Split(',')[4];
		
		TaskData.passengerTask[TaskData.currentPassengerTask].reward_xp = int.Parse(tempGetXp);
		
			//为了避免浮点数运算精度问题，先取出两位小数的有效精度，再将其变为倍数为10的数字
			//油耗
		float temp_oil = (25 * theDistance / 1000f + 5f)/10;
		
		// The cast applies before the multiplication, so the result is rounded down to a multiple
		// of 10. For a distance of 2000: (50 + 5) / 10 = 5.5, which becomes 5 and then 50.
		TaskData.passengerTask[TaskData.currentPassengerTask].require_oil = (int)temp_oil * 10;
		
		//救人没有目标个数为0
		if(tempMethodID == 1|| tempMethodID == 6)
		{
			TaskData.passengerTask[TaskData.currentPassengerTask].goalNum = 0;
		}else
		{
			//buiying物体的数量
			string amount = tempString.Split(',')[9];
			if(amount != null && amount.CompareTo(string.Empty) != 0)
			{
				// If column 9 is empty, goalNum keeps whatever value the slot already held.
				TaskData.passengerTask[TaskData.currentPassengerTask].goalNum = int.Parse(amount);
			}
		}
		
	}
	
	
	/// <summary>
	/// Fills TaskData.battleTask[currentBattleTask] the way getPassengerTask fills a passenger
	/// task. Method 7 reads an airport route; method 8 reads a path file and speed and time limits;
	/// the remaining methods read a goal count and get generated goal points.
	/// </summary>
	private void getBattleTask(int lineNum)
	{
		//任务的编号
		TaskData.battleTask[TaskData.currentBattleTask].levelID = lineNum;
		//任务种类型
		
		int tempMethodID = TaskData.getMethodID(lineNum);
		
		
		TaskData.battleTask[TaskData.currentBattleTask].taskID = tempMethodID;
		TaskData.battleTask[TaskData.currentBattleTask].title = TaskData.taskTitle[tempMethodID - 1];
		//获取一行
		string tempString = TaskData.taskData.Split('\n')[lineNum];
		
		//如果是Detonation
		if(tempMethodID == 7)
		{
		 	//获取任务的经过的机场的ID在tempString里面是第7个数据来着
			string airportIDs = tempString.Split(',')[6];
		
		
			//获取每个机场的ID
	 		string[] thePassingPort =  airportIDs.Split('-');
	 		
	 		int count = thePassingPort.Length;
	 		
	 		TaskData.battleTask[TaskData.currentBattleTask].airports = new int[count];
	 		
	 		for(int i = 0; i < count; i++)
	 		{
	 			TaskData.battleTask[TaskData.currentBattleTask].airports[i] = int.Parse(thePassingPort[i]);
	 			
	 		}
		
		//计算飞行距离
			float theDistance = 0f;
			// The first leg is measured from the fixed point (0, 0, 101) to the first airport, and
			// the airport-to-airport legs are added to it.
			theDistance += Vector3.Distance(new Vector3(0, 0, 101), AirportAndPlaneData.airportPos[TaskData.battleTask[TaskData.currentBattleTask].airports[0] - 1]);
			for(int i = 0; i < TaskData.battleTask[TaskData.currentBattleTask].airports.Length - 1; i++)
			{
				
				Vector3 tempPos1 = AirportAndPlaneData.airportPos[TaskData.battleTask[TaskData.currentBattleTask].airports[i] - 1];
				
				Vector3 tempPos2 = AirportAndPlaneData.airportPos[TaskData.battleTask[TaskData.currentBattleTask].airports[i +1] -1];
			
				theDistance += Vector3.Distance(tempPos1,tempPos2);
			}
		
			TaskData.battleTask[TaskData.currentBattleTask].distance = (int)(theDistance);
		}else if(tempMethodID == 8)//如果时爆气
		{
		string pathID = tempString.Split(',')[6];
		TaskData.battleTask[TaskData.currentBattleTask].pathID = int.Parse(pathID);
		
		string tempPath = "Path" + pathID;
		// Loads the text asset "gameData/Path" followed by the ID from column 6; the asset must
		// exist, because its text is read straight away.
		TextAsset pathAsset = Resources.Load("gameData/" + tempPath) as TextAsset;
		string pathText = pathAsset.text;
		// The text string was already copied out, so the asset can be unloaded here.
		Resources.UnloadAsset(pathAsset);
		
		//保存的类型是Long形，获取的应当为Int形
		string count = pathText.Split('\n')[0];
		
		int pathPointCount = int.Parse(count);
		
		 count = pathText.Split('\n')[pathPointCount + 1];
		
		TaskData.battleTask[TaskData.currentBattleTask].ringCount = int.Parse(count);
		
		string speed = tempString.Split(',')[5];
		
		TaskData.battleTask[TaskData.currentBattleTask].require_speed = float.Parse(speed, CultureInfo.InvariantCulture);
		
		 	string tempMaxTime = tempString.Split(',')[7];
		 	
		 	// Column 7 divided by the required speed, plus 30% slack. For example, 1000 / 50 * 1.3
		 	// = 26, and masterTime is then 0.9 * 26 = 23.4.
		 	TaskData.battleTask[TaskData.currentBattleTask].maxTime = float.Parse(tempMaxTime, CultureInfo.InvariantCulture)/TaskData.battleTask[TaskData.currentBattleTask].require_speed * 1.3f;
		 	//垃圾大师级别可获得金币0.2 * 最大值，分成两段区分
		 	TaskData.battleTask[TaskData.currentBattleTask].masterTime = TaskData.battleTask[TaskData.currentBattleTask].maxTime * 0.9f;
		 	
		 	string RockRequire = tempString.Split(',')[8];
			 	TaskData.battleTask[TaskData.currentBattleTask].hit_rate = int.Parse(RockRequire);
		}
		
		 string tempDescription = tempString.Split(',')[10];
		
		//获取不完整变完整
		
		string tempDescription2 = string.Empty;
		
		//Destroy
		if(tempMethodID == 7)
		{
			string[] tempStrings = tempDescription.Split('(');
			
			// Expects the description to contain a '(', which is replaced by the first airport's
			// name.
			tempDescription2 += tempStrings[0] + AirportAndPlaneData.airportName[TaskData.battleTask[TaskData.currentBattleTask].airports[0] - 1] + tempStrings[1];
			
		}else
		{
			tempDescription2 = tempDescription;
		}
			
		//变回换行
		
		string[] tempStrings2 = tempDescription2.Split('+');
		tempDescription2 = string.Empty;
		
		for(int i = 0; i < tempStrings2.Length; i++)
		{
			tempDescription2 += tempStrings2[i] + "\n";
		}
			
		
		TaskData.battleTask[TaskData.currentBattleTask].description = tempDescription2;
		
		
		
		string tempReward = tempString.Split(',')[3];
		
		TaskData.battleTask[TaskData.currentBattleTask].reward_cash = int.Parse(tempReward);
		
		//随机设置一个比例
		float tempRate = Random.Range(0.8f, 1.2f);
		
		TaskData.battleTask[TaskData.currentBattleTask].reward_cash = (int)(TaskData.battleTask[TaskData.currentBattleTask].reward_cash * tempRate);
		
		string tempGetXp = tempString.Split(',')[4];
		
		TaskData.battleTask[TaskData.currentBattleTask].reward_xp = int.Parse(tempGetXp);
		
		// Taken as 20% of the cash after the random scaling, so 1130 gives 226.
		TaskData.battleTask[TaskData.currentBattleTask].masterReward_cash = (int)(0.2f * TaskData.battleTask[TaskData.currentBattleTask].reward_cash);
	
		//Destroy和flythrough没有目标个数为0
		if(tempMethodID == 7 || tempMethodID == 8)
		{
			// Methods 7 and 8 have no goals; for the other methods, goalNum also sets how many
			// goal points are generated below.
			TaskData.battleTask[TaskData.currentBattleTask].goalNum = 0;
		}else
		{
			//buiying物体的数量
			string amount = tempString.Split(',')[9];
			if(amount != null && amount.CompareTo(string.Empty) != 0)
			{
				TaskData.battleTask[TaskData.currentBattleTask].goalNum = int.Parse(amount);
			}
			// Medal and attack flights fly to goal points, placed as TaskData places them.
			TaskData.battleTask[TaskData.currentBattleTask].goalsPoint = RandomPointSpawner.pointSpawnInBattle(TaskData.battlePlaneInitPos, TaskData.battleTask[TaskData.currentBattleTask].goalNum, tempMethodID == 10 ? 0f : 1000f, 5000f, 1000f);
		}
		
	
	}
	
	//滑动任务列表
	public void slideTaskList()
	{
		// lockSlide makes one held swipe move the list only one step. It is cleared only once
		// gesture.isEnter turns false.
		if(gesture.isMove && Mathf.Abs(gesture.deltaMove.y) > startSlideMinValue && !lockSlide)
		{
			
			lockSlide = true;
			
			if(gesture.deltaMove.y >  startSlideMinValue)
			{
				//由下向上划
				wantedPos += listInterval;
				// Each upward swipe adds 0.9, up to a cap of 4.5, so five swipes from 0 reach the
				// top; downward swipes go no lower than 0.
				if(wantedPos > 4.5f)
				{
					wantedPos = 4.5f;
				}
			}else
			{
				//由上向下
				wantedPos -= listInterval;
				
				if(wantedPos < 0f)
				{
					wantedPos = 0f;
				}
			}
			
			// Starts the movement that updateTaskListPos carries out.
			hasGetWantedPos = false;
			
		}else if(lockSlide && !gesture.isEnter)
		{
			lockSlide = false;
		}
	}
	
	//实时变化列表的位置
	bool lockSlide = false;

	
	private float wantedPos;
	
	private bool hasGetWantedPos = false;
	
	public void updateTaskListPos()
	{

			// Moves y toward wantedPos at translateSpeed units per second and snaps to it on
			// overshoot, which ends the motion. At 5 units/s and about 30 frames per second, one
			// 0.9 step takes roughly six frames.
			if(!hasGetWantedPos)
			{
				float temp = transform.position.y;
				if(transform.position.y > wantedPos)
				{
					temp -= translateSpeed * Time.deltaTime;
					
					if(temp < wantedPos)
					{
						temp = wantedPos;
						hasGetWantedPos = true;
					}
				}else
				{
					temp += translateSpeed * Time.deltaTime;
					
					if(temp > wantedPos)
					{
						temp = wantedPos;
						hasGetWantedPos = true;
					}
				}
				
				// x and z are always written as 0, so only the height of the list ever changes.
				transform.position = new Vector3(0,temp,0);
			}
			
	}
}
