/*
 * Plain data holders: an empty class and an airport record with positions.
 */
using UnityEngine;

class MapHelper
{
    public MapHelper() {
    
    }
}

struct AirPort
{
    public string name;
    public Vector3 pos;
    public Vector3 planeInitPos;
    public Vector3 planeInitAngle;

}
