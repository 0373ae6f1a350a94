/*
 * Runs a settings panel that switches music, sound, notifications, and joystick versus tilt
 * (gravity) steering. Show loads the on/off textures and paints every switch from GameData, so it
 * must run before a click is handled, or the switches get null textures. Update polls each
 * button's isClick flag, clears it, flips the GameData setting, saves, and repaints that switch.
 * Awake reads PlaneShowGameManager.instance.mainCamera, so that manager must already exist. The
 * static instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;

public class UISetting : MonoBehaviour
{
    public Button musicSwitch;
    public Button soundSwitch;
    public Button gravitySwitch;
    public Button joySwitch;
    public Button notificationSwitch;


    /// <summary>
    /// These stay null until Show loads them.
    /// </summary>
    Texture off;
    Texture on;

    /// <summary>
    /// Only one texture from each enable/disable pair is held at a time. setJoy and setGravity null
    /// the other pair before UnloadUnusedAssets so those textures can be released.
    /// </summary>
    Texture enableJoy;
    Texture enableGravity;
    Texture disableJoy;
    Texture disableGravity;


    /// <summary>
    /// UISettingPublic hides the panel through this reference and then sets it to null.
    /// </summary>
    public static UISetting instance;
	
	void Awake()
	{
        instance = this;
        musicSwitch.BtCamera = PlaneShowGameManager.instance.mainCamera;
        soundSwitch.BtCamera = PlaneShowGameManager.instance.mainCamera;
        gravitySwitch.BtCamera = PlaneShowGameManager.instance.mainCamera;
        joySwitch.BtCamera = PlaneShowGameManager.instance.mainCamera;
        notificationSwitch.BtCamera = PlaneShowGameManager.instance.mainCamera;
    }
	
	void OnDestroy()
	{
        instance = null;
    }
	
	// Update is called once per frame
	void Update () {
        // The else-if chain handles at most one switch per frame, checked in this order.
        if (musicSwitch.isClick)
        {
            musicSwitch.isClick = false;
            if (GameData.isMusic)
            {
                GameData.setMusic(false);
                GameData.saveData();
                musicSwitch.guiTexture.texture = off;
                // AudioController may not exist, so the menu music is only stopped or played when
                // an instance is present.
                if (MonoInstance<AudioController>.instance != null)
                {
                    MonoInstance<AudioController>.instance.stop(AudioType.Menu);
                }

            }
            else
            {
                GameData.setMusic(true);
                GameData.saveData();
                musicSwitch.guiTexture.texture = on;
                if (MonoInstance<AudioController>.instance != null)
                {
                    MonoInstance<AudioController>.instance.play(AudioType.Menu);
                }
            }

        }
        else if (soundSwitch.isClick)
        {
            soundSwitch.isClick = false;
            if (GameData.isSound)
            {
                GameData.setSound(false);
                GameData.saveData();
                soundSwitch.guiTexture.texture = off;
            }
            else
            {
                GameData.setSound(true);
                GameData.saveData();
                soundSwitch.guiTexture.texture = on;
            }
        }
        else if (notificationSwitch.isClick)
        {
            notificationSwitch.isClick = false;

            if (GameData.isNotification)
            {
                GameData.setNotification(false);
                GameData.saveData();
                notificationSwitch.guiTexture.texture = off;
                // Turning notifications off cancels every scheduled notification; turning them on
                // below schedules each one again.
                Platform.cancleAllNotification();

            }
            else
            {
                GameData.setNotification(true);
                GameData.saveData();
                notificationSwitch.guiTexture.texture = on;

                long timeLeftMs, alerttime;

              

                // The cast applies to GetTimeLeft() before the multiply, so fractional seconds are
                // dropped: 12.7 s becomes 12 and then 12000 ms.
                timeLeftMs = (long)EnergyTiming.instance.GetTimeLeft() * (1000);

                alerttime = timeLeftMs;

                if (alerttime < 0)
                {
                    alerttime = 0;
                }

                Platform.setNotification((int)NotificationType.Energy, false, alerttime, "Plane Simulator", Platform.notification[(int)NotificationType.Energy]);
                Platform.setNotification((int)NotificationType.DailyReward, GameData.readHasGetTodayReward(), 0, "Plane Simulator", Platform.notification[(int)NotificationType.DailyReward]);
                // 3 * 24 * 60 * 60 * 1000 = 259,200,000 ms, which is three days and still fits in
                // an int.
                Platform.setNotification((int)NotificationType.HintLogin, false, 3 * 24 * 60 * 60 * 1000, "Plane Simulator", Platform.notification[(int)NotificationType.HintLogin]);


                timeLeftMs = (long)SaleTiming.instance.GetTimeLeft() * (1000);
                // The sale notice is aimed six hours before the sale ends. With 10 h left,
                // 36,000,000 - 21,600,000 = 14,400,000 ms, so it fires 4 h from now.
                alerttime = timeLeftMs - (6 * 60 * 60 * 1000);
                // If fewer than six hours remain but the sale is still running, the notice fires
                // when the sale ends instead. With 2 h left, alerttime becomes 7,200,000.
                if (alerttime < 0 && timeLeftMs > 0 && GameData.isOnSale)
                {
                    alerttime = timeLeftMs;
                }

                // No sale notice is scheduled when there is no sale or no time left.
                if (alerttime > 0 && GameData.isOnSale)
                {
                    Platform.setNotification((int)NotificationType.Sale, false, alerttime, "Plane Simulator", Platform.notification[(int)NotificationType.Sale]);
                }
            }
        }
        else if (gravitySwitch.isClick)
        {
            gravitySwitch.isClick = false;
            setGravity();
        }
        else if (joySwitch.isClick)
        {
            joySwitch.isClick = false;

            setJoy();
            
        }

	}

    /// <summary>
    /// Selects joystick steering and shows its enabled texture next to the cleared tilt texture.
    /// Show calls this too, so opening the panel also saves GameData.
    /// </summary>
    void setJoy()
    {
        GameData.isGravityContrl = false;
        GameData.setGravity(false);

        enableJoy = Resources.Load("pictures/paused_joystick1") as Texture;
        disableGravity = Resources.Load("pictures/setting_accelerometer_clear") as Texture;
        disableJoy = null;
        enableGravity = null;
        // The textures just set to null can now be freed; GC.Collect forces the collection
        // immediately.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        joySwitch.guiTexture.texture = enableJoy;
        gravitySwitch.guiTexture.texture = disableGravity;

        GameData.saveData();
    }

    /// <summary>
    /// Mirror of setJoy: selects tilt steering, swaps which texture pair is loaded, frees the other
    /// pair and saves.
    /// </summary>
    void setGravity()
    {
        GameData.isGravityContrl = true;
        GameData.setGravity(true);

        disableJoy = Resources.Load("pictures/setting_joystick_clear") as Texture;
        enableGravity = Resources.Load("pictures/paused_accelerometer1") as Texture;
        enableJoy = null;
        disableGravity = null;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        joySwitch.guiTexture.texture = disableJoy;
        gravitySwitch.guiTexture.texture = enableGravity;

        GameData.saveData();
    }

    /// <summary>
    /// Activates the panel at the origin and loads the on/off textures before anything uses them.
    /// It then restores the steering mode from the stored value (readGravity, not isGravityContrl),
    /// paints the three toggles and shows the feature view in the middle.
    /// </summary>
    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        transform.position = Vector3.zero;

        on = Resources.Load("pictures/setting_on") as Texture;
        off = Resources.Load("pictures/setting_off") as Texture;


        if (GameData.readGravity())
        {
            setGravity();
        }
        else
        {
            setJoy();
        }

        if (GameData.isMusic)
        {
            musicSwitch.guiTexture.texture = on;
        }
        else
        {
            musicSwitch.guiTexture.texture = off;
        }

        if (GameData.isSound)
        {
            soundSwitch.guiTexture.texture = on;
        }
        else
        {
            soundSwitch.guiTexture.texture = off;
        }

        if (GameData.isNotification)
        {
            notificationSwitch.guiTexture.texture = on;
        }
        else
        {
            notificationSwitch.guiTexture.texture = off;
        }

        Platform.showFeatureView(FeatureViewPosType.MIDDLE);
    }

    /// <summary>
    /// Destroying the object ends in OnDestroy, which clears the static instance.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
        Platform.hideFeatureView();
        Destroy(gameObject);
    }
	
}
