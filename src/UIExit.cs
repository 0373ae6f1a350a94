/*
 * Handles the exit confirmation. Yes saves the leave time in seconds, clears the first-play flag,
 * schedules a login reminder if notifications are on, and quits. No or Escape re-enables the
 * controller's buttons and closes the panel, except during a tutorial. Show moves the title and
 * button holders to a second layout when a small full-screen ad will appear.
 */
using UnityEngine;

public class UIExit : MonoBehaviour {

    public Button yes;
    public Button no;
    public Button moregames;
    public Transform pos1;
    public Transform pos2;
    public Transform pos1Title;
    public Transform pos2Title;
    public Transform posHolderBottom;
    public Transform posHolderTitle;

    public static UIExit instance;
    // Use this for initialization
    void Awake () {
        instance = this;
        yes.BtCamera = PlaneShowGameManager.instance.mainCamera;
        no.BtCamera = PlaneShowGameManager.instance.mainCamera;
        moregames.BtCamera = PlaneShowGameManager.instance.mainCamera;
  	}

    void OnDestroy()
    {
        instance = null;
    }

    // Update is called once per frame
	void Update () {
        if (moregames.isClick) {
            moregames.isClick = false;
            Platform.showMoreGames();
            return;
        }
        if (yes.isClick) {
            yes.isClick = false;
            // DateTime ticks are 100-nanosecond units, so dividing by 10,000,000 gives whole
            // seconds.
            GameData.leaveTime = System.DateTime.Now.Ticks / 10000000;
            GameData.setLeaveTime(GameData.leaveTime);
            GameData.saveData();
            GameData.isFirstPlay = false;
            GameData.setIsfirstPlay(false);
            GameData.saveData();
            if (GameData.isNotification)
            {
                Platform.setNotification((int)NotificationType.HintLogin, false, 259200000,"Plane Simulator", Platform.notification[(int)NotificationType.HintLogin]);
            }
            Application.Quit();
        }
        else if (no.isClick || Input.GetKeyDown(KeyCode.Escape))
        {
            // Unlike the other panels, this check needs TurtorialManager.instance to exist.
            if (!TurtorialManager.instance.isInTurtorial)
            {
                no.isClick = false;
                PlaneShowGameManager.instance.uicontroller.enableBt();
                Hide();
            }
        }
	}

    public void Show()
    {
        this.gameObject.SetActiveRecursively(true);
        transform.position = Vector3.zero;

        refreshLayout(Platform.willShowFullScreenSamll());
    }

    /// <summary>
    /// Reparents each holder and zeroes its local position, so it snaps onto the chosen anchor.
    /// </summary>
    private void refreshLayout(bool willShowAds)
    {
        if (willShowAds)
        {
            posHolderBottom.parent = pos2;
            posHolderBottom.localPosition = Vector3.zero;
            posHolderTitle.parent = pos2Title;
            posHolderTitle.localPosition = Vector3.zero;
            Platform.showFullScreenSmallExit();
        }
        else
        {
            posHolderBottom.parent = pos1;
            posHolderBottom.localPosition = Vector3.zero;
            posHolderTitle.parent = pos1Title;
            posHolderTitle.localPosition = Vector3.zero;
        }
    }

    public void Hide()
    {
        this.gameObject.SetActiveRecursively(false);
        // Hide also hides any small full-screen ad before the object is destroyed.
        Platform.hideFullScreenSmall();
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Called when the ad closes, to return to the layout used without an ad.
    /// </summary>
    public void onPlatfomFullScreenSmallClosed() { 
        refreshLayout(false);
    }
  
}
