/*
 * Enumerates tutorial hints, bracketed by the Null and Null_End markers.
 */
using UnityEngine;

public enum TurtorialType
{
    Null = -1,

    PlaneShowNext,
    PreviewStart,
    HintEnterPassenger,
 	HintSpeedBt,
    HintFlyUp,
    HintRadar,
 	EnterBattlePlane,
	HintBattlePlaneFlyUp,
	HintBattleFlySuccess,
	HintDailyReward,
	HintRescue,
	HintFlyingLand,
	HintCollectMedal,
	HintTransportGoods,
	HintForceLanding,
	HintFighting,
	HintToBattlePlane,
	HintCurrentBattlePlane,
	HintChangePlane,
	/// <summary>
	/// Equals 19, the count of real hints before it.
	/// </summary>
	Null_End
}
