/*
 * Places 13 airport objects at AirportAndPlaneData.airportPos and logs each pair's distance once
 * (j > i), numbering airports from 1.
 */
using UnityEngine;

public class test : MonoBehaviour {
	public GameObject[] airPorts = new GameObject[13];
	// Use this for initialization
	void Start () {
		
		for(int i = 0; i < 13; i++)
		{
			airPorts[i].transform.position = AirportAndPlaneData.airportPos[i];
		}
		
		
		for(int i = 0; i < airPorts.Length; i++)
		{
			for(int j = i + 1; j < airPorts.Length; j++)
			{
				Debug.Log(i + 1 + " to " + (j + 1) +" distance: | " + Vector3.Distance(airPorts[i].transform.position,airPorts[j].transform.position));
			}
		}
	}
	
	
}
