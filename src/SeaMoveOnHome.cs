/*
 * Scrolls the home-screen sea texture along one axis at seaMoveSpeed, using PlaneShowGameManager's
 * frame time; on good devices it also sets the shared material's base and reflection colors.
 */
using UnityEngine;

public class SeaMoveOnHome : MonoBehaviour
{
    public float seaMoveSpeed;

    private float offsetx;
    private float offsety;

    private Color baseColor = new Color(0.0625f, 0.382f, 0.585f, 0.886f);
    private Color reflectColor = new Color(0.71f, 0.941f, 0.953f, 0.82f);

	void Start ()
    {
        offsetx = 0;
        offsety = 0;

        if (GameData.readIsGoodDevice())
        {
            gameObject.renderer.sharedMaterial.SetColor("_BaseColor", baseColor);
            gameObject.renderer.sharedMaterial.SetColor("_ReflectionColor", reflectColor);
        }
	}
	
	void Update ()
    {
        // offsetx stays 0, so only the vertical offset moves.
        offsety -= seaMoveSpeed * PlaneShowGameManager.deltaTime;

        renderer.sharedMaterial.mainTextureOffset = new Vector2(offsetx, offsety);
	}
}
