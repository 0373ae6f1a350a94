/*
 * Lists the game modes, with passenger modes numbered 1 to 6, battle modes 7 to 10 and NULL 0. It
 * holds the current and previous mode in static fields.
 */
using UnityEngine;

public class PlayingMethod : MonoBehaviour {
    public enum Method
    {
        NULL                    = 0,
        
        PassengerFlyingLand     = 1,
        PassengerCollectMedal   = 2,
        PassengerSavePerson     = 3,
        PassengerFlyToGoal      = 4,
        PassengerTransportGoods = 5,
        PassengerForceLanding   = 6,

        BattleFlyingLand        = 7,
        BattlePassRing          = 8,
        BattleCollectMedal      = 9,
        BattleFighting          = 10,
    }

    public static Method method = Method.NULL;
    public static Method previousMethod = Method.NULL;
}
