/*
 * Serves per-plane stats from two text tables, one for passenger planes and one for battle planes,
 * each loaded once from Resources into a static string. The matching Init method must run before
 * any getter of that table. Every getter splits the whole text into lines, picks a plane's header
 * line or one of its level lines by arithmetic on the ids, splits that line on commas and parses
 * one column. Header lines hold the name, prices and maximum upgrade count, while level lines hold
 * the stats that change with level.
 */
using UnityEngine;
using System;
using System.Globalization;

public class PlaneData : MonoBehaviour
{
	public static TextAsset passengerPlaneData;
	public static TextAsset battlePlaneData;
	
	public static String PassengerPlaneOriginData;
	public static String BattlePlaneOriginData;
	
	// Use this for initialization
	public static void PassengerPlaneDataInit()
	{
		// The asset's text is copied into the string and the asset is then unloaded, so the
		// getters work only from that string.
		passengerPlaneData = Resources.Load("gameData/PassengerPlaneData") as TextAsset;
		PassengerPlaneOriginData = passengerPlaneData.text;
		
		Resources.UnloadAsset(passengerPlaneData);
		passengerPlaneData = null;
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
	
	public static void BattlePlaneDataInit()
	{
		battlePlaneData = Resources.Load("gameData/BattlePlaneData") as TextAsset;
		BattlePlaneOriginData = battlePlaneData.text;
		
		Resources.UnloadAsset(battlePlaneData);
		battlePlaneData = null;
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
	
	public static String GetPassengerName(int planeID)
	{
		// Each plane takes a block of 11 lines: its header line at (id-1)*10+id, followed by ten
		// level lines. Plane 2 has its header on line 12 and level 3 on line 15.
		String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1) * 10 + planeID];
		return planeData.Split(',')[1];
	}
	
	public static float GetPassengerMaxOil(int planeID, int levelID)
	{
		String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1)  * 10 + planeID + levelID];
		String mOil = planeData.Split(',')[3];
		
		// Floats are parsed with the invariant culture, so a dot is the decimal separator whatever
		// the device locale.
		return float.Parse(mOil, CultureInfo.InvariantCulture);
	}
	
	public static float GetPassengerMaxSpeed(int planeID, int levelID)
	{
		String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1)  * 10 + planeID + levelID];
		String mSpeed = planeData.Split(',')[4];

		return float.Parse(mSpeed, CultureInfo.InvariantCulture);
	}
	
	public static int GetPassengerMaxDurability(int planeID, int levelID)
	{
		String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1) * 10  + planeID + levelID];
		String mDurability = planeData.Split(',')[5];
		return int.Parse( mDurability );
	}
	
	// level of plane
	public static int GetPassengerLevelUpPrice(int planeID, int currentlevelID)
	{
		// Level 10 and above returns 0 without reading the table; the battle version has no such
		// check.
		if(currentlevelID <= 9)
		{
			String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1) * 10 + planeID + currentlevelID ];
			String lUPrice = planeData.Split(',')[6];
			return int.Parse(lUPrice);
		}
		return 0;
	}
	
	public static int GetPassengerMoneyPrice(int planeID)
	{
		String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1) * 10 + planeID];
		String mPrice = planeData.Split(',')[7];
		
		// An empty price cell yields 0 rather than reaching int.Parse, which throws on an empty
		// string.
		if( mPrice.CompareTo(string.Empty) == 0)
		{
			return 0;
		}
		
		return int.Parse( mPrice );
	}
	
	public static int GetPassengerGoldPrice(int planeID)
	{
		String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1) * 10  + planeID];
		String gPrice = planeData.Split(',')[8];
		
		if (gPrice.CompareTo(string.Empty) == 0)
		{
			return 0;
		}
		return int.Parse( gPrice );
	}

	public static float GetPassengerMaintainSpeed(int planeID, int levelID)
	{
		String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1) * 10 + planeID + levelID];
		String mSpeed = planeData.Split(',')[9];
		return float.Parse( mSpeed, CultureInfo.InvariantCulture );
	}
	
	public static int GetPassengerMaxLevelUpTimes( int planeID )
	{
		String planeData = PassengerPlaneOriginData.Split('\n')[(planeID - 1) * 10 + planeID];
		// Column 10 of the header holds the maximum upgrade count; the battle table keeps it in
		// column 9.
		String maxTimes = planeData.Split(',')[10];
		return int.Parse( maxTimes );
	}
	
	// for battle plane
	public static String GetBattleName(int planeID)
	{
		// The battle table uses the same 11-line blocks, but it has no oil column, so columns from
		// speed on sit one place earlier: 3 speed, 4 durability, 5 upgrade price, 6 and 7 prices,
		// 8 maintain speed and 9 maximum upgrades.
		String planeData = BattlePlaneOriginData.Split('\n')[( planeID - 1) * 10  + planeID];
		return planeData.Split(',')[1];
	}
	
	public static float GetBattleMaxSpeed(int planeID, int levelID)
	{
		String planeData = BattlePlaneOriginData.Split('\n')[(planeID - 1) * 10 + planeID + levelID];
		String mSpeed = planeData.Split(',')[3];
		return float.Parse(mSpeed, CultureInfo.InvariantCulture);
	}
	
	public static int GetBattleMaxDurability(int planeID, int levelID)
	{
		String planeData = BattlePlaneOriginData.Split('\n')[(planeID - 1) * 10 + planeID + levelID];
		String mDurability = planeData.Split(',')[4];
		return int.Parse( mDurability );
	}
	
	public static int GetBattleLevelUpPrice(int planeID, int currentLevel)
	{
		String planeData = BattlePlaneOriginData.Split('\n')[( planeID - 1) * 10 + planeID + currentLevel];
		String lUPrice = planeData.Split(',')[5];
		
		return int.Parse(lUPrice);
	}
	
	public static int GetBattleMoneyPrice(int planeID)
	{
		String planeData = BattlePlaneOriginData.Split('\n')[( planeID - 1) * 10 + planeID];
		String mPrice = planeData.Split(',')[6];
		
		if (mPrice.CompareTo(string.Empty) == 0)
		{
			return 0;
		}
		return int.Parse( mPrice );
	}
	
	public static int GetBattleGoldPrice(int planeID)
	{
		String planeData = BattlePlaneOriginData.Split('\n')[( planeID - 1) * 10 + planeID];
		String gPrice = planeData.Split(',')[7];
		
		if (gPrice.CompareTo(string.Empty) == 0)
		{
			return 0;
		}
		return int.Parse( gPrice );
	}
	
	public static float GetBattleMaintainSpeed(int planeID, int levelID)
	{
		String planeData = BattlePlaneOriginData.Split('\n')[( planeID - 1) * 10 + planeID + levelID];
		String mSpeed = planeData.Split(',')[8];
		return float.Parse( mSpeed, CultureInfo.InvariantCulture );
	}
	
	public static int GetBattleMaxLevelUptimes( int planeID )
	{
		String planeData = BattlePlaneOriginData.Split('\n')[( planeID - 1) * 10 + planeID];
		String maxTimes = planeData.Split(',')[9];
		return int.Parse( maxTimes );
	}
}
