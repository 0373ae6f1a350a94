/*
 * A prompt, shown once, asks whether to turn on local notifications. show saves that the prompt
 * was presented and blocks other buttons and gestures. On yes, Update saves the setting and
 * schedules energy, daily reward, login reminder and sale notifications through Platform, with
 * delays in milliseconds. hide restores buttons and gestures, moves the tutorial to its
 * battle-plane step and destroys the prompt.
 */
using UnityEngine;

public class UIHintStartNotification : MonoBehaviour {
	public static UIHintStartNotification instance;
	
	public Button yes;
	public Button no;
	public GUIText hintTXT;
	
	// Use this for initialization
	void Awake () {
		instance = this;
		yes.BtCamera = PlaneShowGameManager.instance.hintCamera;
		no.BtCamera = PlaneShowGameManager.instance.hintCamera;
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	// Update is called once per frame
	void Update () {
		// Gestures are disabled again each frame while the prompt is active.
		PlaneShowGameManager.instance.uicontroller.gesture.enabled = false;
		if(yes.isClick)
		{
			yes.isClick = false;
			GameData.isNotification = true;
			GameData.setNotification(GameData.isNotification);
			GameData.saveData();
			
			// Casting to long before multiplying by 1000 keeps long waits from overflowing int.
			long energyFullDelay = ((long)EnergyTiming.instance.GetTimeLeft())*1000; //important
			if(energyFullDelay <0)
				energyFullDelay = 0;
			Platform.setNotification((int)NotificationType.Energy,false,energyFullDelay,"Plane Simulator",Platform.notification[(int)NotificationType.Energy]);
			Platform.setNotification((int)NotificationType.DailyReward,GameData.readHasGetTodayReward(),0,"Plane Simulator",Platform.notification[(int)NotificationType.DailyReward]);
			
			// 72 hours in milliseconds, 259,200,000.
			Platform.setNotification((int)NotificationType.HintLogin,false,72*60*60*1000,"Plane Simulator",Platform.notification[(int)NotificationType.HintLogin]);
			
			long saleTime = ((long)SaleTiming.instance.GetTimeLeft())*1000;
			// The sale alert aims 6 hours before the sale ends. With 8 h left it fires after 2 h.
			// With 3 h left the delay goes negative and is replaced by the full 3 h, so it fires
			// at the end.
			long saleAlertDelay = saleTime - (6*60*60*1000);
			if(saleAlertDelay < 0 && saleTime >0 && GameData.isOnSale)
				saleAlertDelay = saleTime;
			if(saleAlertDelay >0 && GameData.isOnSale)
				Platform.setNotification((int)NotificationType.Sale,false,saleAlertDelay,"Plane Simulator",Platform.notification[(int)NotificationType.Sale]);
			
			hide();
		}
		else if(no.isClick)
		{
			no.isClick = false;
			hide();
		}
	}
	
	public void show()
	{
		gameObject.SetActiveRecursively(true);
		PlaneShowGameManager.instance.uicontroller.isHintStartNotification = true;
		transform.position = Vector3.zero;
		// Saved as soon as the prompt appears, before the player answers.
		GameData.hasHintNotification = true;
		GameData.setHasHintNotification(GameData.hasHintNotification);
		GameData.saveData();
		PlaneShowGameManager.instance.uicontroller.disableBtExcept (transform);
		PlaneShowGameManager.instance.uicontroller.gesture.enabled = false;
		hintTXT.text = "Would you like to receive \n"+
			"notification when your energy \n"+
				"is full?";
	}
	
	public void hide()
	{
		PlaneShowGameManager.instance.uicontroller.enableBt ();
		gameObject.SetActiveRecursively(false);
		PlaneShowGameManager.instance.uicontroller.isHintStartNotification = false;
		PlaneShowGameManager.instance.uicontroller.gesture.enabled = true;
		// Closing the prompt either way moves the tutorial on.
		MonoInstance<TurtorialManager>.instance.onHintToBattlePlane();
		Destroy(gameObject);
	}
}
