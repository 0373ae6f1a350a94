/*
 * Runs the pause menu: it polls its five buttons each frame and turns a click into resume, quit to
 * menu, retry or a switch between joystick and tilt control. Show pauses audio, paints the control
 * buttons to match the saved setting and shows the feature view; Hide reverses this and destroys
 * the menu object. The static instance points at the live menu and is cleared when the object is
 * destroyed.
 */
using UnityEngine;

public class UIPause : MonoBehaviour {
	
	public Button resumeBt;
    public Button menuBt;
    public Button joySwitchBt;
    public Button gravitySwitchBt;
    public Button retry;
	
	private Texture enableJoy;
	private Texture disableJoy;
	private Texture enableGravity;
	private Texture disableGravity;
	
	public static UIPause instance;
	
	// Use this for initialization
	void Awake () {
		instance = this;
        resumeBt.BtCamera = GameManager.instance.uiCamera;
        menuBt.BtCamera = GameManager.instance.uiCamera;
        joySwitchBt.BtCamera = GameManager.instance.uiCamera;
        gravitySwitchBt.BtCamera = GameManager.instance.uiCamera;
        retry.BtCamera = GameManager.instance.uiCamera;
	}
	
	void OnDestroy(){
		instance = null;
	}
	
	// Update is called once per frame
	void Update () {
		// The else-if chain handles at most one action per frame, and the Escape key resumes like
		// the resume button. Each branch clears its isClick flag first so the same click is not
		// handled again next frame.
		if(resumeBt.isClick || Input.GetKeyDown(KeyCode.Escape)){
			resumeBt.isClick=false;
			GameManager.instance.Resume();
		}
		else if(menuBt.isClick ){
			menuBt.isClick=false;
			
			// The analytics event gets the level ID from whichever task list, passenger or battle,
			// is current.
			if(TaskData.isPassengerTask){
				Platform.flurryEvent_onExit(TaskData.passengerTask[TaskData.currentPassengerTask].levelID);
			}
			else{
				Platform.flurryEvent_onExit(TaskData.battleTask[TaskData.currentBattleTask].levelID);
			}
			
			
			GameManager.instance.Menu();
		}
		else if(retry.isClick){
			retry.isClick=false;
			
			if(TaskData.isPassengerTask){
				Platform.flurryEvent_onRetry(TaskData.passengerTask[TaskData.currentPassengerTask].levelID);
			}
			else{
				Platform.flurryEvent_onRetry(TaskData.battleTask[TaskData.currentBattleTask].levelID);
			}
			GameManager.instance.Retry();
		}	
		else if(joySwitchBt.isClick ){
			joySwitchBt.isClick=false;
			// Saves joystick mode, then shows the joystick button lit and the tilt button cleared.
			GameData.setGravity(false);
			enableJoy = Resources.Load("pictures/paused_joystick1") as Texture;
			disableGravity = Resources.Load("pictures/setting_accelerometer_clear") as Texture;

			// Dropping the other pair of textures before UnloadUnusedAssets and a garbage
			// collection lets Unity free them.
			disableJoy = null;
			enableGravity = null;
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			
			joySwitchBt.guiTexture.texture = enableJoy;
	        gravitySwitchBt.guiTexture.texture = disableGravity;
			GameData.saveData();
		}
		else if(gravitySwitchBt.isClick ){
			gravitySwitchBt.isClick = false;
			GameData.setGravity(true);
			
			GameData.saveData();
			enableGravity = Resources.Load("pictures/paused_accelerometer1") as Texture;
			disableJoy = Resources.Load("pictures/setting_joystick_clear") as Texture;
			
			disableGravity = null;
			enableJoy = null;
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
			
			joySwitchBt.guiTexture.texture = disableJoy;
	        gravitySwitchBt.guiTexture.texture = enableGravity;
			
		}
	}
	
	public void Show(){
		gameObject.SetActiveRecursively(true);	
		transform.position = Vector3.zero;
		if(AudioController.instance!=null){
			AudioController.instance.pause();
		}
		
		System.GC.Collect();
        // Same texture choice as the switch buttons in Update, taken from the stored setting so
        // the menu opens showing the current control mode.
        if (GameData.isGravityContrl)
        {
            enableGravity = Resources.Load("pictures/paused_accelerometer1") as Texture;
            disableJoy = Resources.Load("pictures/setting_joystick_clear") as Texture;
            disableGravity = null;
            enableJoy = null;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
            joySwitchBt.guiTexture.texture = disableJoy;
            gravitySwitchBt.guiTexture.texture = enableGravity;
        }
        else
        {
            enableJoy = Resources.Load("pictures/paused_joystick1") as Texture;
            disableGravity = Resources.Load("pictures/setting_accelerometer_clear") as Texture;

            disableJoy = null;
            enableGravity = null;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();

            joySwitchBt.guiTexture.texture = enableJoy;
            gravitySwitchBt.guiTexture.texture = disableGravity;
        }
        GameData.saveData();
		Platform.showFeatureView(FeatureViewPosType.MIDDLE);
	}
	
	/// <summary>
	/// Resumes the audio paused by Show; after DestroyObject, OnDestroy clears the static instance.
	/// </summary>
	public void Hide(){
		gameObject.SetActiveRecursively(false);
		if(AudioController.instance!=null){
			AudioController.instance.resume();
		}
		
        Platform.hideFeatureView();
        DestroyObject(gameObject);
	}
	
}
