/*
 * Loads the player level table once from the text resource gameData/lv, keeps it as a string, and
 * unloads the asset. Lookups split the text into lines and pick a row by level number, then take a
 * comma-separated field: field 1 is the experience needed, field 2 the title and field 3 the icon.
 * Init must run before any lookup.
 */
using UnityEngine;

public class PlayerLevel : MonoBehaviour {

	public const int maxLevel = 30;
    public static TextAsset levelOriginData;
	public static string levelData;

	public static void Init() {
		levelOriginData = Resources.Load("gameData/lv") as TextAsset;
        levelData = levelOriginData.text;
        Resources.UnloadAsset(levelOriginData);
        levelOriginData = null;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
	}
	
	//get level exp
	public static int GetLevelUpExp(int playerLevel)
	{
		// Level 30 and above use the fixed value 190001.
		if (playerLevel >= maxLevel) {
			return 190001;
		}

		// The level is the row index, so level 0 reads the first line.
		string line = levelData.Split ('\n') [playerLevel];
		string data = line.Split (',') [1];
		return int.Parse (data);
	}
	
	//is current level === currentExp ?
	public static bool IsLevelUp(int playerLevel)
	{
		//not exists underline level up
		if (playerLevel >= maxLevel) {
			return false;
		}
		int currentLevelExp = GetLevelUpExp(playerLevel);
		int totalExpForNow = GameData.exp;
		if (totalExpForNow >= currentLevelExp) {
			return true;
		}
		return false;
	}
	
	//level up
	public static void ResetExpAfterLevelUp(int playerLevel)
	{
		// Subtracts the threshold of playerLevel - 1, so the caller passes the level after
		// increasing it. For example, going from 3 to 4 passes 4 and subtracts row 3's value.
		int currentLevelExp = GetLevelUpExp(playerLevel-1);
		GameData.exp -= currentLevelExp;
		GameData.setExperence (GameData.exp);
		GameData.saveData();
	}	

	public static string GetPlayerTitle(int playerLevel)
	{
		if (playerLevel> maxLevel) {
			playerLevel = maxLevel;
		}

		string line = levelData.Split ('\n') [playerLevel];
		return line.Split (',') [2];
	}
	
	public static int GetPlayerIcon(int playerLevel)
	{
		if (playerLevel> maxLevel) {
			playerLevel = maxLevel;
		}
		string line = levelData.Split ('\n') [playerLevel];
		string data = line.Split (',') [3];
		// An empty icon field gives icon 0.
		if (data.CompareTo(string.Empty) == 0) {
			return 0;
		}
		return int.Parse (data);
	}
	
	public static float GetLevelUpRate(int playerLevel)
	{
		if (playerLevel > maxLevel) {
			playerLevel = maxLevel;
		}
		
        //currentLevelExp
		int currentLevelExp = GetLevelUpExp(playerLevel);
        //totalExpForNow
		int totalExpForNow = GameData.exp;
        // Progress as a fraction; at the level cap it is exp divided by 190001.
        return (float)totalExpForNow / currentLevelExp;
    }
}
