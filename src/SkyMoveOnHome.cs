/*
 * Spins the home-screen sky about the y axis at skyRotateSpeed, zeroing its x and z rotation.
 */
using UnityEngine;

public class SkyMoveOnHome : MonoBehaviour
{
    public float skyRotateSpeed;
    private float angley;

    void Update()
    {
        angley = transform.eulerAngles.y;

        angley -= skyRotateSpeed * PlaneShowGameManager.deltaTime;

        transform.eulerAngles = new Vector3(0, angley, 0);
    }
}
