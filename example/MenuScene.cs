using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene "1.PlaneShow", the menu: the managers, cameras and hangar models the menu scripts find in
/// their scene, and the scene's instance of the Home prefab. The panels themselves come from
/// prefabs in Resources/UI/Home.
/// </summary>
public static class MenuScene
{
	public static void Build()
	{
		List<GameObject> scene = new List<GameObject>();
		// First: its Start loads the tables and saved data that the other scripts' Start read.
		PlaneShowGameManager gm = Host.Root(scene, "PlaneShowGameManager", typeof(PlaneShowGameManager)).GetComponent<PlaneShowGameManager>();

		// The hangar rig holds the main camera: CameraManager takes it off for the home page and
		// puts it back for the hangar.
		GameObject rig = Host.Root(scene, "PlaneShowCamera", typeof(PlaneShowCamera));
		PlaneShowCamera show = rig.GetComponent<PlaneShowCamera>();
		show.passengerOriginPos = new Vector3(0, 2, 0);
		show.passengerOriginAngle = new Vector3(0, 30, 0);
		show.battleOriginPos = new Vector3(40, 2, 0);
		show.battleOriginAngle = new Vector3(0, 120, 0);
		show.cameraOriginLocalPos = new Vector3(0, 1, -9);
		show.cameraOriginLocalAngle = new Vector3(5, 0, 0);
		show.cameraRotateSpeed = 3;
		show.autoRotateSpeed = 10;
		show.maxRotateSpeed = 5;
		show.maxDeltaMove = 1;
		show.minPosy = 1;
		show.maxPosy = 6;
		Host.Child(rig, "passengerTarget").transform.position = new Vector3(0, 1, 0);
		Host.Child(rig, "battleTarget").transform.position = new Vector3(40, 1, 0);

		GameObject main = Host.Child(rig, "Main Camera", typeof(Camera), typeof(HomeCamera));
		main.tag = "MainCamera";
		HomeCamera home = main.GetComponent<HomeCamera>();
		home.originPos = new Vector3[] { new Vector3(-12, 3, -20), new Vector3(12, 3, -20), new Vector3(0, 6, -25) };
		home.rockDistance = 6;
		home.moveSpeed = 1;
		home.visionTime = 8;
		show.planeshowCamera = main.transform;
		GameObject hint = Host.Root(scene, "Hint Camera", typeof(Camera));

		// The sea, sky and airliner of the home page: the scene's instance of the Home prefab.
		GameObject homeScene = (GameObject)Object.Instantiate(Resources.Load("gameResource/Home"));
		homeScene.name = "Home";
		homeScene.active = false;
		scene.Add(homeScene);
		home.plane = homeScene.transform.FindChild("A330");

		GameObject models = Host.Root(scene, "planeManager", typeof(UIPlaneManager));
		for (int i = 0; i < GameData.passengerPlaneNum; i++)
			Host.Child(models, "passengerPlanes[" + i + "]", typeof(Renderer)).transform.position = new Vector3(0, 0, 0);
		for (int i = 0; i < GameData.battlePlaneNum; i++)
			Host.Child(models, "battlePlanes[" + i + "]", typeof(Renderer)).transform.position = new Vector3(40, 0, 0);
		models.SetActiveRecursively(false);

		UIPlanShowController uictrl = Host.Root(scene, "uicontroller", typeof(UIPlanShowController)).GetComponent<UIPlanShowController>();
		show.uictrl = uictrl;
		gm.planeShowCamera = show;
		gm.mainCamera = main.GetComponent<Camera>();
		gm.hintCamera = hint.GetComponent<Camera>();
		Host.Root(scene, "slide", typeof(ScreenSlide)).GetComponent<ScreenSlide>().rightTopPos = new Vector2(1, 1);
		Host.Root(scene, "gesture", typeof(GestureRecognition));
		Host.Root(scene, "CameraManager", typeof(CameraManager)).GetComponent<CameraManager>().mainCamera = main.transform;
		Host.Root(scene, "SceneManagerOnPlaneShow", typeof(SceneManagerOnPlaneShow)).GetComponent<SceneManagerOnPlaneShow>().home = homeScene;
		// The flash sale lasts two days; its reminder is set for six hours before the end.
		Host.Root(scene, "SaleTiming", typeof(SaleTiming)).GetComponent<SaleTiming>().allTime = 48;
		Host.Root(scene, "EnergyTiming", typeof(EnergyTiming));
		Host.Root(scene, "PlaneMaintainTiming", typeof(PlaneMaintainTiming));
		Host.Root(scene, "Platform", typeof(Platform));
		Tutorial(scene);
		Host.Activate(scene);
	}

	/// <summary>The tutorial's hand and text box, as TurtorialManager finds them in every scene.</summary>
	public static void Tutorial(List<GameObject> scene)
	{
		GameObject tutorial = Host.Root(scene, "TurtorialManager", typeof(TurtorialManager));
		tutorial.GetComponent<TurtorialManager>().descriptionUpPos = new Vector3(0.5f, 0.8f, 1);
		tutorial.GetComponent<TurtorialManager>().descriptionDownPos = new Vector3(0.5f, 0.3f, 1);
		Host.Child(tutorial, "ojHand", typeof(GUITexture), typeof(Animation)).active = false;
		GameObject holder = Host.Child(tutorial, "ojDescribeHolder");
		Host.Child(holder, "txtDescribe", typeof(GUIText));
		holder.SetActiveRecursively(false);
		// Beside the text box, not in it: only the steps that close on any tap switch it on.
		GameObject touch = Host.Child(tutorial, "txtTouchToContinue", typeof(GUIText));
		touch.GetComponent<GUIText>().text = "Touch to continue";
		touch.active = false;
	}
}
