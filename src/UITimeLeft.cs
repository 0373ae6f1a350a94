using UnityEngine;

/// <summary>
/// Countdown derived from the elapsed time, clamped at 0.
/// </summary>
public class UITimeLeft : MonoBehaviour {

    float maxTime = 10;
    public static float timeLeft = 10 ;


	// Use this for initialization
    void Awake()
    {
        // Read when the scene loads (the task is set before), not on the first Start: the clock is
        // switched off until take-off, while BattlePlane already reads timeLeft.
        maxTime = TaskData.battleTask[TaskData.currentBattleTask].maxTime;
        timeLeft = maxTime;
    }
	
	// Update is called once per frame
	void Update () {
        // After game over the last value stays on screen.
        if (GameManager.gameOver)
        {
            return;
        }


        timeLeft = maxTime - UITimeCount.hasPassedTime;
        if (timeLeft < 0)
        {
            timeLeft = 0;
        }

        // Ring missions use UITimeCount instead.
        if (PlayingMethod.method != PlayingMethod.Method.BattlePassRing) 
        {
            if (Time.frameCount % 5 == 0)
            {

                int minute = (int)timeLeft / 60;
                int second = (int)(timeLeft) % 60;
                int hundredths = (int)(timeLeft * 100) % 100;

                string minuteString = minute.ToString("00");
                string secondString = second.ToString("00");
                string hundredthsString = hundredths.ToString("00");

                gameObject.guiText.text = minuteString + ":" + secondString + ":" + hundredthsString;
            }
        }
	
	}

    public void reset()
    {
        // This resets only the cached value. The next Update recomputes it from
        // UITimeCount.hasPassedTime.
        timeLeft = maxTime;
    }
}
