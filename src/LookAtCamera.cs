/*
 * Turns the object every frame so it faces the main camera.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    void Update()
    {
        transform.LookAt(Camera.mainCamera.transform);
    }
}
