/*
 * Publishes the most recently awakened instance through the static field.
 */
using UnityEngine;

public class EnergyTiming : Timer {
	
	
	public static EnergyTiming instance;
	void Awake()
	{
		instance = this;
	}
}
