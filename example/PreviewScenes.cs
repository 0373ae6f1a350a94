/*
 * Builds four scenes in code. Each Build method creates root objects and their children through
 * Host into one list, sets the public fields the scene's scripts read, and passes the list to
 * Host.Activate only after every field is set. The places table feeds both the icon positions on
 * the globe (through OnEarth) and the globe rotations EarthAndPlaneControl gets, so a row's index
 * must mean the same place in both. TaskCards and Text build the GUI card list for the task
 * preview.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene "5.Loading" (the step between scenes), scene "2.TaskPreview" (the globe with the three
/// passenger and three battle task cards), and the two debug scenes the host can start in:
/// "TempButton" (the level list) and "test" (the airport distance log). No script loads the debug
/// scenes, so they are named after their script.
/// </summary>
public static class PreviewScenes
{
	/// <summary>
	/// A scene of only a camera and the Loading script; the MainCamera tag is what lets Camera.main
	/// find the camera.
	/// </summary>
	public static void BuildLoading()
	{
		List<GameObject> scene = new List<GameObject>();
		Host.Root(scene, "Main Camera", typeof(Camera)).tag = "MainCamera";
		Host.Root(scene, "Loading", typeof(Loading));
		Host.Activate(scene);
	}

	/// <summary>Latitude, longitude of the 13 airports (AirportAndPlaneData order), then of the carrier battle fly-ins start from.</summary>
	static readonly float[,] places = {
		{ 40.4f, -3.7f }, { 39.9f, 116.4f }, { 25.2f, 55.3f }, { 33.7f, -84.4f }, { -4.6f, 55.5f }, { 48.1f, 11.6f }, { 35.7f, 139.7f },
		{ 51.5f, -0.1f }, { -17.7f, -149.4f }, { 36.4f, 25.4f }, { -20.3f, 57.6f }, { 7.5f, 134.6f }, { 13.4f, 144.8f }, { 20f, 160f } };

	/// <summary>
	/// Globe radius in world units: icons sit 0.05 above it, the plane holders 1.5 out from it and
	/// the camera's fly-in stop 0.5 in front of it.
	/// </summary>
	const float earthRadius = 5;

	/// <summary>A point on the globe; latitude 0, longitude 0 faces the camera.</summary>
	static Vector3 OnEarth(int place, float radius)
	{
		float lat = places[place, 0] * Mathf.Deg2Rad, lon = places[place, 1] * Mathf.Deg2Rad;
		// Longitude turns about the y axis and latitude lifts toward +y, with east toward +x.
		// Example, row 0 (40.4, -3.7) at radius 5.05: sin(-0.065)·cos(0.705) ≈ -0.049, sin(0.705)
		// ≈ 0.648 and -cos(-0.065)·cos(0.705) ≈ -0.760, which gives about (-0.25, 3.27, -3.84).
		return radius * new Vector3(Mathf.Sin(lon) * Mathf.Cos(lat), Mathf.Sin(lat), -Mathf.Cos(lon) * Mathf.Cos(lat));
	}

	public static void BuildTaskPreview()
	{
		List<GameObject> scene = new List<GameObject>();
		// First: in a debug start its Start loads the tables the others read.
		TaskPreview preview = Host.Root(scene, "TaskPreview", typeof(TaskPreview)).GetComponent<TaskPreview>();
		preview.rotateSpeed = 0.5f;
		preview.setRouteTimeInterval = 0.02f;
		preview.minScale = 0.6f;
		preview.maxScale = 1f;

		GameObject earth = Host.Root(scene, "earth", typeof(Renderer));
		// Only the 13 airport rows become icons; row 13, the carrier, places the aircraft instead.
		for (int i = 0; i < 13; i++)
			Host.Child(earth, "airportIcon[" + i + "]", typeof(Renderer)).transform.localPosition = OnEarth(i, earthRadius + 0.05f);
		Host.Child(earth, "aircraft", typeof(Renderer)).transform.localPosition = OnEarth(13, earthRadius + 0.05f);
		Host.Root(scene, "halo", typeof(Renderer)).transform.position = new Vector3(0, 0, 0.5f);

		EarthAndPlaneControl control = Host.Root(scene, "EarthAndPlaneControl", typeof(EarthAndPlaneControl)).GetComponent<EarthAndPlaneControl>();
		control.earthRotateSpeed = 60;
		for (int i = 0; i < 14; i++)
			control.earthRotationWhenFlyLand[i] = (Quaternion.Euler(-places[i, 0], 0, 0) * Quaternion.Euler(0, places[i, 1], 0)).eulerAngles;
		for (int i = 0; i < EarthAndPlaneControl.randomPosNum; i++)
		{
			// The x angle cycles 0, 10, 20 every three entries and y steps by 60; i = 4 gives (10,
			// 240, 0).
			control.earthRandomRotation[i] = new Vector3(10 * (i % 3), 60 * i, 0);
			// Every holder sits 1.5 units out from the surface on the camera side, at z = -6.5,
			// and only the roll of 30° per entry tells the holders apart.
			control.planeHolderPos[i] = new Vector3(0, 0, -earthRadius - 1.5f);
			control.planeHolderRotation[i] = new Vector3(0, 0, 30 * i);
			// Even entries put the plane 1.2 to the right with no turn, and odd ones put it 1.2 to
			// the left, turned 180°.
			control.planePos[i] = new Vector3(i % 2 == 0 ? 1.2f : -1.2f, 0, 0);
			control.planeRotation[i] = new Vector3(0, i % 2 == 0 ? 0 : 180, 0);
		}
		control.forceLandingIconTranform = new Vector3[] { new Vector3(0, 0.3f, 0), Vector3.zero, Vector3.one };
		GameObject flyLand = Host.Root(scene, "planeHolderWhenFlyLand");
		GameObject spiral = Host.Root(scene, "planeHolderWhenSpiral", typeof(PlaneSpiral));
		spiral.GetComponent<PlaneSpiral>().rotateSpeed = 40;
		Host.Child(spiral, "passengerPlane", typeof(Renderer));
		Host.Child(spiral, "battlePlane", typeof(Renderer));
		Host.Root(scene, "forceLandingIcon", typeof(Renderer));
		// TaskPreview gets only the fly-land holder; the spiral holder is driven by its own
		// PlaneSpiral.
		preview.planeHolder = flyLand.transform;

		Host.Root(scene, "RouteController", typeof(RouteController));
		Host.Root(scene, "gesture", typeof(GestureRecognition));

		GameObject main = Host.Root(scene, "Main Camera", typeof(Camera), typeof(CameraFlyEnterOnTaskPreview));
		main.tag = "MainCamera";
		main.transform.position = new Vector3(0, 0, -15);
		CameraFlyEnterOnTaskPreview fly = main.GetComponent<CameraFlyEnterOnTaskPreview>();
		fly.startSpeed = 2;
		fly.acceleration = 20;
		// The fly-in starts from z = -15 at speed 2 with acceleration 20 and ends at z = -5.5, 0.5
		// in front of the globe's surface.
		fly.maxPosz = -earthRadius - 0.5f;
		preview.mainCamera = main;
		GameObject uiCamera = Host.Root(scene, "UICamera", typeof(Camera));

		// The start button on the cards gets the UI camera, not the main camera that flies in.
		TaskCards(scene, uiCamera.GetComponent<Camera>());
		Host.Root(scene, "EnergyTiming", typeof(EnergyTiming));
		Host.Root(scene, "Platform", typeof(Platform));
		MenuScene.Tutorial(scene);
		Host.Activate(scene);
	}

	/// <summary>The task list: six cards side by side, one screen apart, and the start button.</summary>
	static void TaskCards(List<GameObject> scene, Camera uiCamera)
	{
		GameObject root = Host.Root(scene, "UITask", typeof(UITask), typeof(UIadjustScreen));
		UITask ui = root.GetComponent<UITask>();
		ui.taskListInterval = 1;
		ui.startSlideMinValue = 5;
		ui.translateSpeed = 3;
		ui.touchLeftBottomPos = new Vector2(0, 0.2f);
		ui.touchRightTopPos = new Vector2(1, 1);
		Texture2D blank = (Texture2D)Resources.Load("blank");
		ui.passengerPlane = ui.battlePlane = blank;
		for (int i = 0; i < 10; i++)
		{
			ui.playingMethodIcon[i] = blank;
			ui.playingMethodFlagSize[i] = new Vector2(48, 48);
			ui.playingMethodFlagPos[i] = new Vector3(0.08f, 0.6f, 1);
		}
		GameObject start = Host.Child(root, "startgame", typeof(GUITexture), typeof(Button), typeof(UIadjustScreen));
		// GUI elements are placed in viewport units: the button's anchor is 40% across and 5% up,
		// and pixelInset draws it 160×60 pixels from there.
		start.transform.position = new Vector3(0.4f, 0.05f, 1);
		start.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, 160, 60);
		start.GetComponent<Button>().BtCamera = uiCamera;

		GameObject list = Host.Child(root, "taskList");
		for (int i = 0; i < UITask.TASK_NUM; i++)
		{
			GameObject card = Host.Child(list, "tasks[" + i + "]");
			card.transform.localPosition = new Vector3(i * ui.taskListInterval, 0, 0);
			Host.Child(card, "battleOrPassengerIcon[" + i + "]", typeof(GUITexture)).transform.localPosition = new Vector3(0.08f, 0.8f, 1);
			Host.Child(card, "playingMethodFlag[" + i + "]", typeof(GUITexture));
			Text(card, "taskTitle[" + i + "]", 0.25f, 0.85f, "");
			Text(card, "taskDescription[" + i + "]", 0.25f, 0.7f, "");
			Text(card, "taskRewardCash[" + i + "]", 0.25f, 0.4f, "");
			Text(card, "taskRewardExp[" + i + "]", 0.5f, 0.4f, "");
			Text(card, "taskRequireTitle[" + i + "]", 0.25f, 0.3f, i % 2 == 0 ? "Fuel:" : "Time:");
			Text(card, "taskRequire[" + i + "]", 0.4f, 0.3f, "");
			// Only even cards get a requirement icon, numbered by i / 2, so cards 0, 2 and 4 get
			// icons 0, 1 and 2.
			if (i % 2 == 0)
				Host.Child(card, "taskRequireIcon[" + i / 2 + "]", typeof(GUITexture)).transform.localPosition = new Vector3(0.2f, 0.3f, 1);
		}
	}

	static void Text(GameObject parent, string name, float x, float y, string text)
	{
		GameObject go = Host.Child(parent, name, typeof(GUIText));
		// Every element is placed at z = 1; among GUI elements, a higher z is drawn over a lower
		// one.
		go.transform.localPosition = new Vector3(x, y, 1);
		go.GetComponent<GUIText>().text = text;
	}

	/// <summary>The level list: TaskData's Start reads the task table, TempButton lays out the 183 buttons.</summary>
	public static void BuildLevelList()
	{
		List<GameObject> scene = new List<GameObject>();
		Host.Root(scene, "TaskData", typeof(TaskData));
		GameObject main = Host.Root(scene, "Main Camera", typeof(Camera));
		main.tag = "MainCamera";
		Host.Root(scene, "gesture", typeof(GestureRecognition));
		Host.Root(scene, "TempButton", typeof(TempButton)).GetComponent<TempButton>().mainCamera = main.GetComponent<Camera>();
		Host.Root(scene, "Platform", typeof(Platform));
		Host.Activate(scene);
	}

	/// <summary>The airport distance log: test places the 13 airports and logs each pair's distance.</summary>
	public static void BuildAirportDistances()
	{
		List<GameObject> scene = new List<GameObject>();
		Host.Root(scene, "Main Camera", typeof(Camera)).tag = "MainCamera";
		GameObject log = Host.Root(scene, "test", typeof(test));
		// Thirteen empty children named by index, one per airport; none of them gets a position
		// here.
		for (int i = 0; i < 13; i++) Host.Child(log, "airPorts[" + i + "]");
		Host.Activate(scene);
	}
}
