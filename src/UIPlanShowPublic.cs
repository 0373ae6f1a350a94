/*
 * Shows the player's gold and money in the top bar and passes clicks on its four buttons to
 * PlaneShowGameManager, handling one click per frame. Awake needs PlaneShowGameManager.instance to
 * be set already. It gives each button that manager's camera and gathers every Button below this
 * object, inactive ones too, so DisableButton and EnableButton can block or free all of them at
 * once.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Top bar of the menu: the player's gold and money, and the settings, profile, shop and daily task
/// buttons.
/// </summary>
public class UIPlanShowPublic : MonoBehaviour {
	public GUIText goldValue;
	public GUIText moneyValue;
	
	public Button setting;
	public Button personalInfo;
	public Button shop;
	public Button dailyTask;
	
	public List<Button> allBts = new List<Button>();
	
	public static UIPlanShowPublic instance;
	
	void Awake () {
		instance = this;
		setting.BtCamera = PlaneShowGameManager.instance.mainCamera;
		personalInfo.BtCamera = PlaneShowGameManager.instance.mainCamera;
		shop.BtCamera = PlaneShowGameManager.instance.mainCamera;
		dailyTask.BtCamera = PlaneShowGameManager.instance.mainCamera;
		allBts.AddRange(GetComponentsInChildren<Button>(true));
	}
	
	void OnDestroy () {
		instance = null;
	}
	
	void Update () {
		// Because the checks are chained with else-if, only the first of several flags set in the
		// same frame is handled and cleared; the others stay set and run on later frames.
		if(setting.isClick)
		{
			setting.isClick = false;
			PlaneShowGameManager.instance.Setting();
		}
		else if(personalInfo.isClick)
		{
			personalInfo.isClick = false;
			PlaneShowGameManager.instance.PersonnalInfo();
		}
		else if(shop.isClick)
		{
			shop.isClick = false;
			PlaneShowGameManager.instance.SetState(GameState.State.Shop);
		}
		else if(dailyTask.isClick)
		{
			dailyTask.isClick = false;
			PlaneShowGameManager.instance.SetState(GameState.State.DailyTask);
		}
	}
	
	public void Show(){
		gameObject.SetActiveRecursively(true);
		transform.position = Vector3.zero;
		// The values are read from GameData each time Show is called, not kept up to date
		// afterwards.
		goldValue.text = GameData.gold.ToString();
		moneyValue.text = GameData.money.ToString();
	}
	
	public void Hide(){
		gameObject.SetActiveRecursively(false);
		// Destroying the object runs OnDestroy, which clears instance.
		Destroy(gameObject);
	}
	
	public void DisableButton()
	{
		for(int i = 0; i < allBts.Count; ++i)
		{
			// Buttons destroyed since Awake compare equal to null and are skipped.
			if(allBts[i] != null)
			{
				allBts[i].isAccepetInput = false;
			}
		}
	}
	
	public void EnableButton()
	{
		for(int i = 0; i < allBts.Count; ++i)
		{
			if(allBts[i] != null)
			{
				allBts[i].isAccepetInput = true;
			}
		}
	}
}
