using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The flight scenes: what both hold (Common, used by "4.level1" here and by "3.level2"), and
/// the passenger flight "4.level1". The level itself (airports, plane, goals) is loaded by the
/// scripts from Resources; the panels (pause, completion...) come from prefabs in Resources/UI/Play.
/// </summary>
public static class FlightScenes
{
	/// <summary>The objects both flight scenes hold, for the scene's own part to wire to.</summary>
	public class Common
	{
		public List<GameObject> scene = new List<GameObject>();
		public GameManager gameManager;
		/// <summary>The UICtroller: the scene's play widgets go under it, as DisableControl reads them.</summary>
		public GameObject uiCtrl;
		/// <summary>Tagged MainCamera, with a Camera: the scene adds its follow script.</summary>
		public GameObject cameraMain;
		public Camera uiCamera;
		public Camera tutorialCamera;
	}

	/// <summary>
	/// GameManager (created first: its Start loads the level the other scripts' Start read),
	/// cameras, the UI controller, sky, sea, fog, weather, lightning, task banner, energy timer,
	/// tutorial and platform. The caller adds its part, then calls Host.Activate(common.scene).
	/// </summary>
	public static Common BuildCommon()
	{
		Common c = new Common();
		List<GameObject> scene = c.scene;
		c.gameManager = Host.Root(scene, "GameManager", typeof(GameManager)).GetComponent<GameManager>();
		c.gameManager.standardWidth = 800;
		c.gameManager.curveCtrlX = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));

		c.cameraMain = Host.Root(scene, "cameraMain", typeof(Camera));
		c.cameraMain.tag = "MainCamera";
		c.uiCamera = Host.Root(scene, "uiCamera", typeof(Camera), typeof(UICameraAdjust)).GetComponent<Camera>();
		c.tutorialCamera = Host.Root(scene, "tutorialCamera", typeof(Camera)).GetComponent<Camera>();
		// Its Awake sets the screen scale the widgets' insets are sized with.
		c.uiCtrl = Host.Root(scene, "uiCtrl", typeof(UICtroller), typeof(UIadjustScreen));

		SkySeaWeather weather = Host.Root(scene, "SkySeaWeather", typeof(SkySeaWeather)).GetComponent<SkySeaWeather>();
		weather.morningFogColor = new Color(0.7f, 0.8f, 0.9f, 1);
		weather.eveningFogColor = new Color(0.9f, 0.6f, 0.4f, 1);
		weather.cloudyFogColor = new Color(0.5f, 0.5f, 0.5f, 1);
		weather.morningSeaBaseColor = new Color(0.1f, 0.4f, 0.6f, 1);
		weather.morningSeaReflectColor = new Color(0.5f, 0.7f, 0.9f, 1);
		weather.eveningSeaBaseColor = new Color(0.3f, 0.2f, 0.3f, 1);
		weather.eveningSeaReflectColor = new Color(0.9f, 0.5f, 0.3f, 1);
		weather.cloudySeaBaseColor = new Color(0.2f, 0.25f, 0.3f, 1);
		weather.cloudySeaReflectColor = new Color(0.4f, 0.4f, 0.45f, 1);
		weather.planeColorOnMorning = new Color(1, 1, 1, 1);
		weather.planeColorOnEvening = new Color(1, 0.8f, 0.7f, 1);
		weather.planeColorOnCloudy = new Color(0.7f, 0.7f, 0.7f, 1);
		Host.Root(scene, "fog", typeof(FogFollow), typeof(Renderer)).transform.position = new Vector3(0, 300, 0);
		Host.Root(scene, "sky", typeof(Sky), typeof(Renderer));
		LightningControl lightning = Host.Root(scene, "LightningControl", typeof(LightningControl), typeof(Renderer)).GetComponent<LightningControl>();
		lightning.hideSpeed = 2;
		lightning.distanceToCamera = 3000;
		lightning.cloudyMaskMinAlpha = 0;
		lightning.cloudyMaskMaxAlpha = 0.4f;
		lightning.lightningMinAlpha = 0;
		lightning.lightningMaxAlpha = 1;

		GameObject banner = Host.Root(scene, "UIHintTask", typeof(UIHintTask));
		banner.GetComponent<UIHintTask>().descriptionMoveSpeed = 0.1f;
		banner.GetComponent<UIHintTask>().minPos = -1;
		Host.Child(banner, "description", typeof(GUIText)).transform.position = new Vector3(1, 0.9f, 1);
		Host.Root(scene, "EnergyTiming", typeof(EnergyTiming));
		Host.Root(scene, "PlayAnimationWhenPause", typeof(PlayAnimationWhenPause));
		MenuScene.Tutorial(scene);
		Host.Root(scene, "Platform", typeof(Platform));
		return c;
	}

	/// <summary>A button on the play screen: its own rectangle, hit-tested through the UI camera.</summary>
	public static Button Button(GameObject parent, string name, float x, float y, float w, float h, Camera camera)
	{
		GameObject go = Host.Child(parent, name, typeof(GUITexture), typeof(Button));
		go.transform.position = new Vector3(x, y, 0);
		go.guiTexture.pixelInset = new Rect(0, 0, w, h);
		go.GetComponent<Button>().BtCamera = camera;
		return go.GetComponent<Button>();
	}

	/// <summary>Scene "4.level1": the passenger flight.</summary>
	public static void Passenger()
	{
		Common c = BuildCommon();
		List<GameObject> scene = c.scene;
		GameManager gm = c.gameManager;
		Host.Root(scene, "sceenLoader", typeof(SceneLoader));
		Host.Root(scene, "passengerTime", typeof(PassengerPlaneTime));
		GameObject goods = Host.Root(scene, "goods", typeof(GoodsMove), typeof(Renderer));

		MainCameraSmoothFollow follow = c.cameraMain.AddComponent<MainCameraSmoothFollow>();
		follow.height = 6;
		follow.heightDamping = 2;
		follow.rotationDamping = 3;
		follow.minDistance = 20;
		follow.maxDistance = 30;
		follow.distanceLerpSpeedWhenAddSpeed = 0.5f;
		follow.distanceLerpSpeedWhenReduceSpeed = 0.5f;
		follow.shakeTimeLength = 1;
		follow.shakeDistance = 1;
		follow.shakeSpeed = 20;
		follow.forthVisionDistance = 3;
		follow.thirdVisionDistance = 15;
		follow.successDistance = 30;
		follow.successHeight = 10;
		follow.leftRightRange = new Vector2(-0.01f, 0.01f);
		follow.bottomTopRange = new Vector2(-0.01f, 0.01f);
		follow.currentShakeSpeed = 0.2f;
		gm.mainCamera = follow;

		UIPlayPassenger play = Hud(c);
		// The cockpit's stick, moved by the joystick widget in the first-person views.
		Host.Child(c.cameraMain, "PassengerJoystick", typeof(PassengerJoystick)).GetComponent<PassengerJoystick>().guiJoy = play.joyControlBt;
		Host.Activate(scene);
		goods.active = false;
	}

	/// <summary>UIPlayPassenger and its widgets under the UI controller, as UICtroller and UIPlayPassenger read them.</summary>
	static UIPlayPassenger Hud(Common c)
	{
		Camera cam = c.uiCamera;
		UICtroller ui = c.uiCtrl.GetComponent<UICtroller>();
		GameObject play = Host.Child(c.uiCtrl, "uiplayPassenger", typeof(UIPlayPassenger));
		UIPlayPassenger p = play.GetComponent<UIPlayPassenger>();
		Button(play, "changeVisionBt", 0.9f, 0.85f, 60, 60, cam);
		Button(play, "screenShotBt", 0.8f, 0.85f, 60, 60, cam);
		Button(play, "pauseBt", 0.02f, 0.85f, 60, 60, cam);
		Button(play, "autoLanding", 0.45f, 0.85f, 80, 60, cam);
		p.autoLandingFirstVisionPos = new Vector3(0.45f, 0.85f, 0);
		p.autoLandingForthVisionPos = new Vector3(0.45f, 0.75f, 0);
		p.autoLandingFirstVisionPixelInset = new Rect(0, 0, 80, 60);
		p.autoLandingForthVisionPixelInset = new Rect(0, 0, 80, 60);
		p.canAutoLandingColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		p.notAutoLandingColor = new Color(0.2f, 0.2f, 0.2f, 0.3f);

		// Throttle: the slot and the lever slid up it (speedRatio 0 at the bottom, 1 at the top).
		GameObject slot = Host.Child(play, "speed_slot", typeof(GUITexture));
		p.speedSlotFirstPos = p.speedSlotForthPos = new Vector3(0.88f, 0.1f, 0);
		p.speedSlotFirstPixel = p.speedSlotForthPixel = new Rect(0, 0, 50, 250);
		slot.transform.position = p.speedSlotFirstPos;
		SpeedPushBt speed = Host.Child(play, "speedBt", typeof(GUITexture), typeof(SpeedPushBt)).GetComponent<SpeedPushBt>();
		speed.push_speed = 1;
		speed.firstVisionPixel = speed.forthVisionPixle = new Rect(0, 0, 50, 40);
		speed.firstVisionOriginPos = speed.forthVisionOriginPos = new Vector3(0.88f, 0.1f, 0);
		speed.firstVisionMaxHeight = speed.forthVisionMaxHeight = 0.4f;

		// Joystick (joy holds it) and tilt: one shows, as GameData.isGravityContrl says.
		GameObject joy = Host.Child(play, "joy");
		JoyStickCtrlBt stick = Stick(joy);
		GravityCtrlButton tilt = Tilt(play);
		ui.gravityCtrl = tilt;
		ui.joyCtrl = p.joyControlBt = stick;

		// Views 2 and 4 (the cockpit views) show their own dials.
		GameObject second = Host.Child(play, "secondVision");
		UIHeightSecondVision heightTape = Host.Child(second, "uiheightsecond", typeof(UIHeightSecondVision)).GetComponent<UIHeightSecondVision>();
		Host.Child(heightTape.gameObject, "height", typeof(GUIText));
		Host.Child(Host.Child(second, "uispeedsecond", typeof(UISpeedSecondVision)), "speed", typeof(GUIText));
		Host.Child(second, "uireticle", typeof(UIReticle));
		GameObject forth = Host.Child(play, "forthVision");
		Host.Child(forth, "speedValueOnForthVision", typeof(GUIText));

		// The dials of views 1, 3 and 4.
		GameObject radar = Host.Child(play, "radar", typeof(Radar));
		radar.transform.position = p.radarFirstVisionPos = new Vector3(0.5f, 0.1f, 0);
		p.radarForthVisionPos = new Vector3(0.5f, 0.2f, 0);
		radar.GetComponent<Radar>().visionDistance = 3000;
		radar.GetComponent<Radar>().dialMax = 1;
		radar.GetComponent<Radar>().timeInterval = 0.5f;
		GameObject radarPlane = Host.Child(radar, "radarPlane");
		Host.Child(radarPlane, "radarPointer", typeof(Renderer));
		GameObject centre = Host.Child(radar, "radarCenter");
		Host.Child(centre, "radarTarget", typeof(Renderer));
		Host.Child(radar, "virtualTarget");
		p.radarDial = radar.transform;
		GameObject altitude = Host.Child(play, "uialtitudefirst", typeof(UIAltitudeFirstVision));
		altitude.transform.position = p.altitudeFirstVisionPos = new Vector3(0.3f, 0.1f, 0);
		p.altitudeForthVisionPos = new Vector3(0.3f, 0.2f, 0);
		Host.Child(altitude, "dial");
		Host.Child(altitude, "height", typeof(GUIText));
		p.altitudeDial = altitude.transform;
		GameObject oil = Host.Child(play, "uioil", typeof(UIOil));
		oil.transform.position = p.oilFirstVisionPos = new Vector3(0.7f, 0.1f, 0);
		p.oilForthVisionPos = new Vector3(0.7f, 0.2f, 0);
		Host.Child(oil, "oilPointer");
		p.oilDial = oil.transform;
		GameObject speedDial = Host.Child(play, "uispeedfirst", typeof(UISpeedFirstVision));
		Host.Child(speedDial, "pointer");
		p.speedDial = speedDial.transform;
		p.heightFirstVisionPos = new Vector3(0.3f, 0.05f, 0);
		p.heightForthVisionPos = new Vector3(0.3f, 0.15f, 0);
		p.height = altitude.transform.FindChild("height").guiText;

		Host.Child(play, "oilHint", typeof(GUITexture));
		p.startHintValue = 100;
		Host.Child(play, "distanceBackOnFirstVision", typeof(GUITexture));
		Host.Child(play, "distanceLeft", typeof(GUIText)).transform.position = p.distanceLeftFirstVisionPos = new Vector3(0.45f, 0.95f, 0);
		p.distanceLeftForthVisoinPos = new Vector3(0.45f, 0.9f, 0);
		Host.Child(play, "canFlyHint", typeof(GUITexture));
		Host.Child(play, "speedUpTutorial", typeof(GUITexture));
		Host.Child(play, "logo", typeof(GUITexture));
		GameObject path = Host.Child(play, "hintScreenShotPath", typeof(GUIText));
		path.guiText.text = "Screenshot saved to the album";
		// The same hint: UICtroller hides it after Show brings the whole play screen back.
		ui.hintScreenshot = path;

		// The button to let down a rope or drop the goods over a goal, and its bar in view 4.
		GameObject arrive = Host.Child(play, "arriveGoal", typeof(UIarriveGoalBtCtrl));
		UIarriveGoalBtCtrl a = arrive.GetComponent<UIarriveGoalBtCtrl>();
		a.hidePos = new Vector3(0, 0.3f, 0);
		a.showPos = Vector3.zero;
		a.btShowPosInSecondVision = new Vector3(0.45f, 0.3f, 0);
		a.btShowPosInForthVision = new Vector3(0.45f, 0.4f, 0);
		a.moveSpeed = 1;
		Button(arrive, "arriveGoal", 0.45f, 0.3f, 100, 60, cam);
		Host.Child(arrive, "bottom", typeof(GUITexture));
		return p;
	}

	/// <summary>The on-screen joystick, as both flight screens hold it.</summary>
	public static JoyStickCtrlBt Stick(GameObject parent)
	{
		JoyStickCtrlBt stick = Host.Child(parent, "joyControlBt", typeof(GUITexture), typeof(JoyStickCtrlBt)).GetComponent<JoyStickCtrlBt>();
		stick.guiTexture.pixelInset = new Rect(0, 0, 80, 80);
		stick.passengerPlaneJoyPos = stick.battlePlaneJoyPos = new Vector3(0.15f, 0.2f, 0);
		stick.leftRightDistance = 0.1f;
		stick.x_axis_sensitivity = 0.01f;
		stick.y_axis_sensitivity = 0.01f;
		stick.y_axis_switch = true;
		stick.isForceFollow = true;
		stick.nomalScale = stick.activeScale = Vector3.one;
		stick.normalColor = new Color32(128, 128, 128, 128);
		stick.activedColor = new Color32(64, 64, 64, 128);
		return stick;
	}

	/// <summary>The tilt control, as both flight screens hold it.</summary>
	public static GravityCtrlButton Tilt(GameObject parent)
	{
		GravityCtrlButton tilt = Host.Child(parent, "gravityControlBt", typeof(GravityCtrlButton)).GetComponent<GravityCtrlButton>();
		tilt.minDeviceAngle = 0.1f;
		tilt.maxDeviceAngle = 0.5f;
		tilt.middleX = -0.5f;
		tilt.xSensity = 0.1f;
		tilt.xMaxChange = 0.4f;
		return tilt;
	}
}
