/*
 * Destroys the plane when a wing enters any trigger that is not tagged as a ring, goal, start,
 * takeoff or turn marker and is not named "self"; this includes runway contact.
 */
using UnityEngine;

public class BattlePlaneWingCollider : MonoBehaviour {
	
	void OnTriggerEnter(Collider other) 
	{
		if(BattlePlane.instance != null && other.transform.tag.CompareTo("Ring")!=0 && other.transform.tag.CompareTo("TargetRing")!=0 && other.transform.tag.CompareTo("Goal")!=0 && other.tag.CompareTo("Start")!=0 
			&& other.transform.tag.CompareTo("TurnMark")!=0 && other.transform.tag.CompareTo("FlyMark")!=0 && other.name.CompareTo("self")!=0)
		{
			BattlePlane.instance.OnPlaneDestroy();
		}
	}
	
}
