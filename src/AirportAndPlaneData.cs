/*
 * Static lookup tables for the airports and the two aircraft name lists, which can be read without
 * a scene instance. The five airport arrays each hold thirteen entries in one shared order, so one
 * index gives an airport's name, its position, the plane's start position and turn there, and its
 * target point. The labels beside the entries follow the order of airportName. The two name lists
 * hold twelve entries each and are not indexed by airport. Adding, removing or reordering an
 * airport means editing all five airport arrays together.
 */
using UnityEngine;

/// <summary>
/// Derives from MonoBehaviour but declares only public static arrays, so a runtime write to any
/// entry is seen by every reader.
/// </summary>
public class AirportAndPlaneData : MonoBehaviour
{

    /// <summary>
    /// Index 0 is Madrid and index 12 is Guam. Index i names the airport whose data sits at index i
    /// in the four Vector3 arrays below.
    /// </summary>
    public static string[] airportName = { "Madrid", "Beijing", "Dubai", "Atlanta", "Seychelles", "Munich", "Tokyo", "London", "Tahiti", "Santorini", "Mauritius", "Palau", "Guam" };

    /// <summary>
    /// Airport positions with y left at 0 throughout. Madrid at index 0 is the world origin, so
    /// every other entry is also its offset from Madrid.
    /// </summary>
    public static Vector3[] airportPos = { 
                                            new Vector3(0, 0, 0),
                                            new Vector3(39311, 0, 0),       //北京
                                            new Vector3(26612, 0, -43577),   //迪拜
                                            new Vector3(-34042, 0, 38552),   //亚特兰大
                                            new Vector3(10017, 0, -62754),       //塞舌尔
                                            new Vector3(1427, 0, 40423),      //慕尼黑
                                            new Vector3(-1724, 0, -36639),      //东京
                                            new Vector3(-23977, 0, 7909),   //伦敦
                                            new Vector3(13388, 0, -21933),      //塔希提
                                            new Vector3(-19551, 0, -20526),   //圣托里尼
                                            new Vector3(19936, 0, 23708),    //毛里求斯
                                            new Vector3(-2051, 0, 21897),       //帕劳群岛
                                            new Vector3(-21032, 0, 53644)        //关岛
                                         };

    /// <summary>
    /// Where the plane is placed at each airport, which is separate from airportPos. Madrid's spawn
    /// is (-2788, 55, -8159), well away from (0, 0, 0). The Seychelles spawn keeps x 10017 and
    /// moves z from -62754 to -63144.
    /// </summary>
    public static Vector3[] planeInitPosOnAirport = {
                                                    new Vector3(-2788, 55, -8159), 
                                                    new Vector3(39668, 7, 691),       
                                                    new Vector3(26378, 13.7f, -45585),
                                                    new Vector3(-34971, 20f, 37813),
                                                    new Vector3(10017, 316.5f, -63144), 
                                                    new Vector3(385, 38.2f, 39290), 
                                                    new Vector3(-44, 70.3f, -40262),
                                                    new Vector3(-21490, 15f, 9437), 
                                                    new Vector3(13392, 316.5f, -22376), 
                                                    new Vector3(-19551, 316.5f, -20927), 
                                                    new Vector3(19936, 316.5f, 23420), 
                                                    new Vector3(-2051, 316.5f, 21638),
                                                    new Vector3(-21032, 316.5f, 53319), 
                                                    
                                                };
    /// <summary>
    /// Start turn per airport. Only the y component is nonzero in any entry, so each one rotates
    /// about the vertical axis alone. For example, Munich at index 5 uses 180, and the Seychelles
    /// and indexes 8 to 12 use -2.7.
    /// </summary>
    public static Vector3[] planeInitAngleOnAirport = { 
                                                    Vector3.zero,
                                                    new Vector3(0,10,0),        //面向飞机库
                                                    Vector3.zero,
                                                    Vector3.zero, 
                                                    new Vector3(0,-2.7f,0), 
                                                    new Vector3(0,180,0),         //面向跑道 
                                                    new Vector3(0,38.5f,0),    //机头向右
                                                    new Vector3(0,217,0), 
                                                    new Vector3(0,-2.7f,0), 
                                                    new Vector3(0,-2.7f,0), 
                                                    new Vector3(0,-2.7f,0), 
                                                    new Vector3(0,-2.7f,0),
                                                    new Vector3(0,-2.7f,0)
                                                    
    };

    /// <summary>
    /// Twelve passenger aircraft names in a fixed order that has no tie to the airport index.
    /// </summary>
    public static string[] PassengerplaneName = new string[] { 
	                                                         "SR-22",
	                                                         "Legacy650",
	                                                         "B737",
	                                                         "A330",
                                                             "B767",
                                                             "A340",
	                                                         "B777",
                                                             "A350",
                                                             "B787",
	                                                         "A380",
                                                             "A400",
	                                                         "Concorde"};

    /// <summary>
    /// Twelve combat aircraft names kept as a separate list. Position is the only key, so
    /// reordering changes which name an index yields.
    /// </summary>
    public static string[] BattlePlaneName = new string[] {
		                                                    "F18",
	                                                        "F22",
		                                                    "Y20",
		                                                    "Ef2000",
	                                                        "Su35",
		                                                    "F35",
		                                                    "V22",
	                                                        "F117",
		                                                    "P47",
		                                                    "SpacePlane",
	                                                        "B2",
		                                                    "BlackSwift" };
    /// <summary>
    /// Matches planeInitPosOnAirport in x and z at every index and differs at most in y. The y
    /// values are equal at Madrid, Dubai and Tokyo, and 4 higher at the Seychelles (316.5 to 320.5)
    /// and at indexes 8 to 12. Only London's is lower, going from 15 to 14.3.
    /// </summary>
    public static Vector3[] targetPos = { 
                                                    new Vector3(-2788, 55, -8159),  //内场里面马德里
                                                    new Vector3(39668, 11.7f, 691),   //内场北京
                                                    new Vector3(26378, 13.7f, -45585), //内场迪拜
                                                    new Vector3(-34971, 23.2f, 37813), //亚特兰大
                                                    new Vector3(10017, 320.5f, -63144), //塞舌尔
													new Vector3(385, 40.5f, 39290), //慕尼黑
                                                    new Vector3(-44, 70.3f, -40262), //东京
                                                    new Vector3(-21490, 14.3f, 9437),  //伦敦
                                                    new Vector3(13392, 320.5f, -22376),    //塔希提
                                                    new Vector3(-19551, 320.5f, -20927),     //圣托里尼
                                                    new Vector3(19936, 320.5f, 23420),     //毛里求斯
                                                    new Vector3(-2051, 320.5f, 21638),      //帕劳群岛
                                                    new Vector3(-21032, 320.5f, 53319)       //关岛
                        };
}
