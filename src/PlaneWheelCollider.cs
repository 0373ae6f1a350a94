/*
 * Reports landing-gear trigger contacts to PassengerPlane.instance. Touching a RunWay-tagged
 * collider puts the plane into landing state if it was airborne or about to land. It also sets
 * that runway's getAirport flag, chosen by object name, and leaving clears the flag and calls
 * setExitRunway. Any other tag besides Goal and CurrentGoal destroys the plane, so the wheels may
 * touch only runways and goals.
 */
using UnityEngine;

public class PlaneWheelCollider : MonoBehaviour 
{
	void OnTriggerEnter(Collider other)
	{
		if(PassengerPlane.instance != null)
		{
			if(other.tag.CompareTo("RunWay") == 0)
			{
				//遇到跑道的一系列操作，一般而言都会使飞机在跑道上，并开始降落
				if(!PassengerPlane.instance.isOnRunway || PassengerPlane.instance.isWill_landing)
				{
					PassengerPlane.instance.setOnRunway();
					PassengerPlane.instance.setLanding();
					PassengerPlane.instance.CancleWillLanding();
					PassengerPlane.instance.setLandingMomment();
				}	
				// Each runway object name maps to a fixed getAirport index from 0 to 12; an
				// unlisted name sets no flag but still counts as runway contact above.
				switch(other.name)
				{
				case "maleRunway":
					PassengerPlane.instance.getAirport[0] = true;
					break;
				case "beijingRunway":
					PassengerPlane.instance.getAirport[1] = true;
					break;
				case "dubaiRunway":
					PassengerPlane.instance.getAirport[2] = true;
					break;
				case "atlantaRunway":
					PassengerPlane.instance.getAirport[3] = true;
					break;
				case "island1Runway":
					PassengerPlane.instance.getAirport[4] = true;
					break;
				case "munichRunway":
					PassengerPlane.instance.getAirport[5] = true;
					break;
				case "tokyoRunway":
					PassengerPlane.instance.getAirport[6] = true;
					break;
				case "londonRunway":
					PassengerPlane.instance.getAirport[7] = true;
					break;
				case "island2Runway":
					PassengerPlane.instance.getAirport[8] = true;
					break;
				case "island3Runway":
					PassengerPlane.instance.getAirport[9] = true;
					break;
				case "island4Runway":
					PassengerPlane.instance.getAirport[10] = true;
					break;
				case "island5Runway":
					PassengerPlane.instance.getAirport[11] = true;
					break;
				case "island6Runway":
					PassengerPlane.instance.getAirport[12] = true;
					break;
				default:
					break;
				}
			}
			else if(other.tag.CompareTo("Goal") != 0 && other.tag.CompareTo("CurrentGoal") != 0)
			{
				PassengerPlane.instance.OnPlaneDestroy();
			}
			
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		if(PassengerPlane.instance != null)
		{
			if(other.tag.CompareTo("RunWay") == 0)
			{
				switch(other.name)
				{
				case "maleRunway":
					PassengerPlane.instance.getAirport[0] = false;
					break;
				case "beijingRunway":
					PassengerPlane.instance.getAirport[1] = false;
					break;
				case "dubaiRunway":
					PassengerPlane.instance.getAirport[2] = false;
					break;
				case "atlantaRunway":
					PassengerPlane.instance.getAirport[3] = false;
					break;
				case "island1Runway":
					PassengerPlane.instance.getAirport[4] = false;
					break;
				case "munichRunway":
					PassengerPlane.instance.getAirport[5] = false;
					break;
				case "tokyoRunway":
					PassengerPlane.instance.getAirport[6] = false;
					break;
				case "londonRunway":
					PassengerPlane.instance.getAirport[7] = false;
					break;
				case "island2Runway":
					PassengerPlane.instance.getAirport[8] = false;
					break;
				case "island3Runway":
					PassengerPlane.instance.getAirport[9] = false;
					break;
				case "island4Runway":
					PassengerPlane.instance.getAirport[10] = false;
					break;
				case "island5Runway":
					PassengerPlane.instance.getAirport[11] = false;
					break;
				case "island6Runway":
					PassengerPlane.instance.getAirport[12] = false;
					break;
				default:
					break;
				}
				// Called on every runway exit, even for names not in the table.
				PassengerPlane.instance.setExitRunway();
			}
		}
	}
}
