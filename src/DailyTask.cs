using UnityEngine;

/// <summary>
/// Reads the daily mission table; each line is one task, the line index is the task id, and comma
/// fields are 1 description, 2 "min-max" range, 3 money, 4 gold.
/// </summary>
public class DailyTask : MonoBehaviour {

	public static TextAsset dailyTaskOrigindata;
	public static string dailyTaskData;
	/*
	 * 初始化读取每日任务的数据文件
	 */
	public static void Init()
	{
		dailyTaskOrigindata = Resources.Load("gameData/dailymission") as TextAsset;
		dailyTaskData = dailyTaskOrigindata.text;
		// The text is copied to a string first, so the asset can be unloaded straight away.
		Resources.UnloadAsset(dailyTaskOrigindata);
	}
	/*
	 * for the battle's daily task , we need to generate three tasks ,
	 * the first time the first task is a special type, and the others are randomly generated from the rest tasks,
	 * check whether the rest tasks is the same one
		 */
	public static int[] GenerateDailyTaskId()
	{
		int[] id = new int[3];
		id = GameData.readTodayTask();
		// First run always puts task 10 in slot 0 and fills the other two with distinct random ids
		// from 1 to 17.
		if (GameData.readIsFirstDailyTask())
		{
			id[0] = 10;
			for (int i = 1; i < 3; )
			{
				int index = Random.Range(1, 18);
				int j = 0;

				for (j = 0; j < 3; j++)
				{
					if (index == id[j])
					{
						break;
					}
				}
				if (j == 3)
				{
					id[i] = index;
					i++;
				}
			}
			GameData.setIsfirstDailyTask(false);
			GameData.saveData();
			return id;
		}
		else
		{
			// Later days draw three distinct ids from 1 to 17, never 10, also avoiding ids already
			// in today's list.
			for (int i = 0; i < 3; )
			{
				int index = Random.Range(1, 18);
				int j = 0;

				for (j = 0; j < 3; j++)
				{
					if (index == id[j] || index == 10)
					{
						break;
					}
				}
				if (j == 3)
				{
					id[i] = index;
					i++;
				}
			}
			
			return id;
		}
	}
	/*
	 * 
	 * get the relevant tasks descriptions
	 */
	public static string[] GenerateDailyTaskDescription()
	{
		int[] id = new int[3];
		id = GameData.readTodayTask();
		string[] description = new string[3];
		for (int i = 0; i < 3; i++)
		{
			string s = dailyTaskData.Split('\n')[id[i]];
			description[i] = s.Split(',')[1];
		}
		return description;
	}
	/*
	 * get the daily task's datas
	 * 
	 */ 
	public static int[] GenerateDailyTaskData()
	{
		int[] id = new int[3];
		id = GameData.readTodayTask();
		int[] data = new int[3];
		for (int i = 0; i < 3; i++)
		{
			string s = dailyTaskData.Split('\n')[id[i]];
			string range = s.Split(',')[2];
			int min = int.Parse(range.Split('-')[0]);
			int max = int.Parse(range.Split('-')[1]);
			// Random.Range with ints excludes max, so a "5-10" range yields 5 to 9.
			data[i] = Random.Range(min, max);
		}
		return data;
	}
	/*
	 * 
	 * get the daily tasks 's money's reward
	 * 
	 */ 
	public static int[] GetDailyTaskMoney()
	{
		int[] id = new int[3];
		int[] money = new int[3];
		id = GameData.readTodayTask();
		for (int i = 0; i < 3; i++)
		{
			string s = dailyTaskData.Split('\n')[id[i]];
			string moneyField = s.Split(',')[3];
			// An empty money field means no money reward.
			if (moneyField.CompareTo(string.Empty) == 0)
			{
				money[i] = 0;
			}
			else
			{
				money[i] = int.Parse(moneyField);
			}
		}
		return money;
	}
	/*
	 * 
	 * get the daily tasks 's gold's reward
	 * 
	 */ 
	public static int[] GetDailyTaskGold()
	{
		int[] id = new int[3];
		id = GameData.readTodayTask();
		int[] gold = new int[3];
		for (int i = 0; i < 3; i++)
		{
			string s = dailyTaskData.Split('\n')[id[i]];
			string goldField = s.Split(',')[4];
			// Strips control characters such as a trailing carriage return, since the gold field
			// is last on its line.
			for (int j = 0; j < goldField.Length; j++)
			{
				if (goldField[j] < 32)
				{
					goldField = goldField.Replace(goldField[j].ToString(), string.Empty);
				}
			}
			if (goldField.CompareTo(string.Empty) == 0)
			{
				gold[i] = 0;
			}
			else
			{
				gold[i] = int.Parse(goldField);
			}
		}
		return gold;
	}
}
