/*
 * Scrolls the shared material's texture sideways by half the squared length of the plane's
 * deltaMove, scaled by the texture's x tiling. Every renderer that shares the material scrolls
 * with it.
 */
using UnityEngine;

public class TrailUV : MonoBehaviour
{
	private Vector2 ratio;
	private float width;
	private float length;
	private float offsetx;
	private float offsety;

	public float gasSpeedRatio;

	void Start ()
	{
		offsetx=0;
		offsety=0;
		width=renderer.bounds.size.x;
		length=renderer.bounds.size.y;
		ratio=renderer.sharedMaterial.mainTextureScale;
	}
	void Update ()
	{
		offsetx-=BattlePlane.instance.deltaMove.sqrMagnitude*ratio.x*0.5f;
		renderer.sharedMaterial.mainTextureOffset=new Vector2(offsetx,offsety);
	}
}
