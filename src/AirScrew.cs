/*
 * Spins a propeller about its z axis at 600 to 1000 degrees per unit of GameManager.deltaTime,
 * scaled by the current plane's speed. Start overwrites any inspector value of maxRotateSpeed.
 */
using UnityEngine;

public	class AirScrew : MonoBehaviour {
	
	public float maxRotateSpeed;
	private float currentRotateSpeed;
	private float minRotateSpeed = 600;
	private float anglez;
	// Use this for initialization
	void Start () {
		maxRotateSpeed = 1000f;
		minRotateSpeed = 600;
		currentRotateSpeed = minRotateSpeed;
	}
	
	// Update is called once per frame
	void Update () {
		if(PassengerPlane.instance != null)
		{
			// Lerp clamps the fraction, so half of max speed gives 800 and anything past max gives
			// 1000. The passenger plane is used if both exist.
			currentRotateSpeed = Mathf.Lerp(minRotateSpeed,maxRotateSpeed,PassengerPlane.instance.fly_speed/PlaneData.GetPassengerMaxSpeed (GameData.currentPassengerPlane,GameData.passengerLevelId[GameData.currentPassengerPlane-1]));
		}
		else if(BattlePlane.instance != null)
		{
			currentRotateSpeed = Mathf.Lerp(minRotateSpeed,maxRotateSpeed,BattlePlane.instance.showSpeed/PlaneData.GetBattleMaxSpeed(GameData.currentBattlePlane,GameData.battlePlaneLevelId[GameData.currentBattlePlane-1]));
		}
		anglez = transform.eulerAngles.z;
		anglez -= currentRotateSpeed*GameManager.deltaTime;
		if(anglez <-360)
		{
			anglez +=360;
		}
		transform.eulerAngles = new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,anglez);
	}
}
