using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class TmpDebug : GameTest
{
	readonly ITestOutputHelper o;
	public TmpDebug(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Run()
	{
		Host.Start("1.PlaneShow");
		EngineHost.Frames(30);
		Host.Touch("daily_reward");
		Button b = UIDailyReward.instance.getBt[0];
		o.WriteLine(b.guiTexture.pixelInset + " en=" + b.enabled + " acc=" + b.isAccepetInput + " pos=" + b.transform.position + " cam=" + (b.BtCamera == null ? "null" : b.BtCamera.rect.ToString()) + " scale=" + UIadjustScreen.screenScale);
		o.WriteLine(Host.Touch("getBt[0]"));
		o.WriteLine(b.guiTexture.pixelInset + " en=" + b.enabled + " acc=" + b.isAccepetInput + " click=" + b.isClick + " tut=" + TurtorialManager.instance.currentTurtorial);
		foreach (string e in EngineHost.Errors) o.WriteLine(e);
	}
}
