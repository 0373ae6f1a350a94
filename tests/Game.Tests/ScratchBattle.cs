using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScratchBattle : GameTest
{
	readonly ITestOutputHelper o;
	public ScratchBattle(ITestOutputHelper o) { this.o = o; }

	[Fact]
	public void Explore()
	{
		PlaneShowGameManager.isDebuging = false; PlaneData.BattlePlaneDataInit(); PlaneData.PassengerPlaneDataInit(); DailyTask.Init(); PlayerLevel.Init(); GameData.Init();
		for (int i = 0; i < TurtorialManager.TurtorialCount; i++) { GameData.hasPassTurtorial[i] = true; }
		GameData.hasTutorialBattleFlyCount = 5;
		TaskData.Init();
		TaskData.battlelineNum = new int[] { 8, 9, 10 };
		TaskData.GetBattleTask();
		TaskData.isPassengerTask = false;
		TaskData.SetCurrentBattleTask(0);
		Host.Start("3.level2");
		EngineHost.Frames(2);
		foreach (string e in EngineHost.Errors) o.WriteLine(e);
		o.WriteLine(Host.Look());
		o.WriteLine(Host.State());
		BattlePlane p = BattlePlane.instance;
		string[] cmds = { "trigger enter BodyCollider turnTrigger", "frames 20", "trigger enter BodyCollider flyTrigger", "frames 10", "touch gesture", "trigger exit BodyCollider flyTrigger", "trigger exit WheelCollider carrierRunway", "frames 60" };
		foreach (string cmd in cmds) { o.WriteLine("> " + cmd + " " + Host.Execute(cmd)); o.WriteLine(p.transform.position + " v=" + p.showSpeed + " " + p.transform.eulerAngles + " willfly=" + p.isWillFly + " flysucc=" + p.isFlySuccess + " ctrl=" + p.isControlled + " onRunway=" + p.isOnRunway); }
		o.WriteLine(Host.Look());
		foreach (string e in EngineHost.Errors) o.WriteLine(e);
	}
}
