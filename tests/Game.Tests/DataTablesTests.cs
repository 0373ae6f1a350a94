/*
 * Loads the game's shipped data tables with its own readers and checks the rules the rest of the
 * game relies on: plane prices and per-level stats, player level thresholds and the level cap, the
 * generated passenger and battle tasks, ring paths and airport points, and the daily tasks.
 * LoadTables runs the readers in one fixed order that every test class here shares. TaskTableTests
 * also calls TaskData.Init before each test, after the tables are loaded. Each test starts from
 * the clean state that GameTest provides, so the tables are read again for every test.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The shipped tables in Resources/, read through the game's own readers.</summary>
public abstract class DataTableTest : GameTest
{
	/// <summary>What PlaneShowGameManager.globalInit reads before the menu starts.</summary>
	protected static void LoadTables()
	{
		// GameData.Init runs after both plane readers. The starting durabilities checked at the
		// end of PlaneTableTests equal the plane tables' level 1 values, so those tables must
		// already be loaded when GameData.Init runs.
		PlaneData.BattlePlaneDataInit();
		PlaneData.PassengerPlaneDataInit();
		DailyTask.Init();
		PlayerLevel.Init();
		GameData.Init();
	}
}

public class PlaneTableTests : DataTableTest
{
	[Fact]
	public void EveryPlaneHasPricesAndLevelRowsAndStartsFullyRepaired()
	{
		LoadTables();
		// Plane ids start at 1. Plane 1 is free. Every other plane has exactly one positive price,
		// because the inequality acts as an exclusive or: a money price of 5000 with a gold price
		// of 0 passes, and two positive prices fail.
		for (int id = 1; id <= GameData.passengerPlaneNum; id++)
		{
			int money = PlaneData.GetPassengerMoneyPrice(id), gold = PlaneData.GetPassengerGoldPrice(id);
			Assert.True(id == 1 ? money == 0 && gold == 0 : (money > 0) != (gold > 0), "passenger price " + id);
			// Every plane has ten level rows. At level 10 the upgrade price must be 0, since there
			// is no further level to buy.
			for (int level = 1; level <= 10; level++)
			{
				Assert.True(PlaneData.GetPassengerMaxDurability(id, level) > 0);
				Assert.True(PlaneData.GetPassengerMaxSpeed(id, level) > 120f);
				Assert.True(PlaneData.GetPassengerMaxOil(id, level) > 0f && PlaneData.GetPassengerMaintainSpeed(id, level) >= 1f);
				int price = PlaneData.GetPassengerLevelUpPrice(id, level);
				// bought with gold: upgrades below 200 are paid in gold; otherwise in money (>= 200)
				Assert.True(level == 10 ? price == 0 : gold > 0 ? price > 0 && price < 200 : price >= 200, "passenger " + id + " level " + level);
			}
		}
		// Battle planes follow the same price and upgrade rules as passenger planes, with a lower
		// speed floor of 60.
		for (int id = 1; id <= GameData.battlePlaneNum; id++)
		{
			int money = PlaneData.GetBattleMoneyPrice(id), gold = PlaneData.GetBattleGoldPrice(id);
			Assert.True(id == 1 ? money == 0 && gold == 0 : (money > 0) != (gold > 0), "battle price " + id);
			for (int level = 1; level <= 10; level++)
			{
				Assert.True(PlaneData.GetBattleMaxDurability(id, level) > 0 && PlaneData.GetBattleMaxSpeed(id, level) > 60f);
				int price = PlaneData.GetBattleLevelUpPrice(id, level);
				Assert.True(level == 10 ? price == 0 : gold > 0 ? price > 0 && price < 200 : price >= 200, "battle " + id + " level " + level);
			}
		}
		// These name checks pin the row order, so that id 1 and id 12 land on the rows the game
		// expects.
		Assert.Equal("SR-22", PlaneData.GetPassengerName(1));
		Assert.Equal("BlackSwift", PlaneData.GetBattleName(12));
		// The ownership and durability arrays are zero-based, so index 0 holds plane 1.
		Assert.Equal(1, GameData.isPassengerPlaneBuy[0]);
		Assert.Equal(PlaneData.GetPassengerMaxDurability(1, 1), GameData.passengerPlaneDurability[0]);
		Assert.Equal(PlaneData.GetBattleMaxDurability(1, 1), GameData.battlePlaneDurability[0]);
	}
}

public class PlayerLevelTableTests : DataTableTest
{
	[Fact]
	public void LevelUpAcrossABoundaryAndTheCap()
	{
		LoadTables();
		// The exp is set one short of level 3's threshold. Adding 11 gives the threshold plus 10,
		// which is enough to level up. Taking off level 3's threshold after the player reaches
		// level 4 leaves exactly 10.
		GameData.exp = PlayerLevel.GetLevelUpExp(3) - 1;
		Assert.False(PlayerLevel.IsLevelUp(3));
		GameData.exp += 11;
		Assert.True(PlayerLevel.IsLevelUp(3));
		// as UIComplete does: the level is raised first, then the exp of the old level is taken off
		PlayerLevel.ResetExpAfterLevelUp(4);
		Assert.Equal(10, GameData.exp);
		Assert.True(PlayerLevel.GetLevelUpExp(4) > PlayerLevel.GetLevelUpExp(3));
		Assert.NotEqual("", PlayerLevel.GetPlayerTitle(4));
		Assert.NotEqual(PlayerLevel.GetPlayerTitle(3), PlayerLevel.GetPlayerTitle(4));
		// Icons run from 1 to 18, and the top level shows icon 18.
		Assert.InRange(PlayerLevel.GetPlayerIcon(1), 1, 18);
		Assert.Equal(18, PlayerLevel.GetPlayerIcon(PlayerLevel.maxLevel));

		// At the cap there is no further level up, even with more exp than the last threshold.
		// Asking for a title past the cap gives the cap's title.
		GameData.exp = 189999;
		Assert.False(PlayerLevel.IsLevelUp(PlayerLevel.maxLevel));
		Assert.True(PlayerLevel.GetLevelUpExp(PlayerLevel.maxLevel - 1) < 189999);
		Assert.Equal(PlayerLevel.GetPlayerTitle(PlayerLevel.maxLevel), PlayerLevel.GetPlayerTitle(PlayerLevel.maxLevel + 1));
	}
}

public class TaskTableTests : DataTableTest
{
	/// <summary>
	/// xUnit builds a new instance for each test, and the GameTest constructor runs first. So every
	/// test gets freshly reset statics, freshly read tables, and a freshly initialised TaskData.
	/// </summary>
	public TaskTableTests()
	{
		LoadTables();
		TaskData.Init();
	}

	/// <summary>
	/// The cases cover the first level, a middle level, and the cap. Each case has a different
	/// previous method, so the test checks that the method just played is never offered again.
	/// </summary>
	[Theory]
	[InlineData(1, PlayingMethod.Method.NULL)]
	[InlineData(14, PlayingMethod.Method.PassengerFlyingLand)]
	[InlineData(PlayerLevel.maxLevel, PlayingMethod.Method.BattlePassRing)]
	public void GetTaskFillsThreeTasksOfEachKind(int level, PlayingMethod.Method previous)
	{
		// Both tutorial hints are marked passed here. Without them, getTask hands out the fixed
		// rows that BeforeTheTutorialsTheFixedRowsAreUsed checks.
		GameData.setHasPassTurtorial((int)TurtorialType.HintEnterPassenger, true);
		GameData.setHasPassTurtorial((int)TurtorialType.EnterBattlePlane, true);
		PlayingMethod.previousMethod = previous;
		TaskData.getTask(level);

		// One set is shared by both kinds of task, so a level row may not appear twice even across
		// the passenger and battle lists.
		HashSet<int> lines = new HashSet<int>();
		foreach (PassengerTask t in TaskData.passengerTask)
		{
			Assert.InRange(t.taskID, 1, 6);
			Assert.NotEqual((int)previous, t.taskID);
			Assert.True(lines.Add(t.levelID));
			Assert.True(t.reward_cash > 0 && t.reward_xp > 0);
			Assert.NotEmpty(t.airports);
			// Airport ids are 1-based, which is why the name lookups below subtract 1.
			foreach (int airport in t.airports) Assert.InRange(airport, 1, AirportAndPlaneData.airportName.Length);
			// mission 1 names the airports after the first; the others name the first one
			string named = AirportAndPlaneData.airportName[t.airports[t.taskID == 1 ? 1 : 0] - 1];
			Assert.Contains(named, t.description);
			Assert.DoesNotContain("(", t.description);
			if (t.taskID >= 2 && t.taskID <= 5) Assert.True(t.goalNum > 0);
			// Plane 10 at level 10 is used as the ceiling for the oil a mission may require.
			if (t.taskID == 1) Assert.True(t.require_oil > 0 && t.require_oil <= PlaneData.GetPassengerMaxOil(10, 10));
		}
		foreach (BattleTask t in TaskData.battleTask)
		{
			// Passenger tasks use ids 1 to 6 and battle tasks use ids 7 to 10.
			Assert.InRange(t.taskID, 7, 10);
			Assert.NotEqual((int)previous, t.taskID);
			Assert.True(lines.Add(t.levelID));
			Assert.True(t.reward_cash > 0 && t.reward_xp > 0 && t.require_speed > 0);
			Assert.True(t.maxTime >= 25f);
			Assert.NotEqual("", t.description);
			if (t.taskID == 7) Assert.Contains(AirportAndPlaneData.airportName[t.airports[0] - 1], t.description);
			if (t.taskID == 8) Assert.True(t.ringCount > 0 && t.masterTime < t.maxTime);
			// Tasks 9 and 10 carry one point for each goal.
			if (t.taskID >= 9) Assert.Equal(t.goalNum, t.goalsPoint.Length);
		}
	}

	[Fact]
	public void BeforeTheTutorialsTheFixedRowsAreUsed()
	{
		// No tutorial has been passed in this test, so both lists come from the fixed rows.
		TaskData.getTask(1);
		Assert.Equal(new[] { 4, 5, 6 }, System.Array.ConvertAll(TaskData.passengerTask, t => t.levelID));
		Assert.Equal(new[] { 8, 9, 10 }, System.Array.ConvertAll(TaskData.battleTask, t => t.levelID));
		// the first card of each kind is the one the tutorial plays, of a kind with no task hint of its
		// own to take the place of the tutorial's: a flight to goals, a ring course
		Assert.Equal(PlayingMethod.Method.PassengerFlyToGoal, (PlayingMethod.Method)TaskData.passengerTask[0].taskID);
		Assert.Equal(PlayingMethod.Method.BattlePassRing, (PlayingMethod.Method)TaskData.battleTask[0].taskID);

		// Only the passenger hint is passed here, so the battle list still starts with row 8.
		GameData.setHasPassTurtorial((int)TurtorialType.HintEnterPassenger, true);
		TaskData.getTask(1);
		Assert.Equal(8, TaskData.battleTask[0].levelID);
	}

	[Fact]
	public void ARingCourseHasTheRingCountTheTaskTableExpects()
	{
		// Before the tutorials, the first battle task is the ring course, so its pathID names a
		// path that has rings.
		TaskData.getTask(1);
		BattleTask task = TaskData.battleTask[0];
		RingController rings = new GameObject("rings").AddComponent<RingController>();
		rings.textPath = Resources.Load("gameData/Path" + task.pathID) as TextAsset;
		// GetNodesAndRingInfo is private. It fills RingController's static node and ring counts
		// and positions, which is why the test reads them from the class.
		Invoke(rings, "GetNodesAndRingInfo");
		Assert.Equal(task.ringCount, RingController.ringCount);
		Assert.True(RingController.nodeCount >= 4);

		// the path's numbers are written with a dot, and read the same on a phone set to a decimal comma
		Vector3 node = RingController.nodePos[1];
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma. The culture is put back in the finally block so that
		// later tests do not run with it. Reading the path again must give the same node as
		// before.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try { Invoke(rings, "GetNodesAndRingInfo"); }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
		Assert.Equal(node, RingController.nodePos[1]);
	}

	[Fact]
	public void GoalAndForcedLandingPointsLoadForEveryAirport()
	{
		TaskData.getTask(1);
		// With isPassengerTask set, currentPassengerTask indexes the passenger list, so the loop
		// below can swap in each airport in turn.
		TaskData.isPassengerTask = true;
		SceneLoader loader = new GameObject("loader").AddComponent<SceneLoader>();
		// The airport info is read once, then every airport id is tried in turn.
		Invoke(loader, "GetAirportInfo");
		for (int id = 1; id <= AirportAndPlaneData.airportName.Length; id++)
		{
			PlayingMethod.method = PlayingMethod.Method.PassengerCollectMedal;
			TaskData.passengerTask[TaskData.currentPassengerTask].airports = new[] { id };
			// All ten spawned goal points must be distinct positions.
			Vector3[] points = RandomPointSpawner.pointSpawn(Vector3.zero, 10, 1000f, 5000f, 1000f);
			Assert.Equal(10, new HashSet<Vector3>(points).Count);

			PlayingMethod.method = PlayingMethod.Method.PassengerForceLanding;
			SceneLoader.airportsId = new[] { id };
			Invoke(loader, "PlaneInit");
			// planeLoadPos is private, so it is read by reflection. The forced-landing start must
			// sit at the configured height and lie between 1000 and 10000 units from the airport's
			// target position.
			Vector3 start = (Vector3)typeof(SceneLoader).GetField("planeLoadPos", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(loader);
			Assert.Equal(loader.planeOriginHeightOnForceLanding, start.y);
			Assert.InRange(Vector3.Distance(start, AirportAndPlaneData.targetPos[id - 1]), 1000f, 10000f);
		}
	}

	static void Invoke(object target, string method)
	{
		// GetMethod returns null for a name that does not exist, so a renamed private method makes
		// the test fail with a NullReferenceException.
		target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, null);
	}
}

public class DailyTaskTableTests : DataTableTest
{
	[Fact]
	public void TheFirstDayStartsWithTaskTenAndThreeDistinctTasks()
	{
		LoadTables();
		// The ids are cloned so the first day's set stays as it was read when GenerateDailyTaskId
		// is called again below.
		int[] ids = (int[])DailyTask.GenerateDailyTaskId().Clone();
		Assert.Equal(10, ids[0]);
		Assert.Equal(3, new HashSet<int>(ids).Count);
		Assert.All(ids, id => Assert.InRange(id, 1, 18));
		// A second draw never repeats task 10.
		Assert.DoesNotContain(10, DailyTask.GenerateDailyTaskId());

		// The loop takes first values 1, 4, 7, 10, 13 and 16, so the triples cover every task from
		// 1 to 18. Each task must have text, a goal, and exactly one kind of reward.
		for (int first = 1; first <= 16; first += 3)
		{
			GameData.setTodayTask(new[] { first, first + 1, first + 2 });
			string[] descriptions = DailyTask.GenerateDailyTaskDescription();
			int[] goals = DailyTask.GenerateDailyTaskData(), money = DailyTask.GetDailyTaskMoney(), gold = DailyTask.GetDailyTaskGold();
			for (int i = 0; i < 3; i++)
				Assert.True(descriptions[i] != "" && goals[i] > 0 && (money[i] > 0) != (gold[i] > 0), "daily task " + (first + i));
		}
	}
}
