/*
 * Scales GUI from an 800x480 reference layout to the actual screen. Awake stores the x and y
 * ratios in the static screenScale, which UITask also uses, and rescales this object's own
 * guiTexture pixelInset if it has one.
 */
using UnityEngine;

public class UIadjustScreen : MonoBehaviour
{
    public static float standard_width = 800f;
    public static float standard_height = 480f;

    private float newPosx;
    private float newPosy;
    private float newWidth;
    private float newHeight;

    public static Vector2 screenScale;
    
    void Awake()
    {

        // On a 1600x960 screen the scale is (2, 2), so an inset of (10, 20, 100, 50) becomes (20,
        // 40, 200, 100).
        float scalex = Screen.width / standard_width;
        float scaley = Screen.height / standard_height;

        screenScale = new Vector2(scalex, scaley);  


        if (guiTexture)
        {
            newPosx = guiTexture.pixelInset.x * screenScale.x;
            newPosy = guiTexture.pixelInset.y * screenScale.y;
            newWidth = guiTexture.pixelInset.width * screenScale.x;
            newHeight = guiTexture.pixelInset.height * screenScale.y;
            guiTexture.pixelInset = new Rect(newPosx, newPosy, newWidth, newHeight);
        }
    }
}
