using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene "3.level2", the battle flight: what both flight scenes hold (FlightScenes.BuildCommon),
/// then the aircraft carrier's deck with its take-off marks, the chase camera, the ring course,
/// the rockets, the wing trails and the battle play screen. The plane, rings, goals and airports
/// are loaded by the scripts from Resources.
/// </summary>
public static class BattleScene
{
	public static void Build()
	{
		FlightScenes.Common c = FlightScenes.BuildCommon();
		List<GameObject> scene = c.scene;
		GameManager gm = c.gameManager;
		gm.battleSceenLoader = Host.Root(scene, "battleSceenLoader", typeof(BattleSceneLoader)).GetComponent<BattleSceneLoader>();

		// The carrier the plane takes off from (BattleSceneLoader puts it at z -151.5 on the deck,
		// heading +z): the wheels roll on its runway; the body meets the turn mark, then the fly mark.
		GameObject carrier = Host.Root(scene, "aircraftCarrier", typeof(Collider), typeof(Renderer));
		carrier.tag = "Start";
		carrier.transform.position = new Vector3(5, 30, -60);
		GameObject deck = Host.Child(carrier, "carrierRunway", typeof(Collider));
		deck.tag = "RunWay";
		deck.transform.position = new Vector3(5, 37, -60);
		gm.turnTrigger = Host.Root(scene, "turnTrigger", typeof(Collider));
		gm.turnTrigger.tag = "TurnMark";
		gm.turnTrigger.transform.position = new Vector3(0, 40, -110);
		gm.flyTrigger = Host.Root(scene, "flyTrigger", typeof(Collider));
		gm.flyTrigger.tag = "FlyMark";
		gm.flyTrigger.transform.position = new Vector3(0, 40, -20);

		BattlePlaneCamera follow = c.cameraMain.AddComponent<BattlePlaneCamera>();
		follow.rotationDamping = 10;
		follow.heightStandard = 8;
		follow.heightDamping = 5;
		follow.thirdVisionDistance = 25;
		follow.minflySpeedOnlerp = 60;
		follow.minFollowSpeed = 50;
		follow.maxFollowSpeed = 100;
		follow.addFollowSpeedLerpSpeed = 1;
		follow.reduceFollowSpeedLerpSpeed = 1;
		follow.minDistance = 20;
		follow.maxDistance = 30;
		follow.distanceLerpSpeedWhenAddSpeed = 1;
		follow.distanceLerpSpeedWhenReduceSpeed = 1;
		follow.successHeight = 5;
		follow.successDistance = 30;
		follow.shakeSpeed = 20;
		follow.shakeTimeLength = 1;
		follow.shakeDistance = 1;
		gm.battleCamera = follow;
		UICameraShake shake = c.cameraMain.AddComponent<UICameraShake>();
		shake.leftRightRange = new Vector2(-0.005f, 0.005f);
		shake.bottomTopRange = new Vector2(-0.005f, 0.005f);
		shake.maxShakeSpeed = 0.05f;
		shake.changeSpeed = 0.1f;
		Host.Child(c.cameraMain, "speedLine", typeof(Renderer), typeof(SpeedLine)).transform.localPosition = new Vector3(0, 0, 5);

		RingController rings = Host.Root(scene, "ringCtrl", typeof(RingController)).GetComponent<RingController>();
		rings.disBetweenRoutes = 50;
		rings.width = 10;
		rings.cameraHeight = 5;
		rings.target_texture = new Texture2D { name = "ring_target" };
		rings.normal_texture = new Texture2D { name = "ring_normal" };
		rings.ringController = Host.Child(rings.gameObject, "ringController").transform;
		rings.pathMeshFilter = Host.Child(rings.gameObject, "path", typeof(MeshFilter), typeof(Renderer)).GetComponent<MeshFilter>();
		gm.ringCtrl = rings;

		GameObject rockets = Host.Root(scene, "RocketManager", typeof(RocketManager));
		Trail trail = Host.Root(scene, "Trail", typeof(Trail)).GetComponent<Trail>();
		trail.m = 2;
		trail.n = 6;
		trail.upDownDistance = 0.5f;
		trail.timeInterval = 0.5f;
		trail.trailShowSpeed = 100;
		trail.trailMesh = Host.Child(trail.gameObject, "trailMesh", typeof(MeshFilter), typeof(Renderer), typeof(TrailUV)).GetComponent<MeshFilter>();
		trail.trailMeshLeft = Host.Child(trail.gameObject, "trailMeshLeft", typeof(MeshFilter), typeof(Renderer), typeof(TrailUV)).GetComponent<MeshFilter>();

		UIPlayBattle play = Hud(c);
		rockets.GetComponent<RocketManager>().reticle = play.reticle;
		Host.Activate(scene);
	}

	/// <summary>UIPlayBattle and its widgets under the UI controller, as UICtroller and UIPlayBattle read them.</summary>
	static UIPlayBattle Hud(FlightScenes.Common c)
	{
		Camera cam = c.uiCamera;
		UICtroller ui = c.uiCtrl.GetComponent<UICtroller>();
		GameObject root = Host.Child(c.uiCtrl, "uiplayBattle", typeof(UIPlayBattle));
		UIPlayBattle p = root.GetComponent<UIPlayBattle>();
		ui.uiplayBattle = p;
		p.changeVision = FlightScenes.Button(root, "changeVision", 0.9f, 0.85f, 60, 60, cam);
		p.screenShot = FlightScenes.Button(root, "screenShot", 0.8f, 0.85f, 60, 60, cam);
		p.pause = FlightScenes.Button(root, "pause", 0.02f, 0.85f, 60, 60, cam);

		// The boost (speed_up: held, it speeds up; let go, the plane slows to its cruise speed).
		p.speed_up = FlightScenes.Button(root, "speed_up", 0.85f, 0.1f, 100, 100, cam);
		p.speedFirstPos = new Vector3(0.85f, 0.1f, 0);
		p.speedForthPos = new Vector3(0.85f, 0.15f, 0);
		p.speedFirstPixelInset = p.speedForthPixelInset = new Rect(0, 0, 100, 100);
		p.speedNotClickColorOnForth = new Color(0.2f, 0.2f, 0.2f, 0.3f);
		p.speedCanClickColorOnForth = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		p.speed_up_back = Host.Child(root, "speed_up_back", typeof(GUITexture));

		// The rockets' button, its reload mask and the reticle (fighting only).
		p.launchRocketBt = FlightScenes.Button(root, "launchRocketBt", 0.7f, 0.1f, 80, 80, cam);
		p.shootBtPosInSecondVision = new Vector3(0.7f, 0.1f, 0);
		p.shootBtPosInForthVision = new Vector3(0.7f, 0.2f, 0);
		p.shootBtMask = Host.Child(root, "shootBtMask", typeof(GUITexture), typeof(ShootBtMask)).GetComponent<ShootBtMask>();
		p.shootBtMask.guiTexture.pixelInset = new Rect(0, 0, 80, 0);
		p.shootBtMask.standardHeight = 80;
		p.reticle = Host.Child(root, "reticle", typeof(GUITexture)).guiTexture;
		p.reticle.transform.position = new Vector3(0.45f, 0.42f, 0);
		p.reticle.pixelInset = new Rect(0, 0, 96, 96);

		// Joystick (its board in the cockpit, joy) or tilt: one shows, as GameData.isGravityContrl says.
		JoyStickCtrlBt stick = FlightScenes.Stick(root);
		GameObject joy = Host.Child(root, "joy", typeof(BattleJoyStick), typeof(Renderer));
		joy.GetComponent<BattleJoyStick>().guiJoy = stick;
		joy.GetComponent<BattleJoyStick>().rotated_speed = 60;
		p.joy = joy;
		GravityCtrlButton tilt = FlightScenes.Tilt(root);
		ui.gravityCtrl = p.gravityControlBt = tilt;
		ui.joyCtrl = p.joyControlBt = stick;
		// A tap anywhere while the plane is at the fly mark makes it take off.
		p.gesture = Host.Child(root, "gesture", typeof(GestureRecognition)).GetComponent<GestureRecognition>();

		// Clocks: elapsed (the ring course) and time left (medals, fighting, landing).
		p.timeCountFirstVisionPos = new Vector3(0.45f, 0.95f, 0);
		p.timeCountNormalPosInForthVision = new Vector3(0.45f, 0.9f, 0);
		p.timeCountBottomPosInForthVision = new Vector3(0.45f, 0.05f, 0);
		p.timeLeftPosInFirstVision = new Vector3(0.45f, 0.9f, 0);
		p.timeLeftNormalPosInForth = new Vector3(0.45f, 0.85f, 0);
		p.timeLeftTopPosInForth = new Vector3(0.45f, 0.95f, 0);
		p.timeCountFirstVisionScale = p.timeCountForthVisionScale = Vector3.one;
		GameObject timeCount = Host.Child(root, "timeCount", typeof(GUIText), typeof(UITimeCount));
		ui.uitimecount = timeCount.GetComponent<UITimeCount>();
		p.timeCount = timeCount.guiText;
		GameObject timeLeft = Host.Child(root, "timeLeft", typeof(GUIText), typeof(UITimeLeft));
		ui.uitimeleft = timeLeft.GetComponent<UITimeLeft>();
		p.timeLeft = timeLeft.guiText;
		p.timing = Host.Child(root, "timing", typeof(GUITexture)).guiTexture;
		p.timing02 = Host.Child(root, "timing02", typeof(GUITexture)).guiTexture;

		// Speed: the dial and its readout.
		GameObject speedDial = Host.Child(root, "speed", typeof(UISpeedFirstVision));
		Host.Child(speedDial, "pointer");
		p.speed = speedDial.transform;
		ui.uispeedfirst = speedDial.GetComponent<UISpeedFirstVision>();
		p.speedValue = Host.Child(root, "speedValue", typeof(GUIText)).guiText;
		p.speedValueFirstVisionPos = new Vector3(0.85f, 0.3f, 0);
		p.speedValueForthVisionPos = new Vector3(0.5f, 0.3f, 0);
		p.speedValueFirstVisionScale = p.speedValueForthVisionScale = Vector3.one;

		// The grade of each ring passed, drifting up from where it shows.
		p.passringResult = Host.Child(root, "passringResult", typeof(GUITexture)).guiTexture;
		p.perfect = new Texture2D { name = "perfect" };
		p.great = new Texture2D { name = "great" };
		p.good = new Texture2D { name = "good" };
		p.bad = new Texture2D { name = "bad" };
		p.miss = new Texture2D { name = "miss" };
		p.perfectRect = p.greatRect = p.goodRect = p.badRect = p.missRect = new Rect(0, 0, 160, 50);
		p.perfectPos = p.greatPos = p.goodPos = p.badPos = p.missPos = new Vector3(0.42f, 0.6f, 0);
		p.translate_speed = 0.1f;
		p.maxPosy = 0.75f;

		GameObject process = Host.Child(root, "planeProcess", typeof(GUITexture), typeof(UIbattlePlaneProcess));
		process.GetComponent<UIbattlePlaneProcess>().startFlyPosx = 0.3f;
		process.GetComponent<UIbattlePlaneProcess>().maxPosx = 0.7f;
		process.transform.position = new Vector3(0.1f, 0.95f, 0);
		ui.uibattleplaneprocess = process.GetComponent<UIbattlePlaneProcess>();
		p.planeProcess = process;

		// The radar: its needle turns toward the goal or airport while that is off screen.
		BattleRadar radar = Host.Child(root, "radar", typeof(BattleRadar)).GetComponent<BattleRadar>();
		radar.radarPosInSecondVision = new Vector3(0.5f, 0.1f, 0);
		radar.radarPosInForthVision = new Vector3(0.5f, 0.2f, 0);
		radar.pointer = Host.Child(radar.gameObject, "pointer", typeof(GUITexture)).transform;
		p.radar = radar;

		p.forthVision = Host.Child(root, "forthVision", typeof(GUITexture)).transform;
		p.logo = Host.Child(root, "logo", typeof(GUITexture)).guiTexture;
		GameObject path = Host.Child(root, "hintScreenShotPath", typeof(GUIText));
		path.guiText.text = "Screenshot saved to the album";
		p.hintScreenShotPath = path.guiText;
		ui.hintScreenshot = path;
		return p;
	}
}
