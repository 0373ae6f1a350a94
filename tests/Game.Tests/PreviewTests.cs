using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The task preview (menu → 5.Loading → 2.TaskPreview → flight) and the two debug scenes.</summary>
public class PreviewTests : GameTest
{
	/// <summary>Saved data of a player at level 5 who has done the tutorials, bought the sale and taken today's bonus.</summary>
	static void ReturningPlayer()
	{
		Platform.init();
		PlaneData.BattlePlaneDataInit();
		PlaneData.PassengerPlaneDataInit();
		GameData.Init();
		GameData.setPlayerLevel(5);
		for (int i = 0; i < TurtorialManager.TurtorialCount; i++) GameData.setHasPassTurtorial(i, true);
		GameData.setIsfirstPlay(false);
		GameData.setHasBuySale(true);
		GameData.setNotification(true);
		Platform.setDailyBonusDay();
		GameData.saveData();
		Restart();
	}

	static void ToPreview()
	{
		Host.Start("1.PlaneShow");
		EngineHost.Frames(200);
		Host.Touch("play");
		EngineHost.Frames(60);
		Host.Touch("task");
		EngineHost.Frames(5);
		Assert.Equal("2.TaskPreview", EngineHost.CurrentScene);
	}

	static string Text(string name) { return EngineHost.FindActive(name)[0].guiText.text; }

	[Fact]
	public void PreviewOffersThreeTasksOfEachKindForTheLevelAndStartFliesTheChosenOne()
	{
		ReturningPlayer();
		List<string> log = new List<string>();
		EngineHost.LogWriter = log.Add;
		ToPreview();
		// level 5 is the band of rows 18..43: two tasks of each kind from it, the third from below it
		int[] passengerRows = TaskData.passengerTask.Select(t => t.levelID).ToArray(), battleRows = TaskData.battleTask.Select(t => t.levelID).ToArray();
		foreach (int[] rows in new[] { passengerRows, battleRows })
		{
			Assert.All(rows.Take(2), row => Assert.InRange(row, 18, 43));
			Assert.InRange(rows[2], 1, 17);
		}
		for (int i = 0; i < UITask.TASK_NUM; i++)
			Assert.Equal(i % 2 == 0 ? TaskData.passengerTask[i / 2].title : TaskData.battleTask[i / 2].title, Text("taskTitle[" + i + "]"));

		int durability = GameData.readBattlePlaneDurability(1);
		Host.Execute("drag 0.8,0.5 0.2,0.5");
		EngineHost.Frames(90);
		Host.Touch("startgame");
		Assert.False(TaskData.isPassengerTask);
		Assert.Equal(0, TaskData.currentBattleTask);
		Assert.Equal(9, GameData.readEnergy());
		Assert.Equal(durability - 1, GameData.readBattlePlaneDurability(1));
		Assert.Equal(1, GameData.readTodayBattleTaskNum());
		// the energy-full notification is due when the refill time runs out, however long the player looked
		Assert.Contains("activity: notification 0 in " + GameData.energyNeedTime * 1000L + ": " + Platform.notification[0], log);
		for (int i = 0; i < 60 && EngineHost.CurrentScene == "2.TaskPreview"; i++) EngineHost.Frame();
		Assert.Equal("5.Loading", EngineHost.CurrentScene);
		EngineHost.Frame();
		Assert.Equal("3.level2", EngineHost.CurrentScene);
		EngineHost.Frames(5);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void FirstRunPreviewShowsOnlyTheTutorialFlight()
	{
		ToPreview();
		Assert.Single(EngineHost.FindActive("taskTitle[0]"));
		Assert.Empty(EngineHost.FindActive("taskTitle[1]"));
		Assert.Equal(4, TaskData.passengerTask[0].levelID);

		Host.Touch("startgame");
		Assert.True(GameData.readHasPassTurtorial((int)TurtorialType.PreviewStart));
		Assert.Equal(PlaneData.GetPassengerMaxDurability(1, 1) - 1, GameData.readPassengerPlaneDurability(1));
		EngineHost.Frames(40);
		Assert.Equal("4.level1", EngineHost.CurrentScene);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ALongRouteIsDrawnToItsEnd()
	{
		ToPreview();
		// row 63 flies Tokyo, Tahiti, Dubai: a route of more than 100 steps
		TaskData.passengerlineNum = new[] { 63, 5, 4 };
		TaskData.GetPassengerTask();
		UITask.instance.setCurrentTask(0);
		int shown = 0;
		for (int i = 0; i < 200; i++)
		{
			EngineHost.Frame();
			shown = System.Math.Max(shown, EngineHost.FindActive("UI_point(Clone)").Count);
		}
		Assert.True(shown > 100, "route markers shown: " + shown);
	}

	[Fact]
	public void LevelListTouchFliesThatTask()
	{
		Host.Start("TempButton");
		EngineHost.Frame();
		Assert.Equal(183, EngineHost.LiveObjects().Count(go => go.GetComponent<Button>() != null));
		// button 95 is below the screen until two swipes up bring it into view
		Host.Touch("95");
		Assert.Equal("TempButton", EngineHost.CurrentScene);
		Host.Execute("drag 0.5,0.3 0.5,0.7");
		EngineHost.Frames(10);
		Host.Execute("drag 0.5,0.3 0.5,0.7");
		EngineHost.Frames(10);
		Host.Touch("95");
		Assert.Equal("5.Loading", EngineHost.CurrentScene);
		EngineHost.Frames(3);
		Assert.Equal("4.level1", EngineHost.CurrentScene);
		Assert.Equal(new[] { 6, 9 }, SceneLoader.airportsId);

		// a battle row: the medal flight with its three medals
		Host.Start("TempButton");
		EngineHost.Frame();
		Host.Touch("9");
		EngineHost.Frames(3);
		Assert.Equal("3.level2", EngineHost.CurrentScene);
		Assert.Equal(3, EngineHost.FindActive("star(Clone)").Count);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AirportDistanceLogListsEveryPair()
	{
		List<string> log = new List<string>();
		EngineHost.LogWriter = log.Add;
		Host.Start("test");
		EngineHost.Frame();
		List<string> pairs = log.Where(l => l.Contains(" distance: | ")).ToList();
		Assert.Equal(13 * 12 / 2, pairs.Count);
		Assert.Equal("1 to 2 distance: | 39311", pairs[0]);
		Assert.Empty(EngineHost.Errors);
	}
}
