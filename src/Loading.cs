/*
 * Loads scenes through an intermediate loading scene. LoadLevel stores the target name in a static
 * field and opens the loading scene; that scene's Start frees unused assets and opens the stored
 * target. The static field carries the name across the scene change, so LoadLevel must run first.
 * Focus changes save the leave time and recompute the energy timer.
 */
using UnityEngine;
using System;

public class Loading : MonoBehaviour 
{
	// 将要加载的关卡名字
	private static string nextLevelName;
	// 加载界面的名字。
	private static readonly string LoadingLevelName = "5.Loading";
	void Start () 
	{
        Platform.hideFeatureView();
		Resources.UnloadUnusedAssets();
		GC.Collect();
		Application.LoadLevel (nextLevelName);
	}
	/// <summary>
	/// 加载关卡
	/// </summary>
	/// <param name="nextLevel">Next level.</param>
	public static void LoadLevel(string nextLevel)
	{
		Resources.UnloadUnusedAssets();
		GC.Collect();
		nextLevelName = nextLevel;
		Application.LoadLevel (LoadingLevelName);
	}	
	
	void OnApplicationFocus(bool focus)
	{
		if(focus == false) //exit
		{
			// DateTime ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole
			// seconds.
			GameData.leaveTime = DateTime.Now.Ticks/ 10000000;
			
			GameData.setLeaveTime(GameData.leaveTime);
			GameData.saveData();
		}
		else	//enter
		{
			long currentTime = DateTime.Now.Ticks/ 10000000;
			long leaveTime = GameData.readLeaveTime();
			
			// Recalculates only when the current time reads earlier than the stored leave time and
			// energy is below 10. With 600 seconds needed, leaving at 1000 and counting since 700,
			// 300 seconds remain, counted from 1000.
			if(currentTime < leaveTime && GameData.readEnergy() < 10)
			{
				float leftTime = GameData.readEnergyNeedTime() - (GameData.readLeaveTime() - GameData.readStartCountTime());
				
				if(leftTime <= 0)
				{
					GameData.currentEnergy = 10;
					GameData.setEnergy(GameData.currentEnergy);
				}
				else
				{
					GameData.energyNeedTime = (int)leftTime;
					GameData.setEnergyNeedTime(GameData.energyNeedTime);
					
					GameData.startCountTime = GameData.readLeaveTime();
					GameData.setStartCountTime(GameData.startCountTime);
				}
				
				GameData.saveData();
			}
		}
		
		
	}
}
