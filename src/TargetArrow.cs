using UnityEngine;

/// <summary>
/// Bobs the arrow upward from the radar's origin height and yaws it to follow whichever plane
/// exists, each frame.
/// </summary>
public class TargetArrow : MonoBehaviour {

	public float translateSpeed;
	public float translateDistance;

	private bool isDown;
	private bool isUp = true;
	private Transform myTransform;
	private Vector3 arrowOriginPos;
	private float currentPosy;
	private float currentAngley;

	void Start () 
	{
		myTransform = transform;
	}
	
	void Update () 
	{
		// The origin is read in Update rather than in Start, so the radar singleton only has to
		// exist by the first frame, and the arrow follows the radar to each next airport.
        if (!TaskData.isPassengerTask)
        {
            arrowOriginPos = BattleRadar.instance.arrowOriginPos;
        }
        else {
            arrowOriginPos = Radar.instance.arrowOriginPos;
        }

		currentPosy = myTransform.position.y;
		if(isDown)
		{
			currentPosy -= translateSpeed * GameManager.deltaTime;
			if(currentPosy < arrowOriginPos.y)
			{
				isDown = false;
				isUp = true;
				currentPosy = arrowOriginPos.y;
			}
		}
		else if(isUp)
		{
			currentPosy += translateSpeed * GameManager.deltaTime;
			if(currentPosy > arrowOriginPos.y + translateDistance)
			{
				isDown = true;
				isUp = false;
				currentPosy = arrowOriginPos.y + translateDistance;
			}
		}

		// The passenger plane wins if both exist; with neither, the last yaw is kept.
		if(PassengerPlane.instance != null)
		{
			currentAngley = PassengerPlane.instance.transform.eulerAngles.y + 90;
		}
		else if(BattlePlane.instance != null)
		{
			currentAngley = BattlePlane.instance.transform.eulerAngles.y + 90;
		}
		
		myTransform.position = new Vector3(myTransform.position.x, currentPosy, myTransform.position.z);
		myTransform.eulerAngles = new Vector3(myTransform.eulerAngles.x, currentAngley, myTransform.eulerAngles.z);
	}
}
