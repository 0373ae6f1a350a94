/*
 * Moves the fog sideways with the active plane by adding the plane's deltaMove x and z after each
 * frame's updates, leaving y alone. The battle plane is used when both exist.
 */
using UnityEngine;

public class FogFollow : MonoBehaviour {
	public static FogFollow instance;
	private float posx;
	private float posy;
	private float posz;
	private Vector3 originPos;
	private Transform myTransform;
	void Awake()
	{
		instance = this;
		myTransform = transform;
	}
	void OnDestroy()
	{
		instance = null;
	}
	// Use this for initialization
	void Start () {
		posx = transform.position.x;
		posy = transform.position.y;
		posz = transform.position.z;
		originPos = transform.position;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		if(BattlePlane.instance != null)
		{
			posx += BattlePlane.instance.deltaMove.x;
			posy = myTransform.position.y;
			posz += BattlePlane.instance.deltaMove.z;
			myTransform.position = new Vector3(posx,posy,posz);
		}
		else if(PassengerPlane.instance != null)
		{
			posx += PassengerPlane.instance.deltaMove.x;
			posy  = myTransform.position.y;
			posz += PassengerPlane.instance.deltaMove.z;
			myTransform.position = new Vector3(posx,posy,posz);
		}
	}
	
	/// <summary>
	/// Restores the start position and resets the x and z totals, which would otherwise reapply the
	/// old offset on the next frame.
	/// </summary>
	public void Reset()
	{
		transform.position = originPos;
		posx = originPos.x;
		posz = originPos.z;
	}
}
