/*
 * Moves the object forward along world z once StartFlyEnter is called, speeding up every frame.
 * When it reaches maxPosz it unloads assets and loads the passenger or battle level, chosen by
 * TaskData.isPassengerTask.
 */
using UnityEngine;

public class CameraFlyEnterOnTaskPreview : MonoBehaviour {

	public static CameraFlyEnterOnTaskPreview instance;
	private bool runnning;
	public float startSpeed;
	public float acceleration;
	private float currentSpeed;
	float posz;
	public float maxPosz;
	void Awake()
    {
        instance = this;
    }
    void OnDestroy()
    {
        instance = null;
    }
	// Use this for initialization
	void Start () {
		currentSpeed = startSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		if(runnning)
		{
			posz = transform.position.z;
			// Speed rises before the move, so with startSpeed 0, acceleration 10 and a 0.1 s
			// frame, speed becomes 1 and the object moves 0.1 units.
			currentSpeed+=acceleration*Time.deltaTime;
			posz += currentSpeed*Time.deltaTime;
			transform.position = new Vector3(0,0,posz);

			if(posz>= maxPosz)
			{
				runnning = false;
				UnLoadSceneOnPreview.unloadAssets();
				if(TaskData.isPassengerTask)
					Loading.LoadLevel("4.level1");
				else
					Loading.LoadLevel("3.level2");
			}
		}
	}

	public void StartFlyEnter()
	{
		runnning = true;
	}
}
