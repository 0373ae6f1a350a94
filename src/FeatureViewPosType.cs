/*
 * Lists view placements, with values from MIDDLE at 0 to MIDDLE_SHORT at 4.
 */
using UnityEngine;

public enum FeatureViewPosType
{
	MIDDLE,
	LEFT,
	RIGHT,
	MIDDLE_LONG,
	MIDDLE_SHORT,
	
}
