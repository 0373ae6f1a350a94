/*
 * Counts elapsed scaled game seconds in hasPassTime while running; StopCountTime pauses it,
 * StartCountTime and ContinueCountTime resume it, and Reset zeroes and restarts it.
 */
using UnityEngine;

public class PassengerPlaneTime : MonoBehaviour {

	public float hasPassTime;
	private bool isRunning = true;
	
	void Start()
	{
		hasPassTime = 0f;
	}
	
	void Update()
	{
		if(isRunning)
		{
			hasPassTime += Time.deltaTime;
		}
	}
	
	public void StartCountTime()
	{
		isRunning = true;
	}
	
	public void ContinueCountTime()
	{
		isRunning = true;
	}
	
	public void StopCountTime()
	{
		isRunning = false;
	}
	
	public void Reset()
	{
		isRunning = true;
		hasPassTime = 0f;
	}
}
