/*
 * Enumerates sound effects, bracketed by the Null_Start and Null_End markers.
 */
using UnityEngine;

public enum AudioType
{
	/// <summary>
	/// Set to -1 so that Menu gets 0.
	/// </summary>
	Null_Start = -1,
	//音效
	Menu,
	Button_Press,
    Get,
    GetCoin,
    PassengerPlaneEngine,
    PassengerFlyUp,
    SuccessLand,
    Complete,
    LackOfOil,
    LevelUp,
    PlaneDestroy,
    ScreenShot,
    Thunder,
    BattleEngine,
    BattleFlyUp,
    BattleScene,
    PassRing,
    Fail,
    Shoot,
    Warning,
    AddSpeed,
    MaxSpeed,
    /// <summary>
    /// Equals 22, the number of real entries between the two markers.
    /// </summary>
    Null_End
	
}
