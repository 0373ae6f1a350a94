/*
 * Tracks an energy refill countdown in whole seconds. StartCountTime saves the start moment
 * through GameData, and the other methods measure elapsed and remaining time against it, clamped
 * at zero.
 */
using UnityEngine;

public class Timer : MonoBehaviour {

	public static bool isRunning=false;
	float timeLeft;
	public float allTime;
	float timePassed;
	public static bool hasGetExitTime = false;
	public void StartCountTime(){
	
		// DateTime ticks are 100 ns, so dividing by 10,000,000 gives seconds.
		GameData.startCountTime = System.DateTime.Now.Ticks / 10000000;
		GameData.setStartCountTime(GameData.startCountTime);
		GameData.saveData();
	}
	
	//剩余时间
	public float GetTimeLeft()
	{
		timeLeft = GameData.energyNeedTime - GetPassedTime();
		
		if(timeLeft<0)
			timeLeft = 0;
		
		return timeLeft;
	}
	
	//已经过去了的
	public float GetPassedTime()
	{
		timePassed = System.DateTime.Now.Ticks / 10000000 - GameData.readStartCountTime();
		
		if(timePassed<0)
			timePassed = 0;
		
		return timePassed;
	}
}
