/*
 * Drives a fuel gauge needle: Loader fits a straight line from the plane's maximum oil to a needle
 * angle, and Update then rotates the needle to the live oil of PassengerPlane.instance every
 * frame.
 */
using UnityEngine;

public class UIOil : MonoBehaviour
{
	public Transform oilPointer;
	
	private float maxOil;
	private float k;
	private float b;
    private float oil;
    private float currentAnglez;
    public float originAnglez = 540;
    public float maxAnglez = 205;

    public void Loader()
    {
        maxOil = PlaneData.GetPassengerMaxOil(GameData.currentPassengerPlane, GameData.readPassengerPlaneLevelId(GameData.currentPassengerPlane));
        b = originAnglez;
        // With the default angles and maxOil 100, k is -3.35, so oil 100 gives 205 and oil 50
        // gives 372.5.
        k = (maxAnglez - originAnglez) / maxOil;
        oilPointer.transform.localEulerAngles = new Vector3(0, 0, maxAnglez);
    }
    private void Update()
    {
        if (PassengerPlane.instance !=null)
        {
            oil = PassengerPlane.instance.oil;
            currentAnglez = k * oil + b;
            oilPointer.transform.localEulerAngles = new Vector3(0, 0, currentAnglez);
        }
    }

    public void Reset()
    {
        oilPointer.transform.localEulerAngles = new Vector3(0, 0, maxAnglez);
    }
}
