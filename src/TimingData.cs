/*
 * Holds a timer's total, elapsed and remaining time as three separately set fields.
 */
using UnityEngine;

public struct TimingData
{
	public float allTime;        //总时间
	public float timePassed;   //流逝时间
	public float timeLeft;
}
