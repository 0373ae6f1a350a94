/*
 * Turns an object toward the main camera every frame, rotating only around the vertical axis.
 */
using UnityEngine;
public class BaziRotation:MonoBehaviour{
    void Update()
    {
        transform.LookAt(Camera.mainCamera.transform);
        transform.eulerAngles=new Vector3(0,transform.eulerAngles.y,0);
    }
}
