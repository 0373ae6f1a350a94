/*
 * Keeps the sea plane under the active aircraft, passenger or battle, at a height set by device
 * quality. It scrolls the material's texture offset against the aircraft's movement so the water
 * appears to pass below. Init, run from Start, Loader or Reset, zeroes the offsets and reads the
 * sea's size.
 */
using UnityEngine;

public class Sea : MonoBehaviour {
    private float offsetx;
    private float offsety;
    public Vector2 ratio;

    private float leftBound;
    private float rightBound;
    private float upBound;
    private float downBound;
    private float width;
    private float length;

    private float seaHeight;

    void Start()
    {
        Init();
    }

    void Init()
    {
        offsetx = 0;
        offsety = 0;
		width = renderer.bounds.size.x;
        length = renderer.bounds.size.z;
        ratio = Vector2.one;
        if (GameData.readIsGoodDevice())
        {
            seaHeight = 0;
        }
        else
        {
            seaHeight = -403.5f;
        }
    }

    public void Loader()
    {
        Init();
    }

    void LateUpdate()
    {
        if (TaskData.isPassengerTask)
        {
            if (PassengerPlane.instance != null)
            {
                // The offset change is -delta * ratio * 500 / size: with width 10000, ratio 1 and
                // a move of 20, offsetx drops by 1.
                offsetx -= PassengerPlane.instance.deltaMove.x * ratio.x * 500f / width;
                offsety -= PassengerPlane.instance.deltaMove.z * ratio.y * 500f / length;
                transform.position = new Vector3(PassengerPlane.instance.transform.position.x, seaHeight, PassengerPlane.instance.transform.position.z);
            }
        }
        else
        {
            if (BattlePlane.instance != null)
            {
                offsetx -= BattlePlane.instance.deltaMove.x * ratio.x * 500f / width;
                offsety -= BattlePlane.instance.deltaMove.z * ratio.y * 500f / length;
                transform.position = new Vector3(BattlePlane.instance.transform.position.x, seaHeight, BattlePlane.instance.transform.position.z);
            }
        }

        // Changes the shared material, so every renderer using it scrolls too.
        renderer.sharedMaterial.mainTextureOffset = new Vector2(offsetx, offsety); //change offset on mouse & touch
    }

    public void Reset()
    {
        Loader();
    }
}
