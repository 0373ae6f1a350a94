using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The battle flight, scene "3.level2", played through the host as a player does.</summary>
public class BattleFlightTests : GameTest
{
	/// <summary>
	/// What the menu loads, then battle slot 0 filled from that row of taskData as TaskPreview
	/// leaves it, and the flight scene. The tutorial hints have been seen before.
	/// </summary>
	static void Fly(int line)
	{
		PlaneShowGameManager.isDebuging = false;
		PlaneData.BattlePlaneDataInit();
		PlaneData.PassengerPlaneDataInit();
		DailyTask.Init();
		PlayerLevel.Init();
		GameData.Init();
		for (int i = 0; i < TurtorialManager.TurtorialCount; i++) GameData.setHasPassTurtorial(i, true);
		GameData.setHasTutorialBattleFlyCount(5);
		GameData.saveData();
		GameData.Init();
		TaskData.Init();
		TaskData.battlelineNum = new int[] { line, line, line };
		TaskData.GetBattleTask();
		TaskData.isPassengerTask = false;
		TaskData.SetCurrentBattleTask(0);
		PlayingMethod.method = (PlayingMethod.Method)TaskData.battleTask[0].taskID;
		Host.Start("3.level2");
		EngineHost.Frames(2);
	}

	static void Run(params string[] commands)
	{
		foreach (string c in commands) Assert.Equal("", Host.Execute(c));
	}

	static void FramesUntil(System.Func<bool> done, int max)
	{
		for (int i = 0; i < max && !done(); i++) EngineHost.Frame();
		Assert.True(done());
	}

	/// <summary>The completion screen after a success: the task's cash reward shown and added to money.</summary>
	static string CompletionWithReward(int frames)
	{
		int money = GameData.money, reward = TaskData.battleTask[0].reward_cash;
		FramesUntil(() => UIComplete.instance != null, frames);
		string screen = Host.Look();
		Assert.Contains("cash: +" + reward, screen);
		Assert.Equal(money + reward, GameData.money);
		return screen;
	}

	/// <summary>Along the carrier's deck: the turn mark, the fly mark, a tap there, off the deck; then the climb.</summary>
	static BattlePlane TakeOff()
	{
		Run("trigger enter BodyCollider turnTrigger", "frames 20", "trigger enter BodyCollider flyTrigger", "frames 10",
			"tap 0.5,0.5", "trigger exit BodyCollider flyTrigger", "trigger exit WheelCollider carrierRunway");
		BattlePlane plane = BattlePlane.instance;
		FramesUntil(() => plane.isControlled, 200);
		EngineHost.Frames(2);
		return plane;
	}

	/// <summary>A finger on that widget's centre, slid by (dx, dy) screen units and held there for the given frames.</summary>
	static void Hold(string name, int frames, float dx = 0, float dy = 0)
	{
		GameObject go = EngineHost.FindActive(name)[0];
		Rect inset = go.guiTexture.pixelInset;
		Vector2 centre = new Vector2(go.transform.position.x + (inset.x + inset.width / 2) / Screen.width, go.transform.position.y + (inset.y + inset.height / 2) / Screen.height);
		Assert.Equal("", Host.Drag(name, centre + new Vector2(dx, dy), frames));
	}

	/// <summary>The plane as it reaches the ring: its head at the ring's centre moved sideways by offset, heading through it.</summary>
	static void Reach(Transform ring, float offset)
	{
		Transform plane = BattlePlane.instance.transform;
		plane.rotation = ring.rotation;
		plane.position = ring.position + ring.right * offset - ring.forward * 6.2f;
	}

	[Fact]
	public void TakeOffThenEveryRingIsGradedAndTheCourseFlownWithinMasterTimeEarnsTheAceBonus()
	{
		Fly(8);
		BattlePlane plane = TakeOff();
		EngineHost.Frames(45);
		Assert.Contains("timeCount: 00:01:", Host.Look());
		// offsets from the ring's centre: perfect, great, good, bad, not through it (miss), perfect
		float?[] offsets = { 0, 8, 11, 13, null, 0 };
		string[] grades = { "perfect", "great", "good", "bad", "miss", "perfect" };
		float[] added = { -1, 0, 0, 2, 4 };
		UIPlayBattle play = GameManager.instance.uiCtrl.uiplayBattle;
		List<GameObject> rings = GameManager.instance.ringCtrl.rings;
		Assert.Equal(6, rings.Count);
		for (int i = 0; i < rings.Count; i++)
		{
			Reach(rings[i].transform, offsets[i] ?? 30);
			if (offsets[i] != null) Run("trigger enter BodyCollider " + (i < 5 ? "ringHoop#0" : "ring_final"));
			float before = UITimeCount.hasPassedTime;
			FramesUntil(() => RingController.hasGoByCount == i + 1, 30);
			EngineHost.Frame();
			Assert.Equal(grades[i], play.passringResult.texture.name);
			if (i < 5) Assert.InRange(UITimeCount.hasPassedTime - before, added[i], added[i] + 0.5f);
		}
		Assert.True(plane.isSuccess && plane.isMasterLevel);
		// each ring passed and the success count for the daily tasks
		Assert.Equal(6, GameData.readTodayPassRingNum());
		Assert.Equal(1, GameData.readTodaySuccessNum());
		int money = GameData.money, reward = TaskData.battleTask[0].reward_cash, ace = TaskData.battleTask[0].masterReward_cash;
		FramesUntil(() => UIComplete.instance != null, 120);
		string screen = Host.Look();
		Assert.Contains("cash: +" + (reward + ace), screen);
		Assert.Contains("aceValue: " + ace, screen);
		Assert.Equal(money + reward + ace, GameData.money);
		// the 100 exp of this task reach level 2
		Assert.Contains("exp: EXP   +100", screen);
		Assert.Equal(2, GameData.player_level);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void EveryMedalCollectedInTimeCompletesTheTask()
	{
		Fly(9);
		BattlePlane plane = TakeOff();
		Assert.Contains("timeCount: TASK:0/3", Host.Look());
		for (int i = 0; i < 3; i++)
		{
			Assert.True(GameManager.instance.uiCtrl.uiplayBattle.radar.gameObject.activeInHierarchy);
			plane.transform.position = EngineHost.FindActive("star(Clone)")[0].transform.position - plane.transform.forward * 10;
			Run("trigger enter BodyCollider star(Clone)#0", "frames 5");
			if (i < 2) Assert.Contains("timeCount: TASK:" + (i + 1) + "/3", Host.Look());
		}
		Assert.True(plane.isSuccess);
		string screen = CompletionWithReward(120);
		Assert.Contains("hitrate: Task  3 / 3", screen);
		Assert.DoesNotContain("time:", screen);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ANewMedalFlightSearchesItsOwnGoalsForTheNearest()
	{
		Fly(14);	// four medals
		BattlePlane plane = TakeOff();
		plane.transform.position = GoalController.goals[3].transform.position - plane.transform.forward * 50;
		EngineHost.Frames(70);
		Assert.Equal(3, GoalController.minDistanceGoalIDToPlane());
		Fly(9);	// three medals
		TakeOff();
		Assert.Contains("timeCount: TASK:0/3", Host.Look());
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>Down on that runway from the air, then rolled to a stop.</summary>
	static void Land(string runway)
	{
		BattlePlane plane = BattlePlane.instance;
		plane.transform.position = EngineHost.FindActive(runway)[0].transform.position + Vector3.up * 2;
		Run("trigger enter WheelCollider " + runway);
		FramesUntil(() => plane.fly_speed == 0, 300);
		EngineHost.Frame();
	}

	/// <summary>Speed picked up on the runway with the boost held, then off it.</summary>
	static void TakeOffFrom(string runway)
	{
		Hold("speed_up", 40);
		Run("trigger exit WheelCollider " + runway);
	}

	[Fact]
	public void LandingCountsOnlyAtTheRoutesNextAirportAndTheLastCompletesTheTask()
	{
		// the route of row 96: Palau (12) first, then Munich (6)
		Fly(96);
		BattlePlane plane = TakeOff();
		Land("munichRunway");
		Assert.Equal(0, plane.hasGotAirportNum);
		TakeOffFrom("munichRunway");
		Land("island5Runway");
		Assert.Equal(1, plane.hasGotAirportNum);
		Assert.False(GameManager.gameOver);
		TakeOffFrom("island5Runway");
		Land("munichRunway");
		Assert.True(plane.isSuccess);
		string screen = CompletionWithReward(120);
		Assert.Contains("hitrate: Distance  " + (int)plane.flyDistance, screen);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void RocketsLockedOnEveryTargetDestroyThemAndCompleteTheTask()
	{
		Fly(25);
		BattlePlane plane = TakeOff();
		Run("touch changeVision");
		RocketManager rockets = RocketManager.instance;
		Button launch = GameManager.instance.uiCtrl.uiplayBattle.launchRocketBt;
		// flown across the line between the targets, so that only one is ever ahead or behind
		List<GameObject> targets = EngineHost.FindActive("bazi(Clone)");
		Vector3 across = Vector3.Cross(targets[1].transform.position - targets[0].transform.position, Vector3.up).normalized;
		plane.transform.rotation = Quaternion.LookRotation(across);
		// heading away from a target 600 behind, its mirror image in the reticle: no lock
		plane.transform.position = targets[0].transform.position + across * 600 + Vector3.up * 5;
		EngineHost.Frames(60);
		Assert.False(rockets.reticle.color.Equals(rockets.lockColor));
		for (int i = 0; i < 2; i++)
		{
			// low over the sea, heading for the target 600 ahead
			Transform target = EngineHost.FindActive("bazi(Clone)")[0].transform;
			plane.transform.rotation = Quaternion.LookRotation(across);
			plane.transform.position = target.position - across * 600 + Vector3.up * 5;
			// locked on after the aim time of a second: the reticle turns red
			EngineHost.Frames(20);
			Assert.False(rockets.reticle.color.Equals(rockets.lockColor));
			FramesUntil(() => rockets.reticle.color.Equals(rockets.lockColor) && launch.isAccepetInput, 90);
			Run("touch launchRocketBt");
			Transform rocket = EngineHost.FindActive("Rocket(Clone)")[0].transform;
			FramesUntil(() => Vector3.Distance(rocket.position, target.position) < 60, 30);
			Run("trigger enter Rocket(Clone) bazi(Clone)#0");
			Assert.False(target.gameObject.activeInHierarchy);
			if (i == 0) Assert.Contains("timeCount: TASK:1/2", Host.Look());
		}
		Assert.True(plane.isSuccess);
		string screen = CompletionWithReward(200);
		Assert.Contains("hitrate: Task  2 / 2", screen);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void NoTapAtTheFlyMarkCrashesIntoTheSeaAndRetryPutsThePlaneBackOnTheDeck()
	{
		Fly(8);
		BattlePlane plane = BattlePlane.instance;
		Vector3 deck = plane.transform.position;
		// the bar of the run to the fly mark stays short of its mark
		Transform bar = GameManager.instance.uiCtrl.uiplayBattle.planeProcess.transform;
		Run("trigger enter BodyCollider turnTrigger", "frames 20");
		Assert.InRange(bar.position.x, 0, 0.3f);
		// at the fly mark the player only switches the view
		Run("trigger enter BodyCollider flyTrigger", "frames 10", "touch changeVision");
		Assert.Equal(2, GameManager.instance.battleCamera.switchVision);
		Run("trigger exit BodyCollider flyTrigger", "trigger exit WheelCollider carrierRunway");
		FramesUntil(() => GameManager.gameOver, 300);
		Assert.True(plane.transform.position.y <= 0 && !plane.gameObject.activeInHierarchy);
		FramesUntil(() => UIComplete.instance != null, 120);
		Assert.Contains("failReason: Airplane Crashed!", Host.Look());
		Assert.Equal(0, GameData.money);
		// once the panel has slid down
		Run("frames 30", "touch retry");
		Assert.Equal(9, GameData.currentEnergy);
		Assert.True(Vector3.Distance(deck, plane.transform.position) < 1);
		Assert.True(plane.gameObject.activeInHierarchy && plane.isAutoMove && !GameManager.gameOver);
		Assert.True(GameManager.instance.flyTrigger.activeInHierarchy && GameManager.instance.turnTrigger.activeInHierarchy);
		Assert.Equal("TargetRing", GameManager.instance.ringCtrl.rings[0].tag);
		TakeOff();
		// past five rings the final one is the target; a retry from the pause panel leaves the first ring the only target
		List<GameObject> rings = GameManager.instance.ringCtrl.rings;
		for (int i = 0; i < 5; i++)
		{
			Reach(rings[i].transform, 30);
			FramesUntil(() => RingController.hasGoByCount == i + 1, 30);
		}
		Assert.Equal("TargetRing", rings[5].tag);
		Run("touch pause", "touch retry");
		Assert.Equal("TargetRing", rings[0].tag);
		Assert.Equal("Ring", rings[5].tag);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void RunningOutOfTimeFailsTheTaskAndTheNextTimedFlightStartsWithItsWholeTime()
	{
		Fly(9);
		TakeOff();
		// the player has flown about for all but the last moment of the time limit
		UITimeCount.hasPassedTime = TaskData.battleTask[0].maxTime - 0.2f;
		FramesUntil(() => GameManager.gameOver, 10);
		FramesUntil(() => UIComplete.instance != null, 60);
		Assert.Contains("failReason: You are out of time quest failed!", Host.Look());
		// later the player flies the landing task of row 10
		TaskData.battlelineNum[1] = 10;
		TaskData.GetBattleTask();
		TaskData.SetCurrentBattleTask(1);
		Host.Start("3.level2");
		EngineHost.Frames(5);
		Assert.False(GameManager.gameOver);
		Assert.Equal(TaskData.battleTask[1].maxTime, UITimeLeft.timeLeft);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void SteeringFollowsTheStickOrTheTiltChosenInThePausePanel()
	{
		Fly(9);
		BattlePlane plane = TakeOff();
		Transform board = BattleJoyStick.instance.transform;
		// slid a little to the right and held still: the stick stays there, the cockpit's stick leans a little
		Hold("joyControlBt", 20, 0.03f);
		Assert.InRange(board.eulerAngles.z, 345, 355);
		// the stick to the right: the plane banks and turns right, the cockpit's stick leans over
		Hold("joyControlBt", 20, 0.1f);
		Assert.InRange(plane.transform.eulerAngles.y, 5, 90);
		Assert.InRange(plane.transform.eulerAngles.z, 270, 355);
		Assert.InRange(board.eulerAngles.z, 300, 340);
		// pulled down: the nose comes up and the plane climbs
		float height = plane.transform.position.y;
		Hold("joyControlBt", 20, 0, -0.1f);
		Assert.InRange(plane.transform.eulerAngles.x, 300, 355);
		Assert.True(plane.transform.position.y > height + 5);
		Run("touch pause", "touch gravitySwitchBt", "touch resumeBt");
		Assert.Empty(EngineHost.FindActive("joyControlBt"));
		Assert.Empty(EngineHost.FindActive("joy"));
		// the phone tilted to the left: the plane turns left
		float heading = plane.transform.eulerAngles.y;
		Run("tilt -0.5,0.4", "frames 20");
		Assert.Equal(-1, plane.direct_control.x);
		Assert.InRange(Mathf.DeltaAngle(heading, plane.transform.eulerAngles.y), -40, -3);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheBoostSpeedsUpAndTheViewButtonCyclesTheFourCameraViews()
	{
		Fly(9);
		BattlePlane plane = TakeOff();
		EngineHost.Frames(30);
		BattlePlaneCamera camera = GameManager.instance.battleCamera;
		UIPlayBattle play = GameManager.instance.uiCtrl.uiplayBattle;
		// held, the boost speeds the plane up and view 1 falls back; let go, the plane slows
		float cruise = plane.showSpeed;
		Hold("speed_up", 30);
		float boosted = plane.showSpeed;
		Assert.InRange(boosted, cruise + 40, cruise + 55);
		Assert.True(camera.distance > 25);
		EngineHost.Frames(30);
		Assert.InRange(plane.showSpeed, boosted - 20, boosted - 10);
		Transform cam = camera.transform, p = plane.transform;
		Assert.True(p.InverseTransformPoint(cam.position).z < -10);
		// 2: ahead of the plane, looking its way
		Run("touch changeVision");
		Assert.True(p.InverseTransformPoint(cam.position).z > 10);
		// 3: beside it, no steering and no boost
		Run("touch changeVision");
		Assert.Equal(3, camera.switchVision);
		Assert.True(p.InverseTransformPoint(cam.position).x < -10);
		Assert.False(play.joyControlBt.enabled || play.speed_up.gameObject.activeInHierarchy);
		// 4: the cockpit, looking along the nose
		Run("touch changeVision");
		Assert.True(play.forthVision.gameObject.activeInHierarchy && play.joyControlBt.enabled);
		Assert.True(Quaternion.Angle(cam.rotation, p.rotation) < 1);
		Run("touch changeVision");
		Assert.Equal(1, camera.switchVision);
		Assert.False(play.forthVision.gameObject.activeInHierarchy);
		// pressed, the boost sounds its acceleration, then its top speed
		AudioSource[] sounds = MonoInstance<AudioController>.instance.audioSources;
		Rect inset = play.speed_up.guiTexture.pixelInset;
		Vector2 at = new Vector2(play.speed_up.transform.position.x * Screen.width + inset.x + inset.width / 2, play.speed_up.transform.position.y * Screen.height + inset.y + inset.height / 2);
		EngineHost.SetTouches(new Touch(at, TouchPhase.Began));
		EngineHost.Frame();
		for (int i = 0; i < 2; i++)
		{
			EngineHost.SetTouches(new Touch(at, TouchPhase.Stationary));
			EngineHost.Frame();
		}
		Assert.True(sounds[(int)AudioType.AddSpeed].isPlaying && sounds[(int)AudioType.MaxSpeed].isPlaying);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheRingCourseFlownOverTheTimeLimitFailsWithTheTargetTime()
	{
		Fly(8);
		BattlePlane plane = TakeOff();
		// the player has dawdled past the limit of 00:42:46 before the last ring
		UITimeCount.hasPassedTime = 43;
		List<GameObject> rings = GameManager.instance.ringCtrl.rings;
		Reach(rings[rings.Count - 1].transform, 0);
		FramesUntil(() => GameManager.gameOver, 40);
		Assert.False(plane.isSuccess);
		FramesUntil(() => UIComplete.instance != null, 90);
		// 43 s and 4 s for each of the six rings missed
		Assert.Contains("failReason: Target time:  00:42:46 Your time:    01:07:", Host.Look());
		Assert.Equal(0, GameData.money);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PauseStopsTheBattleClockAndResumeRunsItOn()
	{
		Fly(9);
		TakeOff();
		Run("touch pause");
		float clock = UITimeCount.hasPassedTime;
		Run("frames 30");
		Assert.Equal(clock, UITimeCount.hasPassedTime);
		Assert.Contains("title: PAUSED", Host.Look());
		Run("touch resumeBt", "frames 30");
		Assert.InRange(UITimeCount.hasPassedTime, clock + 0.9f, clock + 1.2f);
		Assert.Empty(EngineHost.Errors);
	}
}
