/*
 * Runs the game's own scripts on the engine host and checks how they behave. The tests cover a
 * prefab panel that registers itself when it wakes and goes away after a number of frames, and
 * buttons that click only when a touch begins and ends inside them. They also cover gold that
 * Platform keeps in the activity rather than in PlayerPrefs, and billing that credits gold only
 * when a purchase succeeds. EngineHost.Frame and Frames advance the game loop, and any error the
 * scripts log is collected in EngineHost.Errors.
 */
using UnityEngine;
using Xunit;

/// <summary>The game's scripts on the stand-in engine: prefabs, lifecycle, touch input, the activity.</summary>
public class EngineTests : GameTest
{
	[Fact]
	public void PanelFromPrefabRegistersInAwakeAndClearsWhenGone()
	{
		// Instantiate returns the prefab's copied root, not the UIHintOffLine component. The
		// panel's static instance is set while the copy wakes.
		Object made = Object.Instantiate(Resources.Load("UI/Home/HintOffLine"));
		Assert.Null(made as UIHintOffLine);
		Assert.NotNull(UIHintOffLine.instance);
		UIHintOffLine.instance.show();
		Assert.Contains("offline", UIHintOffLine.instance.hintInfo.text);
		// The panel is still up after 30 frames and gone by 90 frames.
		EngineHost.Frames(30);
		Assert.NotNull(UIHintOffLine.instance);
		EngineHost.Frames(60);
		Assert.Null(UIHintOffLine.instance);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ButtonClicksOnlyWhenTouchBeginsAndEndsInside()
	{
		Camera cam = new GameObject("camera").AddComponent<Camera>();
		GameObject go = new GameObject("ok");
		go.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		Button button = go.AddComponent<Button>();
		button.BtCamera = cam;
		go.transform.position = new Vector3(0.5f, 0.5f, 0);
		EngineHost.Frame();

		// This touch lands at pixel (100, 100), away from the button placed at the middle of the
		// screen, so it must not click.
		Touch(new Vector2(100, 100));
		Assert.False(button.isClick);
		Host.Touch("ok");
		Assert.True(button.isClick);

		// a button with no camera of its own is placed on the whole screen
		GameObject free = new GameObject("free");
		free.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 50);
		Button noCamera = free.AddComponent<Button>();
		free.transform.position = new Vector3(0.1f, 0.1f, 0);
		Host.Touch("free");
		Assert.True(noCamera.isClick);
		Assert.Empty(EngineHost.Errors);
	}

	static void Touch(Vector2 at)
	{
		// A click needs a Began frame and then an Ended frame, both at the same point.
		EngineHost.SetTouches(new Touch(at, TouchPhase.Began));
		EngineHost.Frame();
		EngineHost.SetTouches(new Touch(at, TouchPhase.Ended));
		EngineHost.Frame();
	}

	[Fact]
	public void GoldGoesThroughPlatformToTheActivityAndStays()
	{
		Platform.init();
		GameData.setGold(55);
		// After a restart the gold reads back as 55, yet PlayerPrefs has no gold key, which shows
		// the value lives in the activity.
		Restart();
		Platform.init();
		Assert.Equal(55, GameData.readGold());
		Assert.Equal(-1, PlayerPrefs.GetInt(GameData.GOLD, -1));
	}

	[Fact]
	public void BillingStaysUnpaidAndOnlyAPurchaseCallAddsGold()
	{
		Platform.init();
		GameData.setGold(10);
		// A valid goods index is accepted without paying anything. Indexes out of range are
		// refused.
		Assert.True(Platform.callBilling(1));
		Assert.Equal(10, GameData.readGold());
		Assert.False(Platform.callBilling(Platform.GOODS_ID.Length));
		Assert.False(Platform.callBilling(-1));

		// The purchase callback for product_2 adds the second entry of COINS_ADD and also turns on
		// ad-free.
		new GameObject("Platform").AddComponent<Platform>().onPurcaseSuccess("product_2");
		Assert.Equal(10 + Platform.COINS_ADD[1], GameData.readGold());
		Assert.True(Platform.getAdFree());
	}
}
