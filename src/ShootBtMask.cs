/*
 * Drains a GUI texture mask from a full height to zero over the rocket's active time. The full
 * height is the inspector height scaled by the screen scale. activeRocket has to be called once
 * per frame, because each call only removes that frame's share; showMask refills the mask and
 * hideMask empties it.
 */
using UnityEngine;

public class ShootBtMask : MonoBehaviour {

    public float standardHeight;

    float height;

    float activeTime;

    void Start()
    {
        height = standardHeight * UIadjustScreen.screenScale.y;

        activeTime = GameManager.instance.uiCtrl.uiplayBattle.rocketActiveTime;
    }

    public void showMask()
    {
        guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x, guiTexture.pixelInset.y, guiTexture.pixelInset.width, height);
    }

    public void activeRocket()
    {
        float speed = 0;
        float currHeight = guiTexture.pixelInset.height;
        // An active time below 0.01 would give an enormous or infinite speed, so the mask is shown
        // at full height instead.
        if(activeTime>=0.01f)
		{
            // For example, a height of 100 and an active time of 2 give 50 pixels per second,
            // which at 60 fps trims about 0.83 pixels per call.
            speed = height / activeTime;
            currHeight -= speed * Time.deltaTime;
            if (currHeight < 0)
            {
                currHeight = 0;
            }
            guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x, guiTexture.pixelInset.y, guiTexture.pixelInset.width,currHeight);
		} else
		{
			showMask();
		}
    }

    public void hideMask()
    {
        guiTexture.pixelInset = new Rect(guiTexture.pixelInset.x, guiTexture.pixelInset.y, guiTexture.pixelInset.width, 0);
    }
}
