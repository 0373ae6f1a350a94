/*
 * Runs the level-up panel. Show resets the animation flags and the central icon size, plays the
 * level-up sound, activates the panel, sets energy to 10 and saves. Each Update grows the central
 * icon until its width reaches its scaled full size. On a later frame, Update schedules a
 * staggered reveal of seven icons, gold, energy, the player icon, the title and the OK button,
 * while the back light keeps rotating. Clicking OK outside the tutorial saves, resets time, and
 * then goes either to the menu or to a retry.
 */
using UnityEngine;
using System.Collections.Generic;

public class UILevelUp : MonoBehaviour
{
	public Button ok;
	public GUITexture backgroung;
	public Transform backLight;
	public GUITexture icon0;
	public GUITexture gold;
	public GUITexture addGold;
	public GUIText addGoldValue;
	public Transform[] icon;
	public GUITexture playerIcon;
	public GUIText playerTitle;
	public GUITexture energyIcon;
	public GUITexture max;
	public GUITexture addEnergy;
	/// <summary>
	/// Awake fills this with every Button under this object, inactive ones included, so
	/// DisableButton and EnableButton can switch input on all of them.
	/// </summary>
	public List<Button> allBts = new List<Button>();
	public float time_interval;
	public float icon0ScaleSpeed;
	public float lightRotateSpeed;
	public float originWidth;
	public float originHeight;

	/// <summary>
	/// Stage flags for Update: icon0ShowEnd is set once the width reaches its cap. icon1To7ShowEnd
	/// is set right after the delayed calls are scheduled, so they are scheduled only once per
	/// Show.
	/// </summary>
	private bool icon0ShowEnd;
	private bool icon1To7ShowEnd;
	public static UILevelUp instance;

	void Awake ()
	{
		instance = this;
		Button[] bts = GetComponentsInChildren<Button>(true);
		for (int i = 0; i < bts.Length; i++) {
			this.allBts.Add(bts[i]);	
		}
		ok.BtCamera = GameManager.instance.uiCamera;
	}
	void OnDestroy(){
		instance = null;
	}

	public void DisableButton(){
		for (int i = 0; i < this.allBts.Count; i++) {
			Button _bt = this.allBts[i];
			if(_bt != null){
				_bt.isAccepetInput = false;	
			}
		}
	}
	public void EnableButton(){
		for (int i = 0; i < this.allBts.Count; i++) {
			Button _bt = this.allBts[i];	
			if(_bt != null){
				_bt.isAccepetInput = true;	
			}
		}
	}
	
	void Update ()
	{
		// The inner check still needs ok.isClick, so pressing Escape alone does not run the
		// actions below.
		if (ok.gameObject.active || Input.GetKeyDown (KeyCode.Escape)) {
			if (!MonoInstance<TurtorialManager>.instance.isInTurtorial && ok.isClick) {							
				// Clearing the flag makes one click act only once.
				ok.isClick = false;
				// The completion flag picks menu or retry and is cleared before leaving, so a
				// later panel starts on the retry path.
				if (UIComplete.isComplete) {
					UIComplete.isComplete = false;
					GameData.currentEnergy = 10;
					GameData.setEnergy (GameData.currentEnergy);
					GameData.saveData ();
					GameData.saveAllData ();
					GameManager.instance.ResetTime ();
					GameManager.instance.Menu ();
				} else {
					GameData.saveData ();
					GameData.saveAllData ();
					GameManager.instance.ResetTime ();
					GameManager.instance.Retry();
				}
			}
		}
		if (!icon0ShowEnd) {
			Icon0Show ();
		} else if (!icon1To7ShowEnd) {
			Icon1To7Show ();
		}
		LightRotate ();				
	}
		
	public void Show ()
	{				
		this.icon0ShowEnd = false;
		this.icon1To7ShowEnd = false;
		// A zero-size inset makes Icon0Show grow the icon from nothing.
		this.icon0.guiTexture.pixelInset = new Rect (0, 0, 0, 0);
		this.transform.position = Vector3.zero;
		if ( MonoInstance<AudioController>.instance != null) {
			MonoInstance<AudioController>.instance.play (AudioType.LevelUp);
		}
		gameObject.SetActiveRecursively (true);
		playerTitle.text = GameData.playerTitle;		
		GameData.currentEnergy = 10;
		GameData.setEnergy (GameData.currentEnergy);
		GameData.saveData();
		Platform.showFeatureView(FeatureViewPosType.LEFT);
	}
		
	public void Hide(){
		gameObject.SetActiveRecursively(false);
		backgroung.gameObject.active = false;
		backLight.gameObject.active = false;
		Platform.hideFeatureView ();
		Destroy(gameObject);						
	}
	
	private void LightRotate ()
	{
		float z = backLight.transform.eulerAngles.z;
		// Turns the light clockwise at lightRotateSpeed degrees per second; at speed 90 and a 0.02
		// s frame, z drops by 1.8.
		z -= Time.deltaTime * lightRotateSpeed;
		if (z < -360) {
			z += 360;	
		}
		backLight.transform.eulerAngles = new Vector3 (0, 0, z);
	}
	
	private void Icon1To7Show ()
	{
		// Delays are counted from this call and names must match exactly. With time_interval 0.5,
		// the icons appear at 0.5 s through 3.5 s, gold at 4 s, energy at 4.5 s, the player icon
		// at 5 s, the title at 5.5 s and OK at 6 s.
		this.Invoke ("Icon1show", 1.0f * time_interval);
		this.Invoke ("Icon2Show", 2.0f * time_interval);
		this.Invoke ("Icon3Show", 3.0f * time_interval);
		this.Invoke ("Icon4Show", 4.0f * time_interval);
		this.Invoke ("Icon5Show", 5.0f * time_interval);
		this.Invoke ("Icon6Show", 6.0f * time_interval);
		this.Invoke ("Icon7Show", 7.0f * time_interval);
		this.Invoke ("GoldShow", 8.0f * time_interval);
		this.Invoke ("energyShow", 9.0f * time_interval);
		this.Invoke ("PlayerIconShow", 10.0f * time_interval);
		this.Invoke ("PlayerTitleShow", 11.0f * time_interval);
		this.Invoke ("ButtonShow", 12.0f * time_interval);
		this.icon1To7ShowEnd = true;		
	}
	
	private void GoldShow ()
	{
		gold.gameObject.active = true;
		addGold.gameObject.active = true;
		addGoldValue.gameObject.active = true;
	}
	
	private void energyShow ()
	{
		energyIcon.gameObject.SetActiveRecursively (true);
		addEnergy.gameObject.SetActiveRecursively (true);
		max.gameObject.SetActiveRecursively (true);
	}
	
	void PlayerIconShow ()
	{
		playerIcon.gameObject.active = true;
	}
	
	void PlayerTitleShow ()
	{
		playerTitle.gameObject.active = true;
	}
	
	void ButtonShow ()
	{
		ok.gameObject.active = true;
	}
	
	/// <summary>
    /// 背景板，升级光效
	/// </summary>
	private void Icon0Show ()
	{
		if (!backgroung.gameObject.active) {
			backgroung.gameObject.active = true;
		}
		if (!icon0.gameObject.active) {
			icon0.gameObject.active = true;
		}
		if (!backLight.gameObject.active) {
			backLight.gameObject.active = true;
		}
		// Both sides grow by deltaTime times icon0ScaleSpeed each frame; at speed 200 and 0.02 s
		// that adds 4 pixels.
		float width = icon0.guiTexture.pixelInset.width + Time.deltaTime * icon0ScaleSpeed;
		float height = icon0.guiTexture.pixelInset.height + Time.deltaTime * icon0ScaleSpeed;
		// Only the width cap ends this stage, and height is clamped on its own. With originWidth
		// 100 and screenScale.x 1.5, the cap is 150.
		if (width > originWidth * UIadjustScreen.screenScale.x) {
			width = originWidth * UIadjustScreen.screenScale.x;
			icon0ShowEnd = true;
		}
		if (height > originHeight * UIadjustScreen.screenScale.y) {
			height = originHeight * UIadjustScreen.screenScale.y;
		}
		// Negative half offsets keep the icon centred on its position as it grows.
		float x = -width * 0.5f;
		float y = -height * 0.5f;
		icon0.guiTexture.pixelInset = new Rect (x, y, width, height);
	}

	/// <summary>
	/// The index is zero-based: Icon1show to Icon7Show pass 0 to 6, so icon needs at least seven
	/// entries.
	/// </summary>
	private void IconShow (int i)
	{
		this.icon [i].gameObject.SetActiveRecursively (true);
	}

	private void Icon1show ()
	{
		IconShow (0);
	}

	private void Icon2Show ()
	{
		IconShow (1);
	}

	private void Icon3Show ()
	{				
		IconShow (2);
	}

	private void Icon4Show ()
	{
		IconShow (3);
	}

	private void Icon5Show ()
	{
		IconShow (4);
	}

	private void Icon6Show ()
	{
		IconShow (5);
	}

	private void Icon7Show ()
	{				
		IconShow (6);
	}

}
