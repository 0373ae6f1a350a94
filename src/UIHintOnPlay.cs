/*
 * Shows an in-play yes/no prompt that sells refuelling, the auto-landing unlock or a full energy
 * refill for coins while a passenger or battle plane is active. The offer comes from flags on the
 * shared UICtroller (hintAddOil, hintBuyAutoLanding, hintEnergyNotEnough). Show picks the text and
 * price from these flags and disables the play controls. Update polls the two buttons each frame,
 * and Hide re-enables the controls and destroys the prompt. A purchase deducts and saves gold,
 * clears the flag, restores the time scale and resumes or retries the level; with too little gold,
 * the coin shop opens and time stays frozen.
 */
using UnityEngine;

public class UIHintOnPlay : MonoBehaviour {
	public UICtroller uictrl;
	public Button yes;
	public Button no;
	public GUIText hintText;
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so other code can test whether a prompt exists right
	/// now.
	/// </summary>
	public static UIHintOnPlay instance;
	
	
	/// <summary>
	/// Show places the yes button here for every offer.
	/// </summary>
	public Vector3 yesLeftPos;
	public Vector3 yesMiddlePos;
	
	/// <summary>
	/// Coin price of the energy refill. Show recomputes it from the recharge time left, and Update
	/// charges it when yes is clicked.
	/// </summary>
	private int fullyGold = 10;
	
	/// <summary>
	/// Reads cameras and the UI controller through GameManager.instance, so GameManager must exist
	/// before the prompt is instantiated.
	/// </summary>
	void Awake(){
		instance = this;
		yes.BtCamera = GameManager.instance.cameraMain;
		no.BtCamera = GameManager.instance.cameraMain;
		uictrl = GameManager.instance.uiCtrl;
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	// Update is called once per frame
	void Update () {
		// Passenger play is checked before battle play, and only the passenger branch offers
		// refuelling.
		if(PassengerPlane.instance != null)
		{	
			if(yes.isClick)
			{
				// The click flag is cleared at once, so one press is acted on in one frame only.
				yes.isClick = false;
				// The offer flags are tested in a fixed order, so if several are set only the
				// first is acted on.
				if(uictrl.hintAddOil)
				{
					if(GameData.readGold() >= 2)
					{
						// The gold field, its stored copy and the saved data are updated in that
						// order, before the tank is refilled.
						GameData.gold -= 2;
						GameData.setGold(GameData.gold);
						GameData.saveData();
						PassengerPlane.instance.oil = PassengerPlane.instance.maxOil;
						if(MonoInstance<AudioController>.instance != null)
							MonoInstance<AudioController>.instance.play(AudioType.Get);
						Platform.flurryEvent_onIterm(2);
						// Both the play panel's flag and the controller's flag are cleared so the
						// refuel offer is not raised again.
						uictrl.uiplayPassenger.hasHintAddOil = false;
						uictrl.hintAddOil = false;
						Time.timeScale = 1;
						GameManager.instance.Play();
					}
					else
					{
						// Not enough coins: the coin shop opens and time stays at 0.
						GameManager.instance.uiCtrl.buyCoin();
						Time.timeScale = 0;
					}
				}
				else if(uictrl.hintBuyAutoLanding)
				{
					if(GameData.readGold() >= 100)
					{
						GameData.gold -= 100;
						GameData.setGold(GameData.gold);
						
						GameData.hasBuyAutoLanding = true;
						GameData.setHasBuyAutoLanding(true);
						GameData.saveData();
						if(MonoInstance<AudioController>.instance != null)
							MonoInstance<AudioController>.instance.play(AudioType.Get);
						// Clears canAutoLanding, then calls SetAutoLanding on the current plane
						// and resets the speed button.
						PassengerPlane.instance.canAutoLanding = false;
						Platform.flurryEvent_onIterm(3);
						PassengerPlane.instance.SetAutoLanding();
						GameManager.instance.uiCtrl.uiplayPassenger.speedBt.Reset();
						uictrl.hintBuyAutoLanding = false;
						Time.timeScale = 1;
						GameManager.instance.Play();
					}
					else
					{
						GameManager.instance.uiCtrl.buyCoin();
						Time.timeScale = 0;
					}
				}
				else if(uictrl.hintEnergyNotEnough)
				{
					if(GameData.readGold() >= fullyGold)
					{
						GameData.gold -= fullyGold;
						GameData.setGold(GameData.gold);
						// A refill sets energy to 10, the value Show treats as full.
						GameData.currentEnergy = 10;
						GameData.setEnergy(GameData.currentEnergy);
						if(MonoInstance<AudioController>.instance != null)
							MonoInstance<AudioController>.instance.play(AudioType.Get);
						uictrl.hintEnergyNotEnough = false;
						GameData.saveData();
						GameData.saveAllData();
						// The level is retried with a reset timer instead of resumed.
						GameManager.instance.ResetTime();
						Time.timeScale = 1;
						GameManager.instance.Retry();
					}
					else
					{
						GameManager.instance.uiCtrl.buyCoin();
						Time.timeScale = 0;
					}
				}
				// The prompt closes after every yes click, including when the shop was opened
				// instead.
				uictrl.hideHintScreenshot();
			}
			else if(no.isClick || Input.GetKeyDown(KeyCode.Escape))
			{
				// During the tutorial both No and Escape are ignored, and no.isClick stays set
				// until the tutorial ends.
				if(!MonoInstance<TurtorialManager>.instance.isInTurtorial)
				{
					no.isClick = false;
					Time.timeScale = 1;
					// Declining the energy offer ends the level if the game is over, and otherwise
					// leaves it paused. Declining any other offer resumes play.
					if(uictrl.hintEnergyNotEnough)
					{
						if(GameManager.gameOver)
							uictrl.SetComplete();
						else
						{
							GameManager.instance.Pause();
							GameManager.instance.isPause = true;
						}
					}
					else
						GameManager.instance.Play();
					// All three offer flags are cleared whichever one was shown.
					uictrl.hintAddOil = false;
					uictrl.hintBuyAutoLanding = false;
					uictrl.hintEnergyNotEnough = false;
					uictrl.hideHintScreenshot();
				}
			}
		}
		else if(BattlePlane.instance != null)
		{
			// Battle play has no refuel offer, and buying auto landing here only charges and saves
			// the unlock.
			if(yes.isClick)
			{
				yes.isClick = false;
				if(uictrl.hintBuyAutoLanding)
				{
					if(GameData.readGold() >= 100)
					{
						GameData.gold -= 100;
						GameData.setGold(GameData.gold);
						
						GameData.hasBuyAutoLanding = true;
						GameData.setHasBuyAutoLanding(true);
						GameData.saveData();
						if(MonoInstance<AudioController>.instance != null)
							MonoInstance<AudioController>.instance.play(AudioType.Get);
						Platform.flurryEvent_onIterm(3);
						uictrl.hintBuyAutoLanding = false;
						Time.timeScale = 1;
						GameManager.instance.Play();
					}
					else
					{
						GameManager.instance.uiCtrl.buyCoin();
						Time.timeScale = 0;
					}
				}
				else if(uictrl.hintEnergyNotEnough)
				{
					if(GameData.readGold() >= fullyGold)
					{
						GameData.gold -= fullyGold;
						GameData.setGold(GameData.gold);
						GameData.currentEnergy = 10;
						GameData.setEnergy(GameData.currentEnergy);
						if(MonoInstance<AudioController>.instance != null)
							MonoInstance<AudioController>.instance.play(AudioType.Get);
						uictrl.hintEnergyNotEnough = false;
						GameData.saveData();
						GameData.saveAllData();
						GameManager.instance.ResetTime();
						Time.timeScale = 1;
						GameManager.instance.Retry();
					}
					else
					{
						GameManager.instance.uiCtrl.buyCoin();
						Time.timeScale = 0;
					}
				}
				uictrl.hideHintScreenshot();
			}
			else if(no.isClick || Input.GetKeyDown(KeyCode.Escape))
			{
				if(!MonoInstance<TurtorialManager>.instance.isInTurtorial)
				{
					no.isClick = false;
					Time.timeScale = 1;
					if(uictrl.hintEnergyNotEnough)
					{
						if(GameManager.gameOver)
							uictrl.SetComplete();
						else
						{
							GameManager.instance.Pause();
							GameManager.instance.isPause = true;
						}
					}
					else
						GameManager.instance.Play();
					uictrl.hintAddOil = false;
					uictrl.hintBuyAutoLanding = false;
					uictrl.hintEnergyNotEnough = false;
					uictrl.hideHintScreenshot();
				}
			}
		}
	}
	
	/// <summary>
	/// Must be called after an offer flag is set on uictrl, because the text and price depend on
	/// it.
	/// </summary>
	public void Show()
	{
		gameObject.SetActiveRecursively(true);
		Platform.showFeatureView(FeatureViewPosType.MIDDLE);
		GameManager.instance.isPause = true;
		transform.position = new Vector3(0.12f, 0.2f, 0);
		
		// Buttons on the complete and level-up panels are disabled so only this prompt reacts.
		// Hide enables them again.
		if(UIComplete.instance != null)
		{
			UIComplete.instance.DisableButton();
		}
		if(UILevelUp.instance != null)
		{
			UILevelUp.instance.DisableButton();
		}
		
		if(PassengerPlane.instance != null)
		{
			uictrl.uiplayPassenger.DisableButton();
			uictrl.gravityCtrl.enabled = false;
			uictrl.joyCtrl.enabled = false;
			uictrl.speedBt.enabled = false;
			
			if(uictrl.hintAddOil)
			{
				yes.gameObject.active = true;
				no.gameObject.active = true;
				yes.transform.localPosition = yesLeftPos;
				hintText.text = "Refuel the flying aircraft \nwith 2 coins?";
			}
			else if(uictrl.hintBuyAutoLanding)
			{
				yes.gameObject.active = true;
				no.gameObject.active = true;
				yes.transform.localPosition = yesLeftPos;
				hintText.text = "Unlock auto landing function is \nonly cost 100 coins, buy it now?";
			}
			else if(uictrl.hintEnergyNotEnough)
			{
				int energyLess = 10-GameData.currentEnergy;
				fullyGold = 10;
				// When energy is already 10 or more, the price stays at 10.
				if(energyLess > 0)
				{
					float seconds = EnergyTiming.instance.GetTimeLeft();
					// The cast applies to seconds before the division, so this is whole minutes.
					int minites = (int)seconds/60;
					
					// One coin per ten minutes, rounded up. For 1500 s: 25 min gives 2, then
					// (25-10)%10 = 5 adds 1, so 3 coins. For 1200 s: 20 min gives 2, and neither
					// check adds one, so 2 coins.
					fullyGold = minites/10;
					if((minites-10)%10 != 0 || seconds%60>0)
						fullyGold++;
				}
				
				yes.gameObject.active = true;
				no.gameObject.active = true;
				yes.transform.localPosition = yesLeftPos;
				hintText.text = "Cost " + fullyGold.ToString() + " coins to \nrecover full Energy now?";
			}
		}
		else if(BattlePlane.instance != null)
		{
			uictrl.uiplayBattle.DisableButton();
			uictrl.gravityCtrl.enabled = false;
			uictrl.joyCtrl.enabled = false;
			
			if(uictrl.hintEnergyNotEnough)
			{
				int energyLess = 10-GameData.currentEnergy;
				fullyGold = 10;
				if(energyLess > 0)
				{
					float seconds = EnergyTiming.instance.GetTimeLeft();
					int minites = (int)seconds/60;
					
					fullyGold = minites/10;
					if((minites-10)%10 != 0 || seconds%60>0)
						fullyGold++;
				}
				
				yes.gameObject.active = true;
				no.gameObject.active = true;
				yes.transform.localPosition = yesLeftPos;
				hintText.text = "Cost " + fullyGold.ToString() + " coins to \nrecover full Energy now?";
			}
			else if(uictrl.hintBuyAutoLanding)
			{
				yes.gameObject.active = true;
				no.gameObject.active = true;
				yes.transform.localPosition = yesLeftPos;
				hintText.text = "Unlock auto landing function is \nonly cost 100 coins, buy it now?";
			}	
		}
	}
	
	/// <summary>
	/// Undoes what Show disabled, testing battle before passenger, and then destroys the prompt.
	/// Each new offer therefore needs a freshly instantiated prompt.
	/// </summary>
	public void Hide()
	{
		if(UIComplete.instance != null)
		{
			UIComplete.instance.EnableButton();
		}
		if(UILevelUp.instance != null)
		{
			UILevelUp.instance.EnableButton();
		}
		if(BattlePlane.instance != null)
		{
			uictrl.uiplayBattle.EnableButton();
			uictrl.gravityCtrl.enabled = true;
			uictrl.joyCtrl.enabled = true;
		}
		else if(PassengerPlane.instance != null)
		{
			uictrl.uiplayPassenger.EnableButton();
			uictrl.gravityCtrl.enabled = true;
			uictrl.joyCtrl.enabled = true;
			uictrl.speedBt.enabled = true;
		}
		Platform.hideFeatureView();
		gameObject.SetActiveRecursively(false);
		Destroy(gameObject);
	}
}
