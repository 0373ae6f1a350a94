/*
 * Holds the current and previous screen state in static fields that last across scenes; state
 * starts at NULL.
 */
using UnityEngine;

public class GameState : MonoBehaviour
{
    public static State state = State.NULL;
    public static State preState;

    public enum State
    {
        NULL,
        HomePage,
        Rate,
        DailyReward,
        Sale,
        PlaneShow,
        MyPlane,
        Setting,
        PersonalInformation,
        BuyEnergy,
        Shop,
        SelectTask,
        DailyTask,
        CurrentTask,
        Play,      
    }

}
