/*
 * Poses the earth globe and the two plane models for the task preview. changeCurrentTask picks a
 * layout by task kind and type, and the show methods reparent and toggle the planes and set
 * wantedEulerAngle. Update then turns the earth toward that angle. The layouts read TaskData's
 * task arrays and the TaskPreview singleton, so task data must be built first. In the spiral and
 * fly-land layouts, only the plane for the current task kind stays active.
 */
using UnityEngine;

public class EarthAndPlaneControl : MonoBehaviour {

	public static EarthAndPlaneControl instance;

	public const int randomPosNum = 6;
	public Transform planeHolderWhenSpiral;
	public Transform planeHolderWhenFlyLand;

	public Transform passengerPlane;
	public Transform battlePlane;

	public Transform earth;

	public Transform forceLandingIcon;

	public float earthRotateSpeed;
	Quaternion currentRotation;
	Quaternion wantedRotation;

	public bool earthGetWantedRotation;

	/// <summary>
	/// This array and planeHolderPos, planeHolderRotation, planePos and planeRotation are all read
	/// with one random index, so entry k of each forms one matching layout.
	/// </summary>
	public Vector3[] earthRandomRotation = new Vector3[randomPosNum];

	public Vector3[] planeHolderPos = new Vector3[randomPosNum];
	public Vector3[] planeHolderRotation = new Vector3[randomPosNum];
	public Vector3[] planePos = new Vector3[randomPosNum];
	public Vector3[] planeRotation = new Vector3[randomPosNum];

	/// <summary>
	/// Entries are used in order as the force-landing icon's local position, Euler angles and
	/// scale.
	/// </summary>
	public Vector3[] forceLandingIconTranform = new Vector3[3];

	public Vector3[] earthRotationWhenFlyLand = new Vector3[14];

	void Awake()
    {
        instance = this;
    }

	void OnDestroy()
	{
		instance = null;
	}

	/// <summary>
	/// Target the earth turns toward; the show methods and setEarthAndPlaneTranform set it.
	/// </summary>
	Vector3 wantedEulerAngle = Vector3.zero;
	// Update is called once per frame
	void Update () {
		if(!earthGetWantedRotation)
		{
			currentRotation = Quaternion.Euler(earth.transform.localEulerAngles);
			wantedRotation = Quaternion.Euler(wantedEulerAngle);
			// RotateTowards caps the turn at earthRotateSpeed degrees per second, so the earth
			// eases toward the target instead of snapping; once the target is reached, later
			// frames leave it there.
			earth.transform.localRotation = Quaternion.RotateTowards(currentRotation,wantedRotation,Time.deltaTime*earthRotateSpeed);
		}
	}

	/// <summary>
	/// Even IDs index passengerTask and odd IDs index battleTask, both by taskID/2, so ID 4 is
	/// passenger task 2 and ID 3 is battle task 1.
	/// </summary>
	public void changeCurrentTask(int taskID)
	{
		//hide others
		RouteController.instance.hideAll();

		// move earth to slove the problem of the order of plane in depth
		earthGetWantedRotation = false;
		//passenger task
		if(taskID%2 == 0)
		{
			//the first passenger task is to fly to the airport
			if(TaskData.passengerTask[taskID/2].taskID == 1)
			{
				showOnPlaneFlyLand();
			}
			//the 6th is to make enforced to land
			else if(TaskData.passengerTask[taskID/2].taskID == 6)
			{
				showForceLanding();
			}
			else
			{
				setEarthAndPlaneTranform(true);
			}
		}
		//battle task
		else
		{
			if(TaskData.battleTask[taskID/2].taskID == 7)
			{
				showOnPlaneFlyLand();
			}
			else
			{
				setEarthAndPlaneTranform(false);
			}
		}
	}

	public void setEarthAndPlaneTranform(bool isPassengerTask)
	{
		// Runs first because it zeroes both planes' local pose, which the lines below then
		// overwrite.
		showOnPlaneSpiral(isPassengerTask);
		
		// Integer Range excludes its upper bound, giving 0 to randomPosNum-1, and the same index
		// is used for every pose array.
		int randomIndex = UnityEngine.Random.Range(0,randomPosNum);
		wantedEulerAngle = earthRandomRotation[randomIndex];

		planeHolderWhenSpiral.transform.localPosition = planeHolderPos[randomIndex];
		planeHolderWhenSpiral.transform.localEulerAngles = planeHolderRotation[randomIndex];
		if(isPassengerTask)
		{
			passengerPlane.transform.localPosition = planePos[randomIndex];
			passengerPlane.transform.localEulerAngles = planeRotation[randomIndex];
		}
		else
		{
			battlePlane.transform.localPosition = planePos[randomIndex];
			battlePlane.transform.localEulerAngles = planeRotation[randomIndex];
		}
	}

	public void showOnPlaneSpiral(bool isPassenger)
	{
		//hide forcelanding and hideflylandplane
		planeHolderWhenFlyLand.gameObject.SetActiveRecursively(false);
		forceLandingIcon.gameObject.SetActiveRecursively(false);

		battlePlane.transform.parent = planeHolderWhenSpiral;
		passengerPlane.transform.parent = planeHolderWhenSpiral;
		//reset tranform
		battlePlane.transform.localPosition = Vector3.zero;
		battlePlane.transform.localEulerAngles = Vector3.zero;
		passengerPlane.transform.localPosition = Vector3.zero;
		passengerPlane.transform.localEulerAngles = Vector3.zero;

		// Recursive activation turns both child planes on, so the unused one has to be switched
		// off after it.
		planeHolderWhenSpiral.gameObject.SetActiveRecursively(true);
		if(isPassenger)
			battlePlane.gameObject.SetActiveRecursively(false);
		else
			passengerPlane.gameObject.SetActiveRecursively(false);
	}

	public void showOnPlaneFlyLand()
	{
		//hide forcelanding
		forceLandingIcon.gameObject.SetActiveRecursively(false);
		//hide spiral plane holder
		planeHolderWhenSpiral.gameObject.SetActiveRecursively(false);

		battlePlane.transform.parent = planeHolderWhenFlyLand;
		passengerPlane.transform.parent = planeHolderWhenFlyLand;
		//reset tranform
		battlePlane.transform.localPosition = Vector3.zero;
		battlePlane.transform.localEulerAngles = Vector3.zero;
		passengerPlane.transform.localPosition = Vector3.zero;
		passengerPlane.transform.localEulerAngles = Vector3.zero;
		planeHolderWhenFlyLand.gameObject.SetActiveRecursively(true);

		TaskPreview.instance.initCurrentTask(TaskData.isPassengerTask);
		if(TaskData.isPassengerTask)
		{
			battlePlane.gameObject.SetActiveRecursively(false);
			// Airport IDs are 1-based, so the first airport of the current passenger task selects
			// its entry minus one.
			wantedEulerAngle = earthRotationWhenFlyLand[TaskData.passengerTask[TaskData.currentPassengerTask].airports[0]-1];
		}
		else
		{
			passengerPlane.gameObject.SetActiveRecursively(false);
			wantedEulerAngle = earthRotationWhenFlyLand[13]; // 13 is the last entry
		}
	}

	public void showForceLanding()
	{
		forceLandingIcon.gameObject.SetActiveRecursively(true);
		// The icon becomes a child of the first airport's marker, so the local pose set below is
		// relative to that marker.
		forceLandingIcon.transform.parent = TaskPreview.instance.airportIcon[TaskData.passengerTask[TaskData.currentPassengerTask].airports[0]-1];
		//set tranform
		forceLandingIcon.transform.localPosition = forceLandingIconTranform[0];
		forceLandingIcon.transform.localEulerAngles = forceLandingIconTranform[1];
		forceLandingIcon.transform.localScale = forceLandingIconTranform[2];
		//hide plane
		planeHolderWhenFlyLand.gameObject.SetActiveRecursively(false);
		planeHolderWhenSpiral.gameObject.SetActiveRecursively(false);
		wantedEulerAngle = earthRotationWhenFlyLand[TaskData.passengerTask[TaskData.currentPassengerTask].airports[0]-1];
	}
}
