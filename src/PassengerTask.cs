/*
 * Holds one passenger task's airports, distance, oil need and rewards as plain public fields.
 */
using UnityEngine;

public struct PassengerTask
{
    public int levelID;
    public int taskID;
    public string title;
    public int[] airports;
    public int distance;
    public string description;
    public int reward_cash;
    public int reward_xp;
	public int require_oil;
    public int goalNum;
}
