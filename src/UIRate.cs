/*
 * A rating prompt. "Yes" stores that the player has rated, saves, and opens the platform rating
 * page while the dialog stays up. "No" or Escape, when no tutorial is running, saves all data,
 * resets time and returns to the menu. Show flags isShowRate and shows the platform feature view;
 * Hide removes that view and destroys the object, so each instance is used once.
 */
using UnityEngine;



public class UIRate : MonoBehaviour
{

    public Button yes;
    public Button no;

    /// <summary>
    /// Static handle, set in Awake and cleared in OnDestroy. Awake needs GameManager.instance to
    /// exist already.
    /// </summary>
    public static UIRate instance;
    void Awake()
    {
        instance = this;
        yes.BtCamera = GameManager.instance.cameraMain;
        no.BtCamera = GameManager.instance.cameraMain;

    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        if (yes.isClick)
        {
            yes.isClick = false;

            GameData.hasRate = true;
            GameData.setHasRate(true);
            GameData.saveData();
            Platform.rating();

        }
        else if (no.isClick || Input.GetKeyDown(KeyCode.Escape))
        {
            no.isClick = false;
            if (!MonoInstance<TurtorialManager>.instance.isInTurtorial)
            {
                onButtonClick();
            }
        }
    }
    //-----------------------------------------------------
    void onButtonClick()
    {
        GameData.saveData();
        GameData.saveAllData();
        GameManager.instance.ResetTime();
        GameManager.instance.Menu();

    }

    public void Show()
    {
        base.gameObject.SetActiveRecursively(true);
        GameManager.instance.isShowRate = true;
        transform.position = Vector3.zero;
        Platform.showFeatureView(FeatureViewPosType.MIDDLE);
    }
    public void Hide()
    {
        base.gameObject.SetActiveRecursively(false);
        Platform.hideFeatureView();
        Object.Destroy(base.gameObject);
    }

}
