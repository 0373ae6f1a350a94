/*
 * Provides the shared close control for the settings and energy panels. A click or Escape clears
 * uictrl's energyCauseShop and stateDetect flags, hides and forgets any open UISetting and
 * UIEnergy panel, destroys this frame, and returns PlaneShowGameManager to GameState.state.
 */
using UnityEngine;

public class UISettingPublic : MonoBehaviour
{
    public Button close;
    public UIPlanShowController uictrl;
    public static UISettingPublic instance;

    void Awake()
    {
        instance = this;
        close.BtCamera = PlaneShowGameManager.instance.mainCamera;
        uictrl = PlaneShowGameManager.instance.uicontroller;
    }

    void OnDestroy()
    {
        instance = null;
    }

    void Update()
    {
        // Escape is read directly from Input, so it closes the panel even when the button was not
        // clicked.
        if (close.isClick || Input.GetKeyDown(KeyCode.Escape))
        {
            close.isClick = false;
            uictrl.energyCauseShop = false;
            uictrl.stateDetect = false;
            if (UISetting.instance != null)
            {
                UISetting.instance.Hide();
                UISetting.instance = null;
            }
            if (UIEnergy.instance != null)
            {
                UIEnergy.instance.Hide();
                UIEnergy.instance = null;
            }
            Hide();

            // This runs after this object's Destroy call, which Unity carries out at the end of
            // the frame, so the rest of Update still runs.
            PlaneShowGameManager.instance.SetState(GameState.state);

        }
    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        transform.position = Vector3.zero;
    }

    public void Hide()
    {
        // Clears isSetting on the controller before the frame is destroyed.
        uictrl.isSetting = false;
        gameObject.SetActiveRecursively(false);
        Destroy(gameObject);
    }
}
