/*
 * Scrolls a speed-line texture while a battle plane exists, and is shown or hidden by switching
 * its whole object on or off. FXManager checks isShow before calling Show or Hide. While the
 * object is inactive, LateUpdate does not run, so scrolling pauses.
 */
using UnityEngine;
///飞机加速时的光线效果

public class SpeedLine : MonoBehaviour {
    private float offsetx = 0;
    private float offsety = 0;
    Vector2 ratio = new Vector2();
    private float height;
	
	public static SpeedLine instance;
	
	public bool isShow = true;
	
	public float multiple = 5;

    private float originanglex = 0;
    private float originanglez = 0;


    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }


    void Start()
    {
        offsetx = 0;
        offsety = 0;
        height = renderer.bounds.size.y;
        ratio = renderer.sharedMaterial.mainTextureScale;
        originanglex = transform.eulerAngles.x;
        originanglez = transform.eulerAngles.z;
    }

    void LateUpdate()
    {
        if (BattlePlane.instance != null)
        {
            // Worked example: fly_speed 100, a step of 0.02, ratio.y 1 and multiple 5 add 100 ×
            // 0.02 × 1 × 0.0031 × 5 = 0.031 to the offset in one frame.
            offsety += BattlePlane.instance.fly_speed * GameManager.deltaTime * ratio.y * 0.0031f * multiple;
        }
        renderer.sharedMaterial.mainTextureOffset = new Vector2(offsetx, offsety);
    }

	
	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		isShow = true;
	}
	
	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
		isShow = false;
	}
}
