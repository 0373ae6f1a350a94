/*
 * Drives the hangar camera rig that shows either the passenger or the battle plane. In the plane
 * view it turns the rig by itself or by drag, caps the turn and height steps, and aims the child
 * camera at the current plane's target. Outside that view it handles swipes that glide the rig
 * between the two plane poses over several frames. The static isPassengerPlane flag is shared with
 * CameraManager and decides which pose, warehouse and target are used. Init, then
 * ShowPassengerPlane or ShowBattlePlane, sets the starting pose.
 */
using UnityEngine;

public class PlaneShowCamera : MonoBehaviour {

	public float autoRotateSpeed;
	public float maxRotateSpeed;
	public float minPosy;
	public float maxPosy;
	public float maxDeltaMove;
	/// <summary>
	/// Last drag delta copied from the gesture in the plane view; outside that view the sign of its
	/// x decides which way a swipe changes plane.
	/// </summary>
	public Vector2 deltaMove;

	public Transform planeshowCamera;
	public Transform passengerTarget;
	public Transform battleTarget;

	public bool isAutoRotate = true;
	[HideInInspector]
	public bool isRotateByHand;
	[HideInInspector]
	public bool isShowCurrent;
	[HideInInspector]
	public bool isChangePlane;
	[HideInInspector]
	public float cameraRotateSpeed;
	private float cameraTranslateSpeed;
	[HideInInspector]
	public Vector3 passengerOriginPos;
	[HideInInspector]
	public Vector3 passengerOriginAngle;
	[HideInInspector]
	public Vector3 battleOriginPos;
	[HideInInspector]
	public Vector3 battleOriginAngle;
	[HideInInspector]
	public Vector3 cameraOriginLocalAngle;
	[HideInInspector]
	public Vector3 cameraOriginLocalPos;

	private float deltaAngle;
	private float deltaPos;

	/// <summary>
	/// Static, so CameraManager can read it to pick the pose; Start resets it to passenger.
	/// </summary>
	public static bool isPassengerPlane = true;

	/// <summary>
	/// One-shot request: when set, the next frame outside the plane view snaps the rig to the
	/// current plane's pose, then clears it.
	/// </summary>
	public bool showToFalse;
	public GameObject wareHouseOfPassenger;
	public GameObject wareHouseOfBattle;

	public UIPlaneManager planeManager;
	public UIPlanShowController uictrl;

	private Vector3 originPos;
	private Vector3 originAngle;


	void Start () 
	{
		isPassengerPlane = true;
		Init();
	}

	public void Init()
	{
		// Ties the slide speed to the turn speed through the ratio of the x gap to the yaw gap
		// between the two poses. Example: 20 units apart, 90 degrees apart and rotate speed 3 give
		// 20 / 90 × 3 ≈ 0.67.
		cameraTranslateSpeed = Mathf.Abs(passengerOriginPos.x - battleOriginPos.x)/Mathf.Abs(passengerOriginAngle.y - battleOriginAngle.y) * cameraRotateSpeed;
		// Starts from the passenger layout, passenger warehouse shown and battle warehouse hidden,
		// and resets the child camera's local pose.
		ActivePassengerWare();
		HideBattleWare();
		originPos = passengerOriginPos;
		originAngle = passengerOriginAngle;
		planeshowCamera.localPosition = cameraOriginLocalPos;
		planeshowCamera.localEulerAngles = cameraOriginLocalAngle;
	}

	/// <summary>
	/// Remember which warehouse was last switched on in the plane view, so the toggle runs once per
	/// change rather than every frame; both are cleared whenever the view is left.
	/// </summary>
	private bool hasActivePassenger;
	private bool hasActiveBattle;

	void Update () 
	{          
        // Input is read only in the MyPlane state; in other states the auto and by-hand flags keep
        // their last values.
        if (GameState.state == GameState.State.MyPlane)
        {
            isShowCurrent = true;

            // A drag counts only if it began between 20% and 85% of the screen height, and is
            // ignored while a plane change is gliding.
            if (uictrl.gesture.isMove && (uictrl.gesture.beganPos.y / Screen.height) >= 0.2f && (uictrl.gesture.beganPos.y / Screen.height) <= 0.85f)
            {
                if (!isChangePlane)
                {
                    isRotateByHand = true;
                    isAutoRotate = false;
                    deltaMove = uictrl.gesture.deltaMove;
                }
            }
            else
            {
                isAutoRotate = true;
                isRotateByHand = false;
            }
        }

        if (isShowCurrent && !isChangePlane)
        {
            if (isPassengerPlane )
            {
                if (!hasActivePassenger)
                {
                    ActivePassengerWare();
                    HideBattleWare();
                    hasActivePassenger = true;
                    hasActiveBattle = false;
                }
            }
            else
            {
                if (!hasActiveBattle)
                {
                    ActiveBattleWare();
                    HidePassengerWare();
                    hasActiveBattle = true;
                    hasActivePassenger = false;
                }
            }
            //Moving

            if (isAutoRotate)
            {
                // Auto mode turns at a fixed rate and leaves the height unchanged.
                deltaAngle = autoRotateSpeed * PlaneShowGameManager.deltaTime;
                deltaPos = 0;
            }
            else if (isRotateByHand)
            {
                // Horizontal drag turns the rig, five times more strongly than vertical drag moves
                // its height.
                deltaAngle = deltaMove.x * PlaneShowGameManager.deltaTime * 5;
                deltaPos = deltaMove.y * PlaneShowGameManager.deltaTime;
            }

            // Caps the per-frame turn at maxRotateSpeed either way, keeping the sign; for example
            // a max of 2 and a step of −3.5 give −2.
            if (Mathf.Abs(deltaAngle) > maxRotateSpeed)
            {
                if (deltaAngle > 0)
                {
                    deltaAngle = maxRotateSpeed;
                }
                else
                {
                    deltaAngle = -maxRotateSpeed;
                }
            }
            // Same cap, applied to the height step.
            if (Mathf.Abs(deltaPos) > maxDeltaMove)
            {
                if (deltaPos > 0)
                {
                    deltaPos = maxDeltaMove;
                }
                else
                {
                    deltaPos = -maxDeltaMove;
                }
            }

            // The step is subtracted, so a positive vertical drag lowers the rig; the result is
            // then held within minPosy to maxPosy.
            float p = transform.position.y - deltaPos;
            if (p < minPosy)
            {
                p = minPosy;
            }
            else if( p > maxPosy)
            {
                p = maxPosy;
            }
            transform.position = new Vector3(transform.position.x, p, transform.position.z);
            // The turn is added to the current yaw, so it accumulates frame after frame.
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, deltaAngle + transform.eulerAngles.y, transform.eulerAngles.z);
            // Re-aiming after the move keeps the child camera on the plane whatever the rig's new
            // pose.
            if (isPassengerPlane)
            {
                planeshowCamera.transform.LookAt(passengerTarget);
            }
            else
            {
                planeshowCamera.transform.LookAt(battleTarget);
            }
        }
        else
        {
            // Leaving the plane view clears both flags and switches both warehouses back on, so
            // the next visit runs the toggle again.
            if (hasActiveBattle)
            {
                hasActiveBattle = false;
            }
            if (hasActivePassenger)
            {
                hasActivePassenger = false;
            }
            if (wareHouseOfBattle != null && wareHouseOfBattle.gameObject.active == false)
            {
                ActiveBattleWare();
            }
            if (wareHouseOfPassenger != null && wareHouseOfPassenger.gameObject.active == false)
            {
                ActivePassengerWare();
            }
            if (isPassengerPlane)
            {
                if (showToFalse)
                {
                    ShowPassengerPlane();
                    showToFalse = false;
                }
                // A left swipe past −5 in the PlaneShow state starts the glide to the battle
                // plane; clearing the delta keeps one swipe from starting it twice.
                if (deltaMove.x < -5 && GameState.state == GameState.State.PlaneShow)
                {
                    isChangePlane = true;
                    if (UIPlaneShow.instance != null)
                    {
                        UIPlaneShow.instance.Show();
                    }
                    deltaMove = Vector2.zero;
                }
                
                // Runs every frame until ChangeToBattlePlane reaches the battle pose and clears
                // isChangePlane.
                if (isChangePlane)
                {
                    ChangeToBattlePlane();
                    deltaMove = Vector2.zero;
                }
            }
            else
            {
                if (showToFalse)
                {
                    ShowBattlePlane();
                    showToFalse = false;
                }
                // Mirror case: a right swipe past 5 glides back to the passenger plane.
                if (deltaMove.x > 5 && GameState.state == GameState.State.PlaneShow)
                {
                    isChangePlane = true;
                    if (UIPlaneShow.instance != null)
                    {
                        UIPlaneShow.instance.Show();
                    }
                    deltaMove = Vector2.zero;
                }
                if (isChangePlane)
                {
                    ChangeToPassengerPlane();
                    deltaMove = Vector2.zero;
                }
            }
        }
	}

	/// <summary>
	/// Scratch values for the glide, rewritten on each call.
	/// </summary>
	private float tempPosx;
	private float tempAngley;

	/// <summary>
	/// Moves the rig's x and yaw part of the way toward the battle pose on each call, so the motion
	/// eases in. Example: x at 0, target 10 and a step factor of 0.2 give 2, then 3.6, and so on.
	/// Only when both are within 0.1 does it end the change, flip the static flag to battle and
	/// fire the tutorial hint.
	/// </summary>
	private void ChangeToBattlePlane()
	{
		tempPosx = transform.position.x;
		tempAngley = transform.eulerAngles.y;
		
		tempPosx = Mathf.Lerp(tempPosx, battleOriginPos.x, PlaneShowGameManager.deltaTime * cameraTranslateSpeed);
        tempAngley = Mathf.LerpAngle(tempAngley, battleOriginAngle.y, PlaneShowGameManager.deltaTime * cameraRotateSpeed);
		
		transform.position = new Vector3(tempPosx, transform.position.y, transform.position.z);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, tempAngley, transform.eulerAngles.z);
		if(Mathf.Abs(transform.position.x - battleOriginPos.x) < 0.1f)
		{
			if(Mathf.Abs(transform.eulerAngles.y - battleOriginAngle.y) < 0.1f)
			{
				isChangePlane = false;
				isPassengerPlane = false;

                MonoInstance<TurtorialManager>.instance.onHintCurrentBattlePlane();
			}
		}
	}

	/// <summary>
	/// Same glide toward the passenger pose, with no tutorial hint on arrival.
	/// </summary>
	private void ChangeToPassengerPlane()
	{
		tempPosx = transform.position.x;
		tempAngley = transform.eulerAngles.y;

		tempPosx = Mathf.Lerp(tempPosx, passengerOriginPos.x, PlaneShowGameManager.deltaTime * cameraTranslateSpeed);
		tempAngley = Mathf.LerpAngle(tempAngley, passengerOriginAngle.y, PlaneShowGameManager.deltaTime * cameraRotateSpeed);

		transform.position = new Vector3(tempPosx, transform.position.y, transform.position.z);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, tempAngley, transform.eulerAngles.z);
		if(Mathf.Abs(transform.position.x - passengerOriginPos.x) < 0.1f)
		{
			if(Mathf.Abs(transform.eulerAngles.y - passengerOriginAngle.y) < 0.1f)
			{
				isChangePlane = false;
				isPassengerPlane = true;
			}
		}
	}

	/// <summary>
	/// The warehouse helpers skip a null reference; SceneManagerOnPlaneShow.ShowHanger fills the
	/// references when the hangar is shown.
	/// </summary>
	private void  HideBattleWare()
    {
        if (wareHouseOfBattle != null)
		{
			wareHouseOfBattle.gameObject.SetActiveRecursively(false);
		}
	}

	private void  ActiveBattleWare()
	{
        if (wareHouseOfBattle != null)
		{
			wareHouseOfBattle.gameObject.SetActiveRecursively(true);
		}
	}

	private void  HidePassengerWare()
    {
        if (wareHouseOfPassenger != null)
		{
			wareHouseOfPassenger.gameObject.SetActiveRecursively(false);
		}
	}

	private void  ActivePassengerWare()
    {
        if (wareHouseOfPassenger != null)
		{
			wareHouseOfPassenger.gameObject.SetActiveRecursively(true);
		}
	}

	/// <summary>
	/// These wrappers pass the current plane from GameData to the plane manager.
	/// </summary>
	private void HidePassengerPlane()
	{
        planeManager.HidePassengerPlane();
    }
	
	private void ActivePassengerPlane()
	{
        planeManager.ShowPassengerPlane(GameData.currentPassengerPlane);
	}
	
	private void HideBattlePlane()
	{
        planeManager.HideBattlePlane();
	}
	
	private void ActiveBattlePlane()
	{
        planeManager.ShowBattlePlane(GameData.currentBattlePlane);
	}

	/// <summary>
	/// Snaps the rig straight to the passenger pose with no glide, restores the child camera's
	/// local pose and sets the static flag.
	/// </summary>
	public void ShowPassengerPlane()
	{
		isPassengerPlane = true;
		transform.position = passengerOriginPos;
		transform.eulerAngles = passengerOriginAngle;
		planeshowCamera.transform.localEulerAngles = cameraOriginLocalAngle;
		planeshowCamera.transform.localPosition = 	cameraOriginLocalPos;
	}

	/// <summary>
	/// Battle counterpart of ShowPassengerPlane.
	/// </summary>
	public void ShowBattlePlane()
	{
		isPassengerPlane = false;
		transform.position = battleOriginPos;
		transform.eulerAngles = battleOriginAngle;
		planeshowCamera.transform.localEulerAngles = cameraOriginLocalAngle;
		planeshowCamera.transform.localPosition = 	cameraOriginLocalPos;
	}
}
