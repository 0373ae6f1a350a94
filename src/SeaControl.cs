/*
 * On start, loads one of two home-screen sea prefabs from Resources according to device quality,
 * parents it here, and places it at the origin or 403.5 units lower.
 */
using UnityEngine;

public class SeaControl : MonoBehaviour
{
    private GameObject sea;

	void Start ()
    {
        if (GameData.readIsGoodDevice())
        {
            sea = Instantiate(Resources.Load("gameResource/normalSeaOnHome")) as GameObject;
            sea.transform.parent = this.transform;
            sea.transform.position = Vector3.zero;
        }
        else
        {
            sea = Instantiate(Resources.Load("gameResource/seaSmallDeviceOnHome")) as GameObject;
            sea.transform.parent = this.transform;
            sea.transform.position = new Vector3(0, -403.5f, 0);
        }
	}
}
