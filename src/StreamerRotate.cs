using UnityEngine;

public class StreamerRotate : MonoBehaviour {
	float tempy;
	public float rotateSpeed = 100;
	
	// Update is called once per frame
	void Update () {
	
		// Only yaw is kept; any X or Z rotation is cleared every frame.
		tempy = transform.eulerAngles.y;
				tempy += rotateSpeed * Time.deltaTime;
				
		transform.eulerAngles = new Vector3(0,tempy,0);
	}
}
