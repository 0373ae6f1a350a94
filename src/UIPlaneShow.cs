/*
 * Drives the plane-display screen's overlay: on Awake it registers itself as the static instance,
 * gathers its child buttons and hands the main buttons to the game manager's UI controller. Show
 * picks the passenger or battle layout, fills in the speed, oil and durability figures for the
 * currently selected plane, and may pop up a low-energy notification. Escape returns to the home
 * page only when no tutorial, hint or plane change is active. Hide deactivates and destroys the
 * object, and OnDestroy then clears the static instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlaneShow : MonoBehaviour
{
    public Button               rightBt;
    public Button               leftBt;
    public Button               rightBt2;
    public Button               leftBt2;
    public Button               back;
    public Button               hanger;
    public Button               shop;
    public Button               task;
    public GUIText              speedValue;
    public GUIText              oilValue;
    public GUIText              durabilityValue;    
	public GUITexture			background;
	
    public GameObject           oil_picture;
    public bool                 isShow;

    public static UIPlaneShow   instance;

    public List<Button>         allBts = new List<Button>();
	[HideInInspector]
	public UIHintStartNotification	uihintStartNotification;
    /// <summary>
    /// Needs PlaneShowGameManager.instance and its uicontroller to exist already, because every
    /// line after the button scan dereferences them.
    /// </summary>
    void Awake()
    {
        instance = this;
        // Passing true includes inactive children, so DisableButton and EnableButton also reach
        // the buttons that Show has hidden.
        Button[] bts = GetComponentsInChildren<Button>(true);

        for (int i = 0; i < bts.Length; i++)
        {
            allBts.Add(bts[i]);
        }

        rightBt.BtCamera = PlaneShowGameManager.instance.mainCamera;
        leftBt.BtCamera = PlaneShowGameManager.instance.mainCamera;
        rightBt2.BtCamera = PlaneShowGameManager.instance.mainCamera;
        leftBt2.BtCamera = PlaneShowGameManager.instance.mainCamera;
        back.BtCamera = PlaneShowGameManager.instance.mainCamera;
        hanger.BtCamera = PlaneShowGameManager.instance.mainCamera;
        task.BtCamera = PlaneShowGameManager.instance.mainCamera;
        PlaneShowGameManager.instance.uicontroller.leftBt = leftBt;
        PlaneShowGameManager.instance.uicontroller.leftBt2 = leftBt2;
        PlaneShowGameManager.instance.uicontroller.rightBt = rightBt;
        PlaneShowGameManager.instance.uicontroller.rightBt2 = rightBt2;
        PlaneShowGameManager.instance.uicontroller.back = back;
        PlaneShowGameManager.instance.uicontroller.hanger = hanger;
        PlaneShowGameManager.instance.uicontroller.task = task;
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Entries are null-checked because a button collected in Awake may have been destroyed since,
    /// and Unity's overloaded null test then reports it as null.
    /// </summary>
    public void DisableButton()
    {
        for (int i = 0; i < allBts.Count; i++)
        {
            Button bt = allBts[i];
            if (bt != null)
            {
                bt.isAccepetInput = false;
            }
        }
    }

    public void EnableButton()
    {
        for (int i = 0; i < allBts.Count; i++)
        {
            Button bt = allBts[i];
            if (bt != null)
            {
                bt.isAccepetInput = true;
            }
        }
    }

    void Update()
    {
        // The conditions are checked left to right, so the tutorial flag is read first and the
        // plane-change flag last; any one of them set blocks the return to the home page.
        if (Input.GetKeyDown(KeyCode.Escape)
            && !MonoInstance<TurtorialManager>.instance.isInTurtorial
            && !PlaneShowGameManager.instance.uicontroller.isHint
            && !PlaneShowGameManager.instance.uicontroller.isHintStartNotification
            && !PlaneShowGameManager.instance.planeShowCamera.isChangePlane)
        {            
            PlaneShowGameManager.instance.SetState(GameState.State.HomePage);
        }
    }

    public void Show()
    {
        isShow = true;
        gameObject.SetActiveRecursively(true);
        transform.position = Vector3.zero;
        // While the camera reports a plane change in progress, the static flag is read inverted,
        // so the layout uses the opposite plane type to the one it currently names.
        bool curIsPassengerPlane = PlaneShowCamera.isPassengerPlane;
        if (PlaneShowGameManager.instance.planeShowCamera.isChangePlane)
        {
            curIsPassengerPlane = PlaneShowCamera.isPassengerPlane ? false : true;
        }
        // The passenger layout shows the right buttons and the oil readout, while the battle
        // layout shows the left buttons and hides oil; the two branches always set opposite
        // visibility.
        if (curIsPassengerPlane)
        {
            rightBt.gameObject.active = true;
            rightBt2.gameObject.active = true;
            leftBt.gameObject.active = false;
            leftBt2.gameObject.active = false;
            oilValue.gameObject.active = true;
            oil_picture.gameObject.active = true;
            int planeId = GameData.currentPassengerPlane;
            int levelId = GameData.readPassengerPlaneLevelId(planeId);
            oilValue.text = PlaneData.GetPassengerMaxOil(planeId, levelId).ToString();
            // Speed is multiplied by 3.6 and truncated by the int cast, e.g. 100.9 gives 363.24
            // and displays as 363km/h.
            int maxSpeed = (int)(PlaneData.GetPassengerMaxSpeed(planeId, levelId) * 3.6f);
            speedValue.text = maxSpeed.ToString() + "km/h";
            durabilityValue.text = PlaneData.GetPassengerMaxDurability(planeId, levelId).ToString();

            // Background width is a fixed pixel size scaled by the screen scale, so it differs
            // between the two layouts while the height stays the same.
            float tempPixelX = UIadjustScreen.screenScale.x * 546;
            float tempPixelY = UIadjustScreen.screenScale.y * 40f;
            background.pixelInset = new Rect(0, 0, tempPixelX, tempPixelY);
        }
        else
        {
            rightBt.gameObject.active = false;
            rightBt2.gameObject.active = false;
            leftBt.gameObject.active = true;
            leftBt2.gameObject.active = true;
            oilValue.gameObject.active = false;
            oil_picture.gameObject.active = false;
            int planeId = GameData.currentBattlePlane;
            int levelId = GameData.readBattlePlaneLevelId(planeId);
            int maxSpeed = (int)(PlaneData.GetBattleMaxSpeed(planeId, levelId) * 3.6f);
            speedValue.text = maxSpeed.ToString() + "km/h";
            durabilityValue.text = PlaneData.GetBattleMaxDurability(planeId, levelId).ToString();

            float tempPixelX = UIadjustScreen.screenScale.x * 313;
            float tempPixelY = UIadjustScreen.screenScale.y * 40f;
            background.pixelInset = new Rect(0, 0, tempPixelX, tempPixelY);
        }

        // The notification is only considered when energy is below 5, so at 4 it may appear and at
        // 5 it never does.
        if(GameData.currentEnergy < 5 && !GameData.hasHintNotification)
        {			
           	// The prefab is loaded from Resources only when no notification instance exists, which
           	// avoids creating a second copy on repeated Show calls.
           	if(UIHintStartNotification.instance == null)
        	{
				uihintStartNotification = (Instantiate(Resources.Load("UI/Home/UIHintStartNotification")) as GameObject).GetComponent<UIHintStartNotification>();		
        	}
			// The static instance is checked again so that reparenting and showing are skipped if
			// it is still null after the load attempt.
			if(UIHintStartNotification.instance != null)
			{
		 		UIHintStartNotification.instance.transform.parent = PlaneShowGameManager.instance.uicontroller.transform;				
				UIHintStartNotification.instance.show();
			}
        }
    }

    public void Hide()
    {
        isShow = false;
        // Deactivating before Destroy hides the screen immediately, because Unity only removes the
        // object at the end of the frame.
        gameObject.SetActiveRecursively(false);
        Destroy(gameObject);
    }
}
