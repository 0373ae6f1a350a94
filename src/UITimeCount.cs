/*
 * Accumulates flight time in the static hasPassedTime while the clock runs and BattlePlane is
 * under control, and UITimeLeft subtracts it from the task limit. In BattlePassRing mode it
 * displays the elapsed time. In the medal and fighting modes it displays a goal counter instead,
 * refreshed by setTXT.
 */
using UnityEngine;

public class UITimeCount : MonoBehaviour {
    bool isRunning;
    /// <summary>
    /// Static, so it is shared with UITimeLeft; Start and Reset set it back to 0.
    /// </summary>
    public static float hasPassedTime = 0;
	// Use this for initialization
    void Start()
    {
        hasPassedTime = 0;

        if (PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal || PlayingMethod.method == PlayingMethod.Method.BattleFighting)
        {
            guiText.text = "TASK:" + "0/" + GoalController.goalNum;
        }
    }
	
	// Update is called once per frame
	void Update () {
        // Time adds up only while the clock runs and the battle plane exists and is being
        // controlled.
        if (isRunning && BattlePlane.instance != null && BattlePlane.instance.isControlled)
        {
            hasPassedTime += Time.deltaTime;
        }

        if (PlayingMethod.method == PlayingMethod.Method.BattlePassRing)
        {
            // The text is refreshed only every fifth frame; 65.25 s is shown as 01:05:25.
            if (Time.frameCount % 5 == 0)
            {

                int minute = (int)hasPassedTime / 60;
                int second = (int)(hasPassedTime) % 60;
                int hundredths = (int)(hasPassedTime * 100) % 100;

                string minuteString = minute.ToString("00");
                string secondString = second.ToString("00");
                string hundredthsString = hundredths.ToString("00");

                gameObject.guiText.text = minuteString + ":" + secondString + ":" + hundredthsString;
            }
        }
        
	}

    /// <summary>
    /// Shows goals reached against the goal total; it needs calling each time a goal is reached.
    /// </summary>
    public void setTXT()
    {
        guiText.text = "TASK:" + GoalController.hasGotGoalNum + "/" + GoalController.goalNum;
    }

    public void TimeCountStart()
    {
        isRunning = true;
    }

    public void TimeCountStop()
    {
        isRunning = false;
    }

    public void TimeCountContinue()
    {
        isRunning = true;
    }

    /// <summary>
    /// Stops the clock, zeroes the shared time and restores the 0-of-total counter for goal modes.
    /// </summary>
    public void Reset()
    {
        isRunning = false;
        hasPassedTime = 0;
        if (PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal || PlayingMethod.method == PlayingMethod.Method.BattleFighting)
        {
            guiText.text = "TASK:" + "0/" + GoalController.goalNum;
        }
    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
