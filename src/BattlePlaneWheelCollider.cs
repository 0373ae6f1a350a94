/*
 * Handles the landing gear's triggers. Touching a runway lands the plane and marks which of
 * thirteen airports it is on, leaving a runway clears that mark and reports the exit, and any
 * collider outside a fixed list of marker tags destroys the plane. A runway is identified only by
 * the trigger object's name; an unknown name sets no flag but still counts as a landing.
 */
using System;
using UnityEngine;

public class BattlePlaneWheelCollider : MonoBehaviour 
{
	void OnTriggerEnter(Collider other) 
	{
		if(BattlePlane.instance != null)
		{
			if(other.tag.CompareTo("RunWay") == 0)
			{
				// A touchdown from the air, or once landing was requested, puts the plane on the
				// runway; the request is cleared right after.
				if(!BattlePlane.instance.isOnRunway || BattlePlane.instance.isWill_landing)
				{
					BattlePlane.instance.setOnRunway();
					BattlePlane.instance.setLanding();
					BattlePlane.instance.CancleWillLanding();
				}
				//begin 设置是降落在哪个机场。
				switch(other.name)
				{
				case "maleRunway":
					BattlePlane.instance.getAirport[0] = true;
					break;
				case "beijingRunway":
					BattlePlane.instance.getAirport[1] = true;
					break;
				case "dubaiRunway":
					BattlePlane.instance.getAirport[2] = true;
					break;
				case "atlantaRunway":
					BattlePlane.instance.getAirport[3] = true;
					break;
				case "island1Runway":
					BattlePlane.instance.getAirport[4] = true;
					break;
				case "munichRunway":
					BattlePlane.instance.getAirport[5] = true;
					break;
				case "tokyoRunway":
					BattlePlane.instance.getAirport[6] = true;
					break;
				case "londonRunway":
					BattlePlane.instance.getAirport[7] = true;
					break;
				case "island2Runway":
					BattlePlane.instance.getAirport[8] = true;
					break;
				case "island3Runway":
					BattlePlane.instance.getAirport[9] = true;
					break;
				case "island4Runway":
					BattlePlane.instance.getAirport[10] = true;
					break;
				case "island5Runway":
					BattlePlane.instance.getAirport[11] = true;
					break;
				case "island6Runway":
					BattlePlane.instance.getAirport[12] = true;
					break;
				}
			}
			else if(other.transform.tag.CompareTo("Ring") != 0 && other.transform.tag.CompareTo("TargetRing") != 0 && other.transform.tag.CompareTo("Goal") != 0 && other.tag.CompareTo("Start") != 0 && other.tag.CompareTo("FlyMark") != 0 && other.tag.CompareTo("TurnMark") != 0 && other.name.CompareTo("self") != 0)
			{
				BattlePlane.instance.OnPlaneDestroy();
			}
		}
	}

	void OnTriggerExit(Collider other) 
	{
		if(BattlePlane.instance != null && other.tag.CompareTo("RunWay") == 0)
		{
			//设置为不在降落中
			switch(other.name)
			{
			case "maleRunway":
				BattlePlane.instance.getAirport[0] = false;
				break;
			case "beijingRunway":
				BattlePlane.instance.getAirport[1] = false;
				break;
			case "dubaiRunway":
				BattlePlane.instance.getAirport[2] = false;
				break;
			case "atlantaRunway":
				BattlePlane.instance.getAirport[3] = false;
				break;
			case "island1Runway":
				BattlePlane.instance.getAirport[4] = false;
				break;
			case "munichRunway":
				BattlePlane.instance.getAirport[5] = false;
				break;
			case "tokyoRunway":
				BattlePlane.instance.getAirport[6] = false;
				break;
			case "londonRunway":
				BattlePlane.instance.getAirport[7] = false;
				break;
			case "island2Runway":
				BattlePlane.instance.getAirport[8] = false;
				break;
			case "island3Runway":
				BattlePlane.instance.getAirport[9] = false;
				break;
			case "island4Runway":
				BattlePlane.instance.getAirport[10] = false;
				break;
			case "island5Runway":
				BattlePlane.instance.getAirport[11] = false;
				break;
			case "island6Runway":
				BattlePlane.instance.getAirport[12] = false;
				break;
			}
			BattlePlane.instance.setExitRunway();
		}
	}
}
