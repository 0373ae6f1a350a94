/*
 * Switches the main camera between swaying on the home page and riding the plane-show rig,
 * enabling one camera script and disabling the other. Other scripts reach it through the static
 * instance.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {

	public static CameraManager instance;

	public Transform mainCamera;

	void Awake () 
	{
		instance =  this;
	}

	void OnDestroy()
	{
		instance = null;
	}

	public void ToHome()
	{
		PlaneShowGameManager.instance.planeShowCamera.GetComponent<PlaneShowCamera>().enabled = false;
		HomeCamera hc = mainCamera.GetComponent<HomeCamera>();
		hc.enabled = true;
		mainCamera.parent = null;
		hc.Init();
	}

	public void ToPlaneShow()
	{
		PlaneShowCamera c = PlaneShowGameManager.instance.planeShowCamera;

		c.enabled = true;
		c.Init();
		// Parented under the rig, the main camera follows the rig's turns and height changes.
		mainCamera.parent = PlaneShowGameManager.instance.planeShowCamera.transform;
		if(PlaneShowCamera.isPassengerPlane)
		{
			PlaneShowGameManager.instance.planeShowCamera.ShowPassengerPlane();
		}
		else
		{
			PlaneShowGameManager.instance.planeShowCamera.ShowBattlePlane();
		}
		mainCamera.GetComponent<HomeCamera>().enabled = false;
	}
}
