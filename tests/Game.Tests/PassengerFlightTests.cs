/*
 * Plays the passenger flight scene through host commands: each test loads the game tables, picks
 * one task row, starts "4.level1", then sends drags, touches, collider triggers and frame runs and
 * checks the plane, the HUD text and the saved data. Fly sets the static state the preview would
 * leave, so it runs before any use of Plane. TakeOff and LandAtPalau chain the usual commands, and
 * landings are shortened by moving the plane straight to a start point above an airport. Tests may
 * Restart and Fly again between phases.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The passenger flight (scene 4.level1), played through the host: each test sets a task of the
/// table as TaskPreview does, then gives the player's input. Flights are shortened by placing the
/// plane at an airport's own start point near its goal.
/// </summary>
public class PassengerFlightTests : GameTest
{
	/// <summary>The tables loaded as the menu does, the task of that table line chosen, the flight loaded.</summary>
	static void Fly(int line, bool tutorialPassed = true)
	{
		// Initialisation in the menu's order: platform, both plane tables, player levels and the
		// save before tutorials and tasks are set.
		Platform.init();
		PlaneData.BattlePlaneDataInit();
		PlaneData.PassengerPlaneDataInit();
		PlayerLevel.Init();
		GameData.Init();
		PlaneShowGameManager.isDebuging = false;
		// tutorialPassed false leaves every tutorial open, which the hint and clear-sky tests
		// need.
		for (int i = 0; i < GameData.hasPassTurtorial.Length; i++) GameData.setHasPassTurtorial(i, tutorialPassed);
		TaskData.Init();
		// The same row fills all three passenger slots, so slot 0 chosen below is that row's task.
		TaskData.passengerlineNum = new[] { line, line, line };
		TaskData.GetPassengerTask();
		TaskData.isPassengerTask = true;
		TaskData.SetCurrentPassengerTask(0);
		// The play method comes from the task's ID, cast straight to the enum.
		PlayingMethod.method = (PlayingMethod.Method)TaskData.passengerTask[0].taskID;
		GameState.state = GameState.State.Play;
		Host.Start("4.level1");
		EngineHost.Frames(3);
	}

	static string Run(params string[] lines)
	{
		string said = "";
		// Each command's output is appended in order.
		foreach (string line in lines) said += Host.Execute(line);
		return said;
	}

	static PassengerPlane Plane { get { return PassengerPlane.instance; } }

	/// <summary>Full throttle, stick pulled back, wheels off the runway: the plane climbs away.</summary>
	static void TakeOff(string runway)
	{
		// Throttle dragged up, 400 frames of roll, the stick dragged, then the wheel collider
		// leaving the named runway, which makes the plane airborne, and 10 frames to climb.
		Run("drag speedBt 0.88,0.6", "frames 400", "drag joyControlBt 0.15,0.05 60", "trigger exit WheelCollider " + runway, "frames 10");
	}

	static bool Shows(string text) { return Host.Look().Contains(text); }

	[Fact]
	public void RouteTakeOffFlyAndLandAtTheNextAirportCompletes()
	{
		Fly(1);	// Munich (6) to Palau (12)
		Vector3 start = Plane.transform.position;
		TakeOff("munichRunway");
		Assert.False(Plane.isOnRunway);
		// Off the runway and more than 20 units above where it started.
		Assert.True(Plane.transform.position.y > start.y + 20);

		// The arrow over the next airport bobs up and down without jumping.
		Transform arrow = Radar.instance.targetArrow.transform;
		float last = arrow.position.y;
		// Across 100 frames the arrow may move at most one unit up or down per frame.
		for (int i = 0; i < 100; i++) { EngineHost.Frame(); Assert.InRange(arrow.position.y - last, -1f, 1f); last = arrow.position.y; }

		// Start point 11 plus 20 units up; the wheels touch island5Runway, the throttle is pulled
		// down to 0.05 height and 300 frames let the plane stop.
		Plane.transform.position = AirportAndPlaneData.planeInitPosOnAirport[11] + new Vector3(0, 20, 0);
		Run("frames 2", "trigger enter WheelCollider island5Runway", "drag speedBt 0.88,0.05", "frames 300");
		Assert.True(Plane.isSuccess);
		Assert.True(Shows("cash: +" + TaskData.passengerTask[0].reward_cash));
		// Money equals the reward exactly, so it starts at 0 after GameData.Init.
		Assert.Equal(TaskData.passengerTask[0].reward_cash, GameData.readMoney());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ForcedLandingStartsAtAPointOfTheAirportFileAndLands()
	{
		Fly(28);	// engine failure near Santorini
		Vector3 p = Plane.transform.position;
		string[] lines = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Resources/ForceLandingPoint/Santorini.txt"));
		// Each line in parentheses is read as x,y,z; its first and third numbers must lie within
		// 40 units of the plane's x and z.
		Assert.Contains(lines, l => l.StartsWith("(") && Vector2.Distance(new Vector2(float.Parse(l.Trim('(', ')').Split(',')[0]), float.Parse(l.Trim('(', ')').Split(',')[2])), new Vector2(p.x, p.z)) < 40);
		// The start altitude must lie between 1400 and 1510.
		Assert.InRange(p.y, 1400, 1510);
		Assert.False(Plane.isOnRunway);
		Assert.True(Shows("distanceLeft: WARNING!"));

		// Start point 9, 20 up and 300 back along z, above island3Runway; unlike the route
		// landing, the throttle is not changed.
		Plane.transform.position = AirportAndPlaneData.planeInitPosOnAirport[9] + new Vector3(0, 20, -300);
		Run("frames 2", "trigger enter WheelCollider island3Runway", "frames 300");
		Assert.True(Plane.isSuccess);
		// One landing counted toward today's passenger landings.
		Assert.Equal(1, GameData.readTodayPassengerLandNum());
		Assert.True(Shows("cash: +"));
		Assert.Empty(EngineHost.Errors);
	}

	[Theory]
	[InlineData(3, "star(Clone)", false)]	// medals: collected on contact
	[InlineData(4, "guangzhu(Clone)", false)]	// fly to each target point in turn
	[InlineData(22, "savedPerson(Clone)", true)]	// rescue: let the rope down over them
	[InlineData(26, "guangzhu(Clone)", true)]	// transport: drop the goods over each point
	public void PassengerGoalsAreReachedOneByOneThenTheTaskCompletes(int line, string goal, bool button)
	{
		Fly(line);
		// Goal count read after Fly; the loop touches exactly that many goals.
		int n = GoalController.goalNum;
		if (line == 4)
		{
			Run("trigger enter BodyCollider " + goal);	// the last one: not yet the current target
			Assert.True(Shows("distanceLeft: TASK:0/" + n));
		}
		UIarriveGoalBtCtrl arrive = GameManager.instance.uiCtrl.uiplayPassenger.arriveGoal;
		Assert.Equal(arrive.hidePos, arrive.transform.position);	// the button waits out of sight
		// Per goal: the counter must read i of n, the current goal (#0) is touched, and for rescue
		// and transport the arrive button is pressed and the goal left again.
		for (int i = 0; i < n; i++)
		{
			Assert.True(Shows("distanceLeft: TASK:" + i + "/" + n));
			Run("trigger enter BodyCollider " + goal + "#0");
			if (button) Run("touch arriveGoal", "trigger exit BodyCollider " + goal + "#0");
			// For transport, the goods object is active after each drop.
			if (line == 26) Assert.True(GameManager.instance.goods.gameObject.active);
		}
		// 90 frames after the last goal, the task ends in success with every goal counted.
		Run("frames 90");
		Assert.True(Plane.isSuccess);
		Assert.True(Shows("hitrate: Task  " + n + " / " + n));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void FirstFlightShowsTheEntryHints()
	{
		Fly(4, false);	// the tutorial flight, to goals
		// With tutorials open the entry hint comes first; a tap passes it and moves on to the
		// speed-button hint.
		Assert.Equal(TurtorialType.HintEnterPassenger, TurtorialManager.instance.currentTurtorial);
		Run("tap 0.5,0.5");
		Assert.True(GameData.readHasPassTurtorial((int)TurtorialType.HintEnterPassenger));	// the task list waits for it
		Assert.Equal(TurtorialType.HintSpeedBt, TurtorialManager.instance.currentTurtorial);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ControlsSteerAsSetAndTheViewsCycle()
	{
		Fly(1);
		TakeOff("munichRunway");
		// speedRatio 1 after TakeOff's throttle drag.
		Assert.Equal(1, SpeedPushBt.speedRatio);
		Assert.True(GameManager.instance.mainCamera.distance > GameManager.instance.mainCamera.minDistance);	// boosting pulls the camera back
		float heading = Plane.transform.eulerAngles.y;
		// Dragging the stick to 0.3,0.2 must raise the heading by more than one degree.
		Run("drag joyControlBt 0.3,0.2 60");
		Assert.True(Plane.transform.eulerAngles.y > heading + 1);	// stick right: turns right

		heading = Plane.transform.eulerAngles.y;
		// Gravity control is switched on from the pause menu; the tilt then steers, and 200 frames
		// must lower the heading by more than one degree.
		Run("touch pauseBt", "touch gravitySwitchBt", "touch resumeBt", "tilt -0.5,0.4", "frames 200");
		Assert.True(GameData.readGravity());
		Assert.True(Plane.transform.eulerAngles.y < heading - 1);	// tilted left: turns left

		UIPlayPassenger hud = GameManager.instance.uiCtrl.uiplayPassenger;
		// Four touches cycle views 2, 3 and 4 back to 1; view 3 disables tilt steering and view 4
		// enables it again.
		Run("touch changeVisionBt");
		Assert.True(hud.secondVision.active);
		Run("touch changeVisionBt");
		Assert.False(hud.gravityControlBt.enabled);	// view 3 only looks
		Run("touch changeVisionBt");
		Assert.True(hud.forthVision.active && hud.gravityControlBt.enabled);
		Run("touch changeVisionBt");
		Assert.Equal(1, GameManager.instance.mainCamera.switchVision);
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Wheels down on the next airport of route 1 (Palau), throttle back until the plane stops.</summary>
	static void LandAtPalau()
	{
		// The same steps as the landing in the route test.
		Plane.transform.position = AirportAndPlaneData.planeInitPosOnAirport[11] + new Vector3(0, 20, 0);
		Run("frames 2", "trigger enter WheelCollider island5Runway", "drag speedBt 0.88,0.05", "frames 300");
	}

	[Fact]
	public void InFlightFuelAndAutoLandingAreBoughtWithGold()
	{
		Fly(1);
		// 102 gold: refuelling costs 2, leaving 100, and auto landing costs 100, leaving 0.
		GameData.setGold(102);
		TakeOff("munichRunway");
		// At oil 40 the refuel offer shows within two frames; yes fills to within 5 of maxOil.
		Plane.oil = 40;
		Run("frames 2");
		Assert.True(Shows("Refuel the flying aircraft"));
		Run("touch yes");
		Assert.True(Plane.oil > Plane.maxOil - 5);
		Assert.Equal(100, GameData.readGold());

		// 2000 units out along z and 300 up from Palau's start point; once auto landing is bought,
		// 10 frames end the flight in success.
		Plane.transform.position = AirportAndPlaneData.planeInitPosOnAirport[11] + new Vector3(0, 300, 2000);
		Run("frames 10", "touch autoLanding");
		Assert.True(Shows("Unlock auto landing"));
		Run("touch yes");
		Assert.True(GameData.readHasBuyAutoLanding());
		Assert.Equal(0, GameData.readGold());
		Run("frames 10");
		Assert.True(Plane.isSuccess);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void RetryWithoutEnergyOffersItForGoldAndWithoutGoldOpensTheShop()
	{
		Fly(1);
		// No energy and a 1500 refill time, with the timer started before the crash.
		GameData.setEnergy(0);
		GameData.setEnergyNeedTime(1500);
		EnergyTiming.instance.StartCountTime();
		// Terrain contact crashes the plane, 120 frames bring the failure screen, then retry.
		Run("trigger enter BodyCollider munichTerrain", "frames 120", "touch retry");
		Assert.True(Shows("Cost 3 coins to  recover full Energy"));
		Run("touch yes");
		// With 0 gold, yes opens the shop; after back, the same offer with 3 gold refills the
		// energy.
		Assert.NotNull(UIShop.instance);
		Assert.True(Shows("goldValue: 0"));
		Run("touch back");
		GameData.setGold(3);
		Run("touch yes");
		Assert.Equal(0, GameData.readGold());
		Assert.Equal(9, GameData.readEnergy());	// refilled, then one spent on the retry
		Assert.False(GameManager.gameOver);
		Assert.True(Plane.isOnRunway);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void CrashOrEmptyTankEndsOnTheFailureScreen()
	{
		Fly(1);
		TakeOff("munichRunway");
		Run("trigger enter BodyCollider munichTerrain", "frames 130");
		Assert.True(Shows("failReason: Airplane Crashed!"));
		// A crash pays nothing.
		Assert.Equal(0, GameData.readMoney());

		Run("touch retry");
		TakeOff("munichRunway");
		// Half a unit of oil; the refuel offer is declined with no and the tank runs dry within
		// 400 frames.
		Plane.oil = 0.5f;
		Run("frames 2", "touch no", "frames 400");
		Assert.Equal(GameManager.FailReason.LackOil, GameManager.instance.failReason);
		Assert.True(Shows("failReason: Aircraft fuel shortage!"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void CompletionAddsRewardsAndShowsTheLevelUp()
	{
		Fly(1);
		TakeOff("munichRunway");
		LandAtPalau();
		Assert.Equal(TaskData.passengerTask[0].reward_cash, GameData.readMoney());
		// The reward lifts level 1 to 2; the expected experience is written as 170 - 100, the
		// points left after the level-up.
		Assert.Equal(2, GameData.readPlayerLevel());
		Assert.Equal(170 - 100, GameData.readExperence());
		Run("touch complete", "frames 60");
		Assert.True(Shows("title: LEVEL UP"));
		Assert.Empty(EngineHost.Errors);
		Run("touch ok", "frames 3");
		Assert.Equal("1.PlaneShow", EngineHost.CurrentScene);
	}

	[Fact]
	public void CompletedFlightRaisesTheDailyTasksThePanelShows()
	{
		Fly(1);
		System.DateTime today = System.DateTime.Now;
		// Today's date in the saved form, so the day's tasks set next are kept.
		GameData.setCurrentDate(today.Year * 10000 + today.Month * 100 + today.Day);
		// Daily tasks 1, 2 and 9 with targets 3, 50 and 3; one flight moves tasks 1 and 9 to 1 and
		// task 2 to the whole kilometres flown.
		GameData.setTodayTask(new[] { 1, 2, 9 });
		GameData.setTodayTaskData(new[] { 3, 50, 3 });
		Platform.setDailyBonusDay();
		TakeOff("munichRunway");
		// 2000 frames in the air to add distance before landing.
		Run("frames 2000");
		LandAtPalau();
		// flyDistance divided by 1000 and truncated: 2750 units gives 2.
		int km = (int)(Plane.flyDistance / 1000);
		Assert.True(km > 0, "km flown: " + km);
		// Complete, the level-up's ok, then on the menu the close button and the daily task panel.
		Run("touch complete", "frames 60", "touch ok", "frames 10", "touch close", "touch dailyTask");
		string look = Host.Look();
		Assert.Contains("proccess[0]: 1/3", look);
		Assert.Contains("proccess[1]: " + km + "/50", look);
		Assert.Contains("proccess[2]: 1/3", look);
		Assert.Empty(EngineHost.Errors);
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void FirstReturnToTheMenuAsksForARating(bool yes)
	{
		Fly(1);
		// At level 5, returning from a completed flight shows the rating pop-up and saves that it
		// was shown.
		GameData.setPlayerLevel(5);
		TakeOff("munichRunway");
		LandAtPalau();
		Run("touch complete");
		Assert.NotNull(UIRate.instance);
		Assert.True(GameData.readHasShowRate(0));
		Assert.Empty(EngineHost.Errors);
		if (yes)
		{
			Run("touch yes");
			// AndroidJavaClass keeps its activity in a non-public static field, read by
			// reflection; the activity's log records the market opening.
			UnityPlayerActivity activity = (UnityPlayerActivity)typeof(AndroidJavaClass).GetField("activity", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			Assert.Contains("market opened", activity.log);
			Run("focus false", "focus true");	// back from the market
		}
		else Run("touch no");
		Run("frames 3");
		Assert.Equal("1.PlaneShow", EngineHost.CurrentScene);
	}

	[Fact]
	public void PauseResumeRetryMenuAndLeavingTheAppPauses()
	{
		Fly(3);
		Run("touch pauseBt");
		// Pausing sets timeScale to 0 and shows the resume button; resuming restores 1.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shows("buttons: resumeBt"));
		Run("touch resumeBt");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shows("pauseBt"));

		// Losing and regaining focus mid-flight leaves the game paused.
		Run("drag speedBt 0.88,0.6", "frames 30", "focus false", "focus true");
		Assert.True(GameManager.instance.isPause);
		Vector3 moved = Plane.transform.position;
		// Retry clears the pause, moves the plane back and spends one energy, leaving 9.
		Run("touch retry");
		Assert.False(GameManager.instance.isPause);
		Assert.NotEqual(moved, Plane.transform.position);
		Assert.Equal(9, GameData.readEnergy());
		Assert.Empty(EngineHost.Errors);

		// From the pause menu, menuBt returns to the menu scene within 3 frames.
		Run("touch pauseBt", "touch menuBt", "frames 3");
		Assert.Equal("1.PlaneShow", EngineHost.CurrentScene);
	}

	[Fact]
	public void ScreenshotIsWrittenAndItsHintShows()
	{
		Fly(1);
		Run("touch screenShotBt");
		// Airplane and the time as yyyyMMddHHmmss, so no two moments share a name
		Assert.Matches(@"Airplane\d{14}\.png$", Assert.Single(Directory.GetFiles(prefsFolder, "Airplane*.png")));
		// The saved-path hint shows, then is gone within 40 frames.
		Assert.True(Shows("hintScreenShotPath:"));
		Run("frames 40");
		Assert.False(Shows("hintScreenShotPath:"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void CloudySkyBringsLightningOtherwiseNone()
	{
		Fly(28);	// the engine-failure task flies under clouds
		// Task row 28 flies under the cloudy sky; within 250 frames lightning has fired and the
		// thunder source plays.
		Assert.Equal("sky_cloudy", GameManager.instance.sky.renderer.sharedMaterial.mainTexture.name);
		Run("frames 250");
		Assert.True(LightningControl.instance.lightTime > 0);
		Assert.True(AudioController.instance.audioSources[(int)AudioType.Thunder].isPlaying);
		Assert.Empty(EngineHost.Errors);

		Restart();
		Fly(1, false);	// before the take-off lesson the sky is always clear
		Assert.Equal("Sky_morning", GameManager.instance.sky.renderer.sharedMaterial.mainTexture.name);
		Assert.False(LightningControl.instance.gameObject.active);
	}
}
