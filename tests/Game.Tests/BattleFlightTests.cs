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

	/// <summary>Along the carrier's deck: the turn mark, the fly mark, a tap there, off the deck; then the climb.</summary>
	static BattlePlane TakeOff()
	{
		Run("trigger enter BodyCollider turnTrigger", "frames 20", "trigger enter BodyCollider flyTrigger", "frames 10",
			"tap 0.5,0.5", "trigger exit BodyCollider flyTrigger", "trigger exit WheelCollider carrierRunway");
		BattlePlane plane = BattlePlane.instance;
		FramesUntil(() => plane.isControlled, 200);
		return plane;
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
		int money = GameData.money, reward = TaskData.battleTask[0].reward_cash;
		FramesUntil(() => UIComplete.instance != null, 120);
		string screen = Host.Look();
		Assert.Contains("cash: +" + (int)(reward * 1.5f), screen);
		Assert.Contains("aceValue: " + (int)(reward * 0.5f), screen);
		Assert.Equal(money + (int)(reward * 1.5f), GameData.money);
		// the 100 exp of this task reach level 2
		Assert.Contains("exp: EXP   +100", screen);
		Assert.Equal(2, GameData.player_level);
		Assert.Empty(EngineHost.Errors);
	}
}
