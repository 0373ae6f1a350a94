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
		Platform.init();
		PlaneData.BattlePlaneDataInit();
		PlaneData.PassengerPlaneDataInit();
		PlayerLevel.Init();
		GameData.Init();
		PlaneShowGameManager.isDebuging = false;
		for (int i = 0; i < GameData.hasPassTurtorial.Length; i++) GameData.setHasPassTurtorial(i, tutorialPassed);
		TaskData.Init();
		TaskData.passengerlineNum = new[] { line, line, line };
		TaskData.GetPassengerTask();
		TaskData.isPassengerTask = true;
		TaskData.SetCurrentPassengerTask(0);
		PlayingMethod.method = (PlayingMethod.Method)TaskData.passengerTask[0].taskID;
		GameState.state = GameState.State.Play;
		Host.Start("4.level1");
		EngineHost.Frames(3);
	}

	static string Run(params string[] lines)
	{
		string said = "";
		foreach (string line in lines) said += Host.Execute(line);
		return said;
	}

	static PassengerPlane Plane { get { return PassengerPlane.instance; } }

	/// <summary>Full throttle, stick pulled back, wheels off the runway: the plane climbs away.</summary>
	static void TakeOff(string runway)
	{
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
		Assert.True(Plane.transform.position.y > start.y + 20);

		// The arrow over the next airport bobs up and down without jumping.
		Transform arrow = Radar.instance.targetArrow.transform;
		float last = arrow.position.y;
		for (int i = 0; i < 100; i++) { EngineHost.Frame(); Assert.InRange(arrow.position.y - last, -1f, 1f); last = arrow.position.y; }

		Plane.transform.position = AirportAndPlaneData.planeInitPosOnAirport[11] + new Vector3(0, 20, 0);
		Run("frames 2", "trigger enter WheelCollider island5Runway", "drag speedBt 0.88,0.05", "frames 300");
		Assert.True(Plane.isSuccess);
		Assert.True(Shows("cash: +" + TaskData.passengerTask[0].reward_cash));
		Assert.Equal(TaskData.passengerTask[0].reward_cash, GameData.readMoney());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ForcedLandingStartsAtAPointOfTheAirportFileAndLands()
	{
		Fly(28);	// engine failure near Santorini
		Vector3 p = Plane.transform.position;
		string[] lines = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Resources/ForceLandingPoint/Santorini.txt"));
		Assert.Contains(lines, l => l.StartsWith("(") && Vector2.Distance(new Vector2(float.Parse(l.Trim('(', ')').Split(',')[0]), float.Parse(l.Trim('(', ')').Split(',')[2])), new Vector2(p.x, p.z)) < 40);
		Assert.InRange(p.y, 1400, 1501);
		Assert.False(Plane.isOnRunway);
		Assert.True(Shows("distanceLeft: WARNING!"));

		Plane.transform.position = AirportAndPlaneData.planeInitPosOnAirport[9] + new Vector3(0, 20, -300);
		Run("frames 2", "trigger enter WheelCollider island3Runway", "frames 300");
		Assert.True(Plane.isSuccess);
		Assert.True(Shows("cash: +"));
		Assert.Empty(EngineHost.Errors);
	}

	[Theory]
	[InlineData(3, "star(Clone)", false)]	// medals: collected on contact
	[InlineData(6, "guangzhu(Clone)", false)]	// fly to each target point in turn
	[InlineData(22, "savedPerson(Clone)", true)]	// rescue: let the rope down over them
	[InlineData(26, "guangzhu(Clone)", true)]	// transport: drop the goods over each point
	public void PassengerGoalsAreReachedOneByOneThenTheTaskCompletes(int line, string goal, bool button)
	{
		Fly(line);
		int n = GoalController.goalNum;
		if (line == 6)
		{
			Run("trigger enter BodyCollider " + goal);	// the last one: not yet the current target
			Assert.True(Shows("distanceLeft: TASK:0/" + n));
		}
		for (int i = 0; i < n; i++)
		{
			Assert.True(Shows("distanceLeft: TASK:" + i + "/" + n));
			Run("trigger enter BodyCollider " + goal + "#0");
			if (button) Run("touch arriveGoal", "trigger exit BodyCollider " + goal + "#0");
			if (line == 26) Assert.True(GameManager.instance.goods.gameObject.active);
		}
		Run("frames 90");
		Assert.True(Plane.isSuccess);
		Assert.True(Shows("hitrate: Task  " + n + " / " + n));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ControlsSteerAsSetAndTheViewsCycle()
	{
		Fly(1);
		TakeOff("munichRunway");
		Assert.Equal(1, SpeedPushBt.speedRatio);
		Assert.True(GameManager.instance.mainCamera.distance > GameManager.instance.mainCamera.minDistance);	// boosting pulls the camera back
		float heading = Plane.transform.eulerAngles.y;
		Run("drag joyControlBt 0.3,0.2 60");
		Assert.True(Plane.transform.eulerAngles.y > heading + 1);	// stick right: turns right

		heading = Plane.transform.eulerAngles.y;
		Run("touch pauseBt", "touch gravitySwitchBt", "touch resumeBt", "tilt -0.5,0.4", "frames 200");
		Assert.True(GameData.readGravity());
		Assert.True(Plane.transform.eulerAngles.y < heading - 1);	// tilted left: turns left

		UIPlayPassenger hud = GameManager.instance.uiCtrl.uiplayPassenger;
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
}
