/*
 * Groups one battle task's settings, limits and rewards as public fields.
 */
using UnityEngine;

public struct BattleTask
{
	public int levelID;
	public int taskID;
	public string title;
	/// <summary>
	/// Arrays here are shared, not duplicated, when a BattleTask value is copied.
	/// </summary>
	public int[] airports;
	public int pathID;
	public int ringCount;
	public float maxTime;
	public string description;
	public int reward_cash;
	public int reward_xp;
	public float masterTime;
	public int masterReward_cash;
	public float require_speed;

    public int hit_rate;
    public int goalNum;
    public int distance;

    public Vector3[] goalsPoint;
}
