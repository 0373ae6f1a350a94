/*
 * Each late update moves the sky to 500 units below the active aircraft's x and z, following the
 * passenger plane in passenger tasks and the battle plane otherwise.
 */
using UnityEngine;

public class Sky : MonoBehaviour {

    void LateUpdate()
    {
        if (TaskData.isPassengerTask)
        {
            if (PassengerPlane.instance != null)
            {
                transform.position = new Vector3(PassengerPlane.instance.transform.position.x, -500, PassengerPlane.instance.transform.position.z);
            }
        }
        else
        {
            if (BattlePlane.instance != null)
            {
                transform.position = new Vector3(BattlePlane.instance.transform.position.x, -500, BattlePlane.instance.transform.position.z);
            }
        }
    }
}
