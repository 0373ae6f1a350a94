/*
 * Tracks maintenance countdowns for each passenger and battle plane, mapping plane ids that start
 * at 1 to array index id minus 1. A Start call stamps the current time in whole seconds into
 * GameData and saves it. The getters later compute the seconds passed since that stamp and the
 * time left against GameData's required duration, caching both in the TimingData entries. The
 * static instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using System;

public class PlaneMaintainTiming : MonoBehaviour {
	
	public static PlaneMaintainTiming instance;
	
	/// <summary>
	/// Indexed by plane id minus 1; each entry holds the last timePassed and timeLeft computed for
	/// that plane.
	/// </summary>
	public TimingData[] passengerMaintainTiming = new TimingData[GameData.passengerPlaneNum];
	public TimingData[] battleMaintainTiming = new TimingData[GameData.battlePlaneNum];
	
	public static bool[] isPassengerRunning = new bool[GameData.passengerPlaneNum];
	public static bool[] isBattleRunning = new bool[GameData.battlePlaneNum];
	
	public static bool[] hasGetPassengerExitTime = new bool[GameData.passengerPlaneNum];
	public static bool[] hasGetBattleExitTime = new bool[GameData.battlePlaneNum];
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public void StartPassengerCountTime(int planeId)
	{
		// The start time is kept in whole seconds and written both to the in-memory array and to
		// storage before saving.
		GameData.passengerPlaneStartMaintainTime[planeId - 1] = DateTime.Now.Ticks/ 10000000;
		GameData.setPassengerPlaneStartMaintainTime(planeId, GameData.passengerPlaneStartMaintainTime[planeId - 1]);
		GameData.saveData();
	}
	
	public void StartBattleCountTime(int planeId)
	{
		GameData.battlePlaneStartMaintainTime[planeId - 1] = DateTime.Now.Ticks/ 10000000;
		GameData.setBattlePlaneStartMaintainTime( planeId, GameData.battlePlaneStartMaintainTime[planeId - 1]);
		GameData.saveData();
	}
	
	public float GetPassengerTimeLeft(int planeId)
	{
		// Time left is the required duration minus the seconds passed, floored at 0. With 3600
		// seconds needed, 4000 seconds passed gives 0, and 1000 seconds passed gives 2600.
		passengerMaintainTiming[planeId - 1].timeLeft = GameData.passengerMaintainNeedTime[planeId - 1] - GetPassengerPassedTime( planeId );
		if(passengerMaintainTiming[planeId - 1].timeLeft < 0)
		{
			passengerMaintainTiming[planeId - 1].timeLeft = 0;
		}
		return passengerMaintainTiming[planeId - 1].timeLeft;
	}
	
	public float GetBattleTimeLeft(int planeId)
	{
		battleMaintainTiming[planeId - 1].timeLeft = GameData.battleMaintainNeedTime[planeId - 1] - GetBattlePassedTime( planeId );
		if(battleMaintainTiming[planeId - 1].timeLeft < 0)
		{
			battleMaintainTiming[planeId - 1].timeLeft = 0;
		}
		return battleMaintainTiming[planeId - 1].timeLeft;
	}
	
	public float GetPassengerPassedTime(int planeId)
	{
		// Reads the stamp back through GameData rather than from the in-memory array. A negative
		// result, which occurs when the clock reads earlier than the stamp, is floored at 0.
		passengerMaintainTiming[planeId - 1].timePassed = (DateTime.Now.Ticks/ 10000000) - GameData.readPassengerPlaneStartMaintainTime(planeId);
		if(passengerMaintainTiming[planeId - 1].timePassed < 0)
		{
			passengerMaintainTiming[planeId - 1].timePassed = 0;
		}
		return passengerMaintainTiming[planeId - 1].timePassed;
	}
	
	public float GetBattlePassedTime(int planeId)
	{
		battleMaintainTiming[planeId - 1].timePassed = (DateTime.Now.Ticks/ 10000000)  - GameData.readBattlePlaneStartMaintainTime(planeId);
		if(battleMaintainTiming[planeId - 1].timePassed < 0)
		{
			battleMaintainTiming[planeId - 1].timePassed = 0;
		}
		return battleMaintainTiming[planeId - 1].timePassed;
	}
	
}
