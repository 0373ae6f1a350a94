/*
 * Keeps the current level's goal objects in static fields shared by every caller. loader reads the
 * goal count from the current task, instantiates the method's goal prefab at spawned or task-fixed
 * points and calls init. init reactivates the goals and sets their tags and colors, and reset
 * repeats init for methods that have goals. changeCurrentGoal moves the CurrentGoal tag to the
 * goal indexed by hasGotGoalNum. minDistanceGoalIDToPlane returns the nearest active goal,
 * searching again only after countTimeInterval of accumulated time.
 */
using UnityEngine;

public class GoalController : MonoBehaviour
{
    public static int goalNum;
    public static GameObject[] goals;
    public static int hasGotGoalNum = 0;
    public static float pointHeight = 500;
    public static float range = 5000;
    public static float distance = 1000;
    public static Color currentGoalColor = new Color(0.007f, 0.98f, 0.95f, 0.81f);
    public static Color savePersonColor = new Color(0.1f, 0.85f, 0.28f, 0.5f);
    public static Color transportGoodsColor = new Color(0.77f, 0.8f, 0.07f, 0.5f);
    public static Color normalGoalColor = new Color(0.81f, 0.81f, 0.81f, 0.3f);

    public static float countTimeInterval = 1.0f;//1s计算一次离飞机最近的目标点的id
    public static float hasPassedTime = 0.0f;
    /// <summary>
    /// Result of the last search, returned unchanged between searches.
    /// </summary>
    private static int idOfMinDistance = 0;

    private static void init()
    {
        // Each goal is re-shown and the reached count cleared for the new attempt.
        hasGotGoalNum = 0;
        for (int i = 0; i < goalNum; i++)
        {
            goals[i].gameObject.SetActiveRecursively(true);
        }

        // For FlyToGoal and TransportGoods only goals[0] is current at the start; the rest are
        // tagged Goal and greyed until changeCurrentGoal promotes them. SavePerson goals are all
        // tinted alike, and other methods keep the prefab's tag and color.
        if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal || PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
        {
            if (goalNum > 0)
            {
                goals[0].tag = "CurrentGoal";
                if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal)
                {
                    goals[0].renderer.material.color = currentGoalColor;
                }
                else
                {
                    goals[0].renderer.material.color = transportGoodsColor;
                }
            }
            for (int i = 1; i < goalNum; i++)
            {
                goals[i].tag = "Goal";
                goals[i].renderer.material.color = normalGoalColor;
            }
        }
        else if (PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson)
        {
            for (int i = 0; i < goalNum; i++)
            {
                goals[i].renderer.material.color = savePersonColor;
            }
        }
    }

    public static void loader()
    {
        if (TaskData.isPassengerTask)
        {
            goalNum = TaskData.passengerTask[TaskData.currentPassengerTask].goalNum;
        }
        else
        {
            goalNum = TaskData.battleTask[TaskData.currentBattleTask].goalNum;
        }
        // The array is replaced only when goals exist; with zero goals every loop over it does
        // nothing.
        if (goalNum > 0)
        {
            goals = new GameObject[goalNum];
        }
        Vector3 planePos;
        if (TaskData.isPassengerTask)
        {
            planePos = SceneLoader.plane.transform.position;
        }
        else
        {
            planePos = BattleSceneLoader.plane.transform.position;
        }
        string goalName = string.Empty;
        // Each method picks the prefab name under gameResource/ and the height and range passed to
        // RandomPointSpawner, together with the fixed distance of 1000.
        if (PlayingMethod.method == PlayingMethod.Method.PassengerCollectMedal
            || PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal)
        {
            goalName = "star";
            pointHeight = 1000;
            range = 5000;
        }
        else if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal
            || PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
        {
            goalName = "guangzhu";
            pointHeight = 0;
            range = 5000;

        }
        else if (PlayingMethod.method == PlayingMethod.Method.PassengerSavePerson)
        {
            goalName = "savedPerson";
            pointHeight = 0;
            range = 20000;
        }
        else if (PlayingMethod.method == PlayingMethod.Method.BattleFighting)
        {
            goalName = "bazi";
            pointHeight = 0;
            range = 5000;
        }
        else if (PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand 
            || PlayingMethod.method == PlayingMethod.Method.BattlePassRing
            || PlayingMethod.method == PlayingMethod.Method.PassengerFlyingLand
            || PlayingMethod.method == PlayingMethod.Method.PassengerForceLanding)
        {
            // Landing and ring methods spawn no goals, and reset skips init for the same four
            // methods.
            goalNum = 0;
        }
        Vector3[] spawnPoints = RandomPointSpawner.pointSpawn(planePos, goalNum, pointHeight, range, distance);
        // Battle medal and fighting levels replace the spawned points with the task's own
        // goalsPoint, which must hold at least goalNum points.
        if (PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal
            || PlayingMethod.method == PlayingMethod.Method.BattleFighting)
        {
            spawnPoints = TaskData.battleTask[TaskData.currentBattleTask].goalsPoint;
        }
        for (int i = 0; i < goalNum; i++)
        {
            goals[i] = Instantiate(Resources.Load("gameResource/" + goalName)) as GameObject;
            goals[i].transform.position = spawnPoints[i];
        }
        // The new goals are searched at once, not through an index left by an earlier flight.
        idOfMinDistance = 0;
        hasPassedTime = countTimeInterval;
        init();
    }

    public static void changeCurrentGoal()
    {
        // hasGotGoalNum is used as the index of the next goal: with 2 of 3 reached, goals[2]
        // becomes current, and once it equals goalNum nothing changes.
        if (hasGotGoalNum < goalNum)
        {
            goals[hasGotGoalNum].tag = "CurrentGoal";
            if (PlayingMethod.method == PlayingMethod.Method.PassengerFlyToGoal)
            {
                goals[hasGotGoalNum].renderer.material.color = currentGoalColor;
            }
            else if (PlayingMethod.method == PlayingMethod.Method.PassengerTransportGoods)
            {
                goals[hasGotGoalNum].renderer.material.color = transportGoodsColor;
            }
            // Only passenger tasks point the radar at the new goal.
            if (TaskData.isPassengerTask)
            {
                Radar.instance.target = goals[hasGotGoalNum].transform;
            }
        }
    }


    public static int minDistanceGoalIDToPlane()
    {
        Transform plane;
        if(BattlePlane.instance != null)
        {
            plane = BattlePlane.instance.transform;
        }
        else
        {
            plane = PassengerPlane.instance.transform; 
        }
        // Time is added on each call, so calling more than once per frame shortens the interval.
        // At 60 fps with one call per frame, a search runs about every 60th call.
        hasPassedTime += Time.deltaTime;
        if (hasPassedTime >= countTimeInterval)
        {
            hasPassedTime = 0.0f;
            if (goalNum > 0)
            {
                // Only active goals count, and a goal must be nearer than 1,000,000 units to be
                // chosen; if none qualifies, the previous id is kept.
                float minDistance = 1000000f;
                for (int i = 0; i < goalNum; i++)
                {
                    if (goals[i].gameObject.active && Vector3.Distance(goals[i].transform.position, plane.position) < minDistance)
                    {
                        minDistance = Vector3.Distance(goals[i].transform.position, plane.position);
                        idOfMinDistance = i;
                    }
                }
            }
        }

        return idOfMinDistance;
    }

    public static void reset()
    {
        // Re-initialises only for methods whose loader spawned goals.
        if (PlayingMethod.method != PlayingMethod.Method.BattleFlyingLand 
            && PlayingMethod.method != PlayingMethod.Method.BattlePassRing
            && PlayingMethod.method != PlayingMethod.Method.PassengerFlyingLand
            && PlayingMethod.method != PlayingMethod.Method.PassengerForceLanding)
        {
            init();
        }
    }
}
