/*
 * Drives the in-flight battle HUD: it lays out the buttons, timers, speed readout, radar and
 * rocket controls for each of four camera visions, and turns button and keyboard input into plane
 * commands each frame. Loader, Show and Reset all go through SetVision, which first calls
 * PublicShow to reset widget visibility for the take-off state, then moves and styles widgets for
 * the chosen vision. Update reads one-shot button flags and clears them, toggles the radar by
 * target visibility, runs the first-control setup once through active_mark, and handles boost
 * audio and N2O flags. It then delegates steering, ring-grade display and rocket cooldown to
 * PlaneControl, PassRingResult and launchRocketControl.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlayBattle : MonoBehaviour
{
	/// <summary>
	/// Root of the widgets shown only in vision 4; SetVision turns it on for vision 4 and off for
	/// the other three.
	/// </summary>
	public Transform forthVision;
	
	public Button changeVision;
	public Button screenShot;
	public Button pause;
	public  Button speed_up;
	
	public JoyStickCtrlBt joyControlBt;
	public GravityCtrlButton gravityControlBt;
	
	public GameObject joy;
	public GameObject speed_up_back;
	
	public BattlePlaneCamera battleCamera;
	
	/// <summary>
	/// Set on the first frame the plane is controlled, so that frame's one-time setup runs once;
	/// PlaneControl ignores input until it is set, and Reset clears it.
	/// </summary>
	public bool active_mark;
	
	public GestureRecognition gesture;	
	
	public GUIText timeCount;
	public GUIText speedValue;
	public GUIText timeLeft;
	
	public GameObject planeProcess;
	
	public GUITexture passringResult;
	
	public Texture bad,good,great,perfect,miss;
	public Rect badRect,goodRect,greatRect,perfectRect,missRect;
	public Vector3 badPos,goodPos,greatPos,perfectPos,missPos;
	
	/// <summary>
	/// translate_speed is how far the ring-grade label rises per unit of GameManager.deltaTime, and
	/// maxPosy is the height at which the label is hidden.
	/// </summary>
	public float translate_speed,maxPosy;
	
	public GUITexture timing,timing02;
	
	bool hasShow;
	
	public RingController ringctrl;
	
	private Transform planeHead;
	/// <summary>
	/// These two flags make the N2O start and end flags change only when boosting starts or stops,
	/// not on every frame the state holds.
	/// </summary>
	private bool hasChangeAddSpeedState;
	private bool hasChangeReduceSpeedState;
	
	public Vector3 timeCountFirstVisionPos;
	public Vector3 timeCountFirstVisionScale;
	public Vector3 timeCountForthVisionScale;
	
	public Vector3 speedValueFirstVisionPos;
	public Vector3 speedValueFirstVisionScale;
	public Vector3 speedValueForthVisionPos;
	public Vector3 speedValueForthVisionScale;
	
	public Vector3 speedFirstPos;
	public Vector3 speedForthPos;
	
	public Rect speedFirstPixelInset;
	public Rect speedForthPixelInset;
	
	public Color speedNotClickColorOnForth;
	public Color speedCanClickColorOnForth;
	
	public Transform speed;
	
	private Texture forthSpeedTexture;
	private Texture firstSpeedTexture;
	
	public GUITexture logo;
	public GUIText hintScreenShotPath;
	
	public Button launchRocketBt;
	public GUITexture reticle;
	
	public BattleRadar radar;
	public Vector3 timeLeftPosInFirstVision;

	public Vector3 timeCountNormalPosInForthVision;
	public Vector3 timeCountBottomPosInForthVision;
	public Vector3 timeLeftNormalPosInForth;
	public Vector3 timeLeftTopPosInForth;
	
	public Vector3 shootBtPosInSecondVision;
	public Vector3 shootBtPosInForthVision;
	
	/// <summary>
	/// Seconds elapsed in the current rocket cooldown; launchRocketControl resets it to 0 once it
	/// reaches rocketActiveTime. It is separate from UITimeCount.hasPassedTime, which
	/// PassRingResult changes.
	/// </summary>
	public float hasPassedTime;
	private bool startActive;
	public ShootBtMask shootBtMask;
	public float maxCanSpecialDis =1000;
	
	public List<Button> allBts = new List<Button>();
	
	/// <summary>
	/// Length of the rocket button lockout after each launch, in the same time units as
	/// Time.deltaTime.
	/// </summary>
	public float rocketActiveTime = 2;
	void Awake() {
		// Passing true also collects inactive children, so buttons hidden at this point still get
		// switched by DisableButton and EnableButton.
		Button[] btns = GetComponentsInChildren<Button>(true);
		for (int i=0; i<btns.Length; i++) {
			allBts.Add(btns[i]);
		}
	}
	/// <summary>
	/// Blocks input on every collected button by clearing isAccepetInput; null entries are skipped.
	/// EnableButton is the reverse, and SetVision and launchRocketControl can later set single
	/// buttons again.
	/// </summary>
	public void DisableButton() {
		for(int i=0; i<allBts.Count; i++) {
			Button bt = allBts[i];
			if (bt != null) {
				bt.isAccepetInput = false;
			}
		}
	}
	
	public void EnableButton() {
		for(int i=0; i<allBts.Count; i++) {
			Button bt = allBts[i];
			if (bt != null) {
				bt.isAccepetInput = true;
			}
		}
	}
	
	public void Loader()
	{
		
		// battleCamera must be assigned before Show, because Show reads battleCamera.switchVision
		// to pick the layout.
		battleCamera = GameManager.instance.battleCamera;
		if(BattlePlane.instance != null)
		  planeHead = BattlePlane.instance.transform.FindChild("planeHead");
		Show();
		
		GameManager.instance.uiCtrl.hideHintScreenshot();
		Resources.UnloadUnusedAssets();
	}
	
	void Update()
	{
		// With no plane there is nothing to drive, and later steps read BattlePlane.instance
		// without a null check.
		if(BattlePlane.instance==null)
		{
		    return;
		}
		
		if(GameManager.gameOver)
		{
			if(BattleRadar.instance!=null && BattleRadar.instance.gameObject.active)
			   BattleRadar.instance.gameObject.active = false;
			
			if(PlayingMethod.method == PlayingMethod.Method.BattleFighting)
			{
				if(reticle.gameObject.active)
				   reticle.gameObject.active = false;
				if(launchRocketBt.gameObject.active)
				   launchRocketBt.gameObject.active = false;
			}
			
			
		}
		
		if(GameManager.gameOver && PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
		{
			if(BattleRadar.instance.targetArrow!=null && BattleRadar.instance.targetArrow.gameObject.active)
			   BattleRadar.instance.targetArrow.gameObject.SetActiveRecursively(false);
		}
		
		
		// The radar shows only while its target's renderer is not visible to any camera, and hides
		// once it is. Vision 3 is left out here and forced off below.
		if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal || PlayingMethod.method == PlayingMethod.Method.BattleFighting)
		{
            if(GameManager.instance.battleCamera.switchVision!=3)
			{
				if(!radar.gameObject.active && !radar.target.renderer.isVisible)
				   radar.gameObject.SetActiveRecursively(true);
				else if(radar.gameObject.active && radar.target.renderer.isVisible)
				   radar.gameObject.SetActiveRecursively(false);
			}
		
		}
		else if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
		{
			if(GameManager.instance.battleCamera.switchVision!=3)
			{
				if(!radar.gameObject.active && !radar.targetArrow.renderer.isVisible)
				   radar.gameObject.SetActiveRecursively(true);
				else if(radar.gameObject.active && radar.targetArrow.renderer.isVisible)
				   radar.gameObject.SetActiveRecursively(false);
			}
		}
		
		
		if(radar.gameObject.active)
		{
		    if(GameManager.instance.battleCamera.switchVision == 3 || GameManager.gameOver)
			   radar.gameObject.SetActiveRecursively(false);
		}
		
		// The readout is refreshed every third frame. It is showSpeed times 3.6 with at least four
		// digits, so a showSpeed of 25 shows "0090".
		if(Time.frameCount%3==0)
		     speedValue.text = (BattlePlane.instance.showSpeed*3.6f).ToString("0000");
		
		// Computed before the handlers below clear their isClick flags, so a click used this frame
		// still blocks the take-off touch further down.
		bool isClickBt = changeVision.isClick || screenShot.isClick || pause.isClick;
		if(pause.isClick||Input.GetKeyDown(KeyCode.Escape))
		{
			// Pausing is refused during the tutorial and after game over. Clearing
			// speed_up.isEnter stops a held boost from staying on after the pause.
			if(!MonoInstance<TurtorialManager>.instance.isInTurtorial 
			&& !GameManager.gameOver)
			{
				pause.isClick = false;
				GameManager.instance.Pause();
				speed_up.isEnter = false;
			}
		}
		
		if(changeVision.isClick && !GameManager.gameOver)
		{
			changeVision.isClick = false;
			// Visions cycle 1, 2, 3, 4, then back to 1.
			battleCamera.switchVision++;
			if(battleCamera.switchVision>4)
			   battleCamera.switchVision = 1;
			
			SetVision(battleCamera.switchVision);
			GameManager.instance.uiCtrl.hideHintScreenshot();
		}
		
		if(screenShot.isClick && !GameManager.gameOver)
		{
			screenShot.isClick = false;
			
			GameManager.instance.ScreenShot();
		}
		
		if(BattlePlane.instance.isWillFly)
		{
			// While waiting for take-off, any touch on the gesture area launches the plane unless
			// the touch is on the view, screenshot or pause button, or clicked one this frame.
			if(gesture.isHit || gesture.isEnter)
			{
				if(!isClickBt && !changeVision.isEnter && !screenShot.isEnter && !pause.isEnter)
				{
					BattlePlane.instance.isFlySuccess = true;
				}
			}
		}
		
		// First frame of control: the rocket mask is hidden, the layout is rebuilt now that flight
		// has started, and the timer starts.
		if(BattlePlane.instance.isControlled && !active_mark)
		{
			active_mark = true;
			shootBtMask.hideMask();
			Show();
			GameManager.instance.uiCtrl.hideHintScreenshot();
			GameManager.instance.StartCountTime();
			
			//在引导中
			if (MonoInstance<TurtorialManager>.instance != null && PlayingMethod.method==PlayingMethod.Method.BattlePassRing) {
				MonoInstance<TurtorialManager>.instance.onHintBattleFlySuccess();
			}
		}
		
		if(BattlePlane.instance.isControlled)
		{
			// Boost is held by the speed button or the Space key. While it is held, AddSpeed runs
			// every frame; otherwise ReduceSpeed runs every frame.
			if(speed_up.isEnter || Input.GetKey (KeyCode.Space))
			{
				if(!hasChangeAddSpeedState)
				{
					hasChangeAddSpeedState = true;
					hasChangeReduceSpeedState = false;	
					N2O.startAddSpeed = true;
					N2O.endAddSpeed = false;
				}
				
				
				// In vision 4 the flame effect is never turned on here, so it does not cover the
				// reticle.
				if(!speed_up_back.gameObject.active && battleCamera.switchVision!=4)//第四视角下为了不遮挡准星，需要屏蔽喷火效果
				    speed_up_back.gameObject.SetActiveRecursively(true);
				
				BattlePlane.instance.AddSpeed();
				
				//播放音频
				if(MonoInstance<AudioController>.instance!=null)
				{
				    // The first boosted frame plays the AddSpeed sound and the next frame plays
				    // MaxSpeed. After that both flags are set and nothing more plays until boost
				    // is released.
				    if(!MonoInstance<AudioController>.instance.hasPlayAddSpeed)
					{
						MonoInstance<AudioController>.instance.hasPlayAddSpeed = true;
						MonoInstance<AudioController>.instance.play(AudioType.AddSpeed);
					}
					else if(!MonoInstance<AudioController>.instance.isPlayMaxSpeed) 
					{
						MonoInstance<AudioController>.instance.isPlayMaxSpeed = true;
						MonoInstance<AudioController>.instance.play(AudioType.MaxSpeed);
					}
				}
				
			}
			else
			{
				//停止播放音频
				 if(MonoInstance<AudioController>.instance!=null)
				{
				    // On release both sounds are stopped and both flags cleared, so the next boost
				    // starts from AddSpeed again.
				    if(MonoInstance<AudioController>.instance.hasPlayAddSpeed || MonoInstance<AudioController>.instance.isPlayMaxSpeed)
					{
						MonoInstance<AudioController>.instance.hasPlayAddSpeed = false;
						MonoInstance<AudioController>.instance.isPlayMaxSpeed = false;
						
						MonoInstance<AudioController>.instance.stop(AudioType.AddSpeed);
						MonoInstance<AudioController>.instance.stop(AudioType.MaxSpeed);
					}
				}
				
				if(!hasChangeReduceSpeedState)
				{
					hasChangeReduceSpeedState = true;
					hasChangeAddSpeedState = false;	
					N2O.endAddSpeed = true;
					N2O.startAddSpeed = false;
				}
				BattlePlane.instance.ReduceSpeed();
				
				if(speed_up_back.gameObject.active)
				   speed_up_back.gameObject.SetActiveRecursively(false);
			}			
		}
		
		PlaneControl();
		
		PassRingResult();
		
		if(PlayingMethod.method==PlayingMethod.Method.BattleFighting)
		{
			launchRocketControl();
		}
	}
	
	/// <summary>
	/// Shows a grade for the ring just passed, using its rate to adjust the race clock, and floats
	/// the grade label upward every frame until it reaches maxPosy.
	/// </summary>
	public void PassRingResult()
	{
		if(RingController.ispassring)
		{
			// ispassring is a one-shot flag: clearing it means each ring is graded once.
			RingController.ispassring = false;
			passringResult.gameObject.active = true;
			
			// The rate of the ring just passed, at index hasGoByCount-1; after the first ring that
			// is index 0.
			float rate = RingController.rate[RingController.hasGoByCount-1];
			
			// Grades: 0.9 and up is perfect, from 0.45 up to 0.9 is great, from 0.33 up to 0.45 is
			// good, above 0.01 and below 0.33 is bad, and 0.01 or less is miss. A rate of 0.5
			// gives great.
			if(rate>=0.9f)//perfect
			{
				// Perfect takes one second off UITimeCount.hasPassedTime, but only while it is
				// above 1 and the game is not over, so it cannot drop below zero.
				if(UITimeCount.hasPassedTime>1.0f && !GameManager.gameOver)
				   UITimeCount.hasPassedTime-=1.0f;
				
				passringResult.texture = perfect;
				passringResult.pixelInset = perfectRect;
				passringResult.transform.position = perfectPos;
				
			}
			else if(rate<0.9f&&rate>=0.45f)//great
			{
				passringResult.texture = great;
				passringResult.pixelInset = greatRect;
				passringResult.transform.position = greatPos;
			}
			else if(rate<0.45f&&rate>=0.33f)//good
			{
				passringResult.texture = good;
				passringResult.pixelInset = goodRect;
				passringResult.transform.position = goodPos;
				
			}
			else if(rate<0.33f&&rate>0.01f)//bad
			{
				// Bad adds 2 seconds to the race clock and miss adds 4, with no game-over check.
				UITimeCount.hasPassedTime += 2;
				
				passringResult.texture = bad;
				passringResult.pixelInset = badRect;
				passringResult.transform.position = badPos;
			}
			else //miss
			{
				UITimeCount.hasPassedTime += 4;
				
				passringResult.texture = miss;
				passringResult.pixelInset = missRect;
				passringResult.transform.position = missPos;
			}
		}
		
		
		
		// The rise runs every frame, even with no new ring. Each new grade puts the label back at
		// its own start position, so it shows again until it passes maxPosy.
		float posy = passringResult.transform.position.y;
		posy += translate_speed*GameManager.deltaTime;
		if(posy>=maxPosy)
		{
			passringResult.gameObject.active = false;
		}
		
		passringResult.transform.position = new Vector3(passringResult.transform.position.x,posy,passringResult.transform.position.z);
		
	}
	
	/// <summary>
	/// Resets widget visibility for one of two phases, before take-off and after it; SetVision then
	/// adjusts the result for the chosen vision.
	/// </summary>
	private void PublicShow()//公共部分
	{
		//准备飞行
		if(!BattlePlane.instance.isFlySuccess)
		{	
			// Before take-off the whole HUD is turned on and then the steering, boost, timers and
			// ring label are turned off, so only the launch screen remains.
			base.gameObject.SetActiveRecursively(true);
			
			joy.gameObject.SetActiveRecursively(false);
			speed_up.gameObject.SetActiveRecursively(false);
			speed_up_back.gameObject.SetActiveRecursively(false);
			
			timeCount.gameObject.SetActiveRecursively(false);
			timeLeft.gameObject.SetActiveRecursively(false);
			timing.gameObject.SetActiveRecursively(false);
			timing02.gameObject.SetActiveRecursively(false);
			
			passringResult.gameObject.active = false;
		}
		else//开始飞行
		{
			base.gameObject.SetActiveRecursively(true);
			
			//第一和第二组信息区分
			if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal || PlayingMethod.method == PlayingMethod.Method.BattleFighting)
			{
				timeCount.gameObject.SetActiveRecursively(true);
				timeLeft.gameObject.SetActiveRecursively(true);
			}
			else if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
			{
				timeCount.guiText.enabled = false;//这个必须，降落任务还使用该timeCount，因为显示秒表数字的是单独的一个字体贴图
				timeLeft.gameObject.SetActiveRecursively(true);
			}
			else
			{
				timeCount.gameObject.SetActiveRecursively(true);
				timeLeft.gameObject.SetActiveRecursively(false);
			}
			
			speed_up_back.gameObject.SetActiveRecursively(false);
			
			planeProcess.gameObject.SetActiveRecursively(false);
			
			// timing02 serves medal collection and fighting and timing serves every other mode;
			// exactly one is on after take-off.
			if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal || PlayingMethod.method == PlayingMethod.Method.BattleFighting)
			{
				timing.gameObject.SetActiveRecursively(false);
				timing02.gameObject.SetActiveRecursively(true);
			}
			else
			{
				timing.gameObject.SetActiveRecursively(true);
				timing02.gameObject.SetActiveRecursively(false);
			}
			
			// GameData.isGravityContrl picks the tilt control over the joystick, and the unused
			// one is hidden.
			if(GameData.isGravityContrl)
			{
				gravityControlBt.gameObject.SetActiveRecursively(true);
				joyControlBt.gameObject.SetActiveRecursively(false);
				joy.gameObject.SetActiveRecursively(false);
			}
			else
			{
				gravityControlBt.gameObject.SetActiveRecursively(false);
				joyControlBt.gameObject.SetActiveRecursively(true);
				joy.gameObject.SetActiveRecursively(true);
			}
		}
	}
	
	/// <summary>
	/// Lays out the HUD for the camera's current vision without changing the vision.
	/// </summary>
	public void Show()
	{
		SetVision(battleCamera.switchVision);
	}
	
	public void Hide()
	{
		base.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Maps the active control's directions to plane commands each frame. Left/right steering works
	/// in every mode, but up/down only in medal collection, fighting and landing; in other modes
	/// pitch input is ignored.
	/// </summary>
	public void PlaneControl()
	{
		if(!active_mark)
		   return;
		
		//重力感应
		if(GameData.isGravityContrl)
		{
			// The checks run in order left, right, centred; if none of the three is set, the last
			// steering command stays in effect.
			if(gravityControlBt.isLeft)
				{
					BattlePlane.instance.setLeft();
				}
				else if(gravityControlBt.isRight)
				{
					BattlePlane.instance.setRight();
				}
				else if(gravityControlBt.isMiddleOfLeftRight)
				{
					BattlePlane.instance.CancleLeftRight();
				}
				
			//以下是机身的旋转
			if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal 
				|| PlayingMethod.method == PlayingMethod.Method.BattleFighting
				|| PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
			{
				if(gravityControlBt.isUp)
				{
					BattlePlane.instance.setUp();
				}
				else if(gravityControlBt.isDown)
				{
					BattlePlane.instance.setDown();
				}
				else if(gravityControlBt.isMiddleOfUpDown)
				{
					BattlePlane.instance.CancleUpDown();
				}
			}				
		}
		//摇杆
		else
		{
			if(joyControlBt.isLeft)
				{
					BattlePlane.instance.setLeft();
				}
				else if(joyControlBt.isRight)
				{
					BattlePlane.instance.setRight();
				}
				else if(joyControlBt.isMiddleOfLeftRight)
				{
					BattlePlane.instance.CancleLeftRight();
				}
				
				
			if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal 
				|| PlayingMethod.method == PlayingMethod.Method.BattleFighting
				|| PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
			{
				if(joyControlBt.isUp)
				{
					BattlePlane.instance.setUp();
				}
				else if(joyControlBt.isDown)
				{
					BattlePlane.instance.setDown();
				}
				else if(joyControlBt.isMiddleOfUpDown)
				{
					BattlePlane.instance.CancleUpDown();
				}
			}
		}//end of 摇杆/重力感应		
		
		
	}
	
	
	//改变视角
	public void SetVision(int visionID)
	{
		// PublicShow runs first so each vision starts from the same baseline; the branches below
		// only override parts of it.
		PublicShow();
		
		// Every vision but 3 turns the active control back on, since vision 3 turns it off and a
		// later switch must restore it. This happens only once the plane is controlled.
		if(visionID!=3)
		{
			if(BattlePlane.instance.isControlled)
			{
				if(GameData.isGravityContrl)
				    gravityControlBt.enabled = true;
				else
				{
					joy.gameObject.SetActiveRecursively(true);
					joyControlBt.enabled = true;
				}
			}
		}
        
		
		//第一视角
		if(visionID==1)
		{
			forthVision.gameObject.SetActiveRecursively(false);
			speed_up.isAccepetInput = true;
			speed_up.transform.position = speedFirstPos;
			
			// The inset size is scaled by UIadjustScreen.screenScale and its position is not: a
			// width of 100 with scale.x of 1.5 becomes 150.
			speed_up.guiTexture.pixelInset = new Rect(speedFirstPixelInset.x,speedFirstPixelInset.y,speedFirstPixelInset.width*UIadjustScreen.screenScale.x,speedFirstPixelInset.height*UIadjustScreen.screenScale.y);
			
			// Only the texture for the current vision is kept loaded; the other reference is
			// cleared.
			firstSpeedTexture = Resources.Load("pictures/speed_up") as Texture;
			forthSpeedTexture = null;
			
			speed_up.guiTexture.texture = firstSpeedTexture;
			// Starts dimmed at half grey and half alpha.
			speed_up.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.5f);//飞行起飞后才亮起来
			
			speedValue.transform.position = speedValueFirstVisionPos;
			speedValue.transform.localScale = speedValueFirstVisionScale;
			
			timeCount.transform.position = timeCountFirstVisionPos;
			timeCount.transform.localScale = timeCountFirstVisionScale;
			
			timeLeft.transform.position = timeLeftPosInFirstVision;
			timeLeft.transform.localScale = timeCountFirstVisionScale;
			
			// In landing mode timeLeft takes the timeCount position, since timeCount's text is
			// disabled there.
			if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
			   timeLeft.transform.position = timeCountFirstVisionPos;
		}
		//第二视角
		else if(visionID==2)
		{
			// Vision 2 changes only forthVision; all other widgets keep the PublicShow baseline
			// and whatever layout a previous vision left on them.
			forthVision.gameObject.SetActiveRecursively(false);
		}	
		//第三视角
		else if(visionID==3)
		{
			// Vision 3 hides boost and both steering controls. Clearing isEnter stops a boost held
			// when the switch happens.
			forthVision.gameObject.SetActiveRecursively(false);
			speed_up.gameObject.SetActiveRecursively(false);
			speed_up_back.gameObject.SetActiveRecursively(false);
			speed_up.isEnter = false;
			gravityControlBt.enabled = false;
			
			speedValue.transform.position = speedValueFirstVisionPos;
			speedValue.transform.localScale = speedValueFirstVisionScale;
			
			timeCount.transform.position = timeCountFirstVisionPos;
			timeCount.transform.localScale = timeCountFirstVisionScale;
			
			timeLeft.transform.position = timeLeftPosInFirstVision;
			timeLeft.transform.localScale = timeCountFirstVisionScale;
			
			if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
			   timeLeft.transform.position = timeCountFirstVisionPos;
		    
			joyControlBt.enabled = false;
			joy.gameObject.SetActiveRecursively(false);
			
		}
		//第四视角
		else if(visionID==4)
		{
			// The speed Transform is hidden here, and speed_up moves to the vision 4 spot with its
			// own texture and inset.
			forthVision.gameObject.SetActiveRecursively(true);
			speed.gameObject.SetActiveRecursively(false);
			speed_up.gameObject.active = true;
			speed_up.transform.position = speedForthPos;
			
			forthSpeedTexture = Resources.Load("pictures/first_t_3") as Texture;
			firstSpeedTexture = null;
			
			speed_up.guiTexture.texture = forthSpeedTexture;
			
			speed_up.guiTexture.pixelInset = new Rect(speedForthPixelInset.x,speedForthPixelInset.y,speedForthPixelInset.width*UIadjustScreen.screenScale.x,speedForthPixelInset.height*UIadjustScreen.screenScale.y);
			
			
			//飞行要起飞后，该按钮才变亮，才可点击
			if(!BattlePlane.instance.isFlySuccess)
			{
				speed_up.guiTexture.color = speedNotClickColorOnForth;
				speed_up.canChangeColor = false;
				speed_up.isAccepetInput = false;
			}
			else
			{
				if(!speed_up.canChangeColor)
				{
					speed_up.guiTexture.color = speedCanClickColorOnForth;
					speed_up.canChangeColor = true;
					speed_up.isAccepetInput = true;
				}
			}
			
			//否则会遮挡准星
			speed_up_back.gameObject.active = false;
			
			speedValue.transform.position = speedValueForthVisionPos;
			speedValue.transform.localScale = speedValueForthVisionScale;
			
			timeCount.transform.localScale = timeCountForthVisionScale;
			timeLeft.transform.localScale  =  timeCountForthVisionScale;
			
			// Medal collection and fighting put timeCount at the bottom and timeLeft at the top;
			// other modes use the normal vision 4 positions.
			if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal 
			|| PlayingMethod.method == PlayingMethod.Method.BattleFighting)
			{
				timeCount.transform.position = timeCountBottomPosInForthVision;
				timeLeft.transform.position = timeLeftTopPosInForth;
			}
			else
			{
				timeCount.transform.position = timeCountNormalPosInForthVision;
				timeLeft.transform.position = timeLeftNormalPosInForth;
			}
					
			timing.gameObject.active = false;
			timing02.gameObject.active = false;

		}
			
		//发射导弹键
		if(PlayingMethod.method==PlayingMethod.Method.BattleFighting)
		{
            if(BattlePlane.instance.isFlySuccess)
			{
				if(GameManager.instance.battleCamera.switchVision==4)
				{
					launchRocketBt.gameObject.SetActiveRecursively(true);
					launchRocketBt.isAccepetInput = true;
					launchRocketBt.transform.position = shootBtPosInForthVision;
					
					shootBtMask.transform.position = shootBtPosInForthVision+Vector3.forward;
				}
				else
				{
					launchRocketBt.gameObject.SetActiveRecursively(true);
					launchRocketBt.isAccepetInput = true;
					launchRocketBt.transform.position = shootBtPosInSecondVision;
					
					shootBtMask.transform.position = shootBtPosInSecondVision+Vector3.forward;
				}			
				
				reticle.gameObject.SetActiveRecursively(true);
			}
			else
			{
				// Before take-off, and in every non-fighting mode, the button is shown but locked
				// under the mask in vision 4 and hidden elsewhere. In all of these cases the
				// reticle stays off.
				if(GameManager.instance.battleCamera.switchVision==4)
				{
					launchRocketBt.gameObject.SetActiveRecursively(true);
					launchRocketBt.isAccepetInput = false;
					
					shootBtMask.showMask();
					
					launchRocketBt.transform.position = shootBtPosInForthVision;
					
					shootBtMask.transform.position = shootBtPosInForthVision+Vector3.forward;
				}
				else
				{
					launchRocketBt.gameObject.SetActiveRecursively(false);
					shootBtMask.hideMask();
				}
				reticle.gameObject.SetActiveRecursively(false);
			}		
		}
		else
		{
			if(GameManager.instance.battleCamera.switchVision==4 && !GameManager.gameOver)
			{
				launchRocketBt.gameObject.SetActiveRecursively(true);
				launchRocketBt.isAccepetInput = false;

				shootBtMask.showMask();
				
				launchRocketBt.transform.position = shootBtPosInForthVision;
				
				shootBtMask.transform.position = shootBtPosInForthVision+Vector3.forward;
			}
			else
			{
				launchRocketBt.gameObject.SetActiveRecursively(false);
				shootBtMask.hideMask();
			}
			reticle.gameObject.SetActiveRecursively(false);
		}
		
		//雷达
		if(PlayingMethod.method == PlayingMethod.Method.BattlePassRing)
		{
             if(radar.gameObject.active)
			   radar.gameObject.SetActiveRecursively(false);
		}
		else if(PlayingMethod.method == PlayingMethod.Method.BattleCollectMedal 
		       || PlayingMethod.method==PlayingMethod.Method.BattleFighting)
		{
			if(!radar.gameObject.active && !radar.target.renderer.isVisible)
			{
				radar.gameObject.SetActiveRecursively(true);
				radar.setPos(visionID);
			}
			else if(radar.gameObject.active && radar.target.renderer.isVisible)
			   radar.gameObject.SetActiveRecursively(false);
		}
		else if(PlayingMethod.method == PlayingMethod.Method.BattleFlyingLand)
		{
			if(!radar.gameObject.active && !radar.targetArrow.renderer.isVisible)
			{
				radar.gameObject.SetActiveRecursively(true);
				radar.setPos(visionID);
			}
			else if(radar.gameObject.active && radar.targetArrow.renderer.isVisible)
			   radar.gameObject.SetActiveRecursively(false);
		}
	}
	
	
	
	//UIPlayBattle脚本上的函数：剿灭模式发射导弹控制
	public void launchRocketControl()
	{
			// A click fires one rocket, shows the mask and starts the lockout; isClick is cleared
			// so the click counts once.
			if(launchRocketBt.isClick)
			{
				launchRocketBt.isClick = false;
				startActive = true;
				
				RocketManager.instance.launchRocket();
				 
				shootBtMask.showMask();
			}
			
			// During the lockout, input stays off and shootBtMask.activeRocket runs every frame.
			// Time builds up from Time.deltaTime, so with the default of 2 the lockout lasts about
			// 120 frames at 60 fps, then input comes back.
			if(startActive)
			{
				if(launchRocketBt.isAccepetInput)
				   launchRocketBt.isAccepetInput = false;
				
			    hasPassedTime += Time.deltaTime;
				shootBtMask.activeRocket();
				
				if(hasPassedTime>=rocketActiveTime)
				{
					hasPassedTime = 0;
					startActive = false;
					launchRocketBt.isAccepetInput = true;
				}
			}
	}
	
	
	/// <summary>
	/// Clearing active_mark makes the next controlled frame in Update run the first-control setup
	/// and timer start again. Show lays out the HUD for the current vision, and the joystick
	/// singleton is reset as well.
	/// </summary>
	public void Reset() {
		active_mark = false;
		Show();
		GameManager.instance.uiCtrl.hideHintScreenshot();
		
		BattleJoyStick.instance.Reset();
	}
	
}
