using UnityEngine;

/// <summary>
/// Hangar models: one scene object per plane, a passenger array and a battle array indexed by
/// plane id-1. Only the model of the shown plane of each kind is active.
/// </summary>
public class UIPlaneManager : MonoBehaviour {
	public GameObject[] passengerPlanes = new GameObject[GameData.passengerPlaneNum];
	public GameObject[] battlePlanes = new GameObject[GameData.battlePlaneNum];
	
	public int showingPassengerPlane = 1;
	public int showingBattlePlane = 1;
	
	public void ShowPassengerPlane(int id)
	{
		showingPassengerPlane = id;
		passengerPlanes[id-1].SetActiveRecursively(true);
	}
	
	public void HidePassengerPlane()
	{
		passengerPlanes[showingPassengerPlane-1].SetActiveRecursively(false);
	}
	
	public void ShowBattlePlane(int id)
	{
		showingBattlePlane = id;
		battlePlanes[id-1].SetActiveRecursively(true);
	}
	
	public void HideBattlePlane()
	{
		battlePlanes[showingBattlePlane-1].SetActiveRecursively(false);
	}
}
