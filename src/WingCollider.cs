/*
 * Destroys the passenger plane when a wing trigger touches anything not tagged Body, Goal or
 * CurrentGoal.
 */
using UnityEngine;

public class WingCollider : MonoBehaviour {

	void OnTriggerEnter (Collider other) 
	{
		if(other.tag.CompareTo("Body") != 0 && other.tag.CompareTo("Goal") != 0 && other.tag.CompareTo("CurrentGoal") != 0)
		{
			PassengerPlane.instance.OnPlaneDestroy();
		}
	}
}
