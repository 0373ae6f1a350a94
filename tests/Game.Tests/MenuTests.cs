/*
 * Drives the menu scene "1.PlaneShow" through touches, drags and key commands sent to the host,
 * then checks game state, saved data and what the host reports seeing. Most tests begin with
 * Returning, which launches once, edits the save, restarts and launches again so the menu reads
 * the edited data at startup. Settle and Hold step frames for camera slides and raw finger input.
 * Most tests end by asserting the engine logged no errors, and restarts between phases check that
 * what was saved survives.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The menu scene as the host builds it, played through touches and keys.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Starts the menu scene and runs five frames; tests touch and read the page only after that.
	/// </summary>
	static void Launch()
	{
		Host.Start("1.PlaneShow");
		EngineHost.Frames(5);
	}

	/// <summary>
	/// A player back on a later run: tutorial done, today's bonus taken, the flash sale over, and
	/// whatever else the saved game holds.
	/// </summary>
	static void Returning(Action saved = null)
	{
		// The first launch creates the save that the setters below change; saveData must come
		// before Restart, or the edits would not reach the second Launch.
		Launch();
		// Marks each tutorial index from 0 to TurtorialCount - 1 as passed.
		for (int i = 0; i < TurtorialManager.TurtorialCount; i++) GameData.setHasPassTurtorial(i, true);
		// Moves the sale start 48 hours back (48 * 3600 = 172800 seconds); the first test shows an
		// hour back leaves 47 hours, so this ends the sale.
		GameData.setStartSaleTime(GameData.readStartSaleTime() - 48 * 3600);
		Platform.setDailyBonusDay();
		// The caller's edits run after the defaults above, so they can override them.
		if (saved != null) saved();
		GameData.saveData();
		Restart();
		Launch();
	}

	/// <summary>
	/// Opens the hangar, then the player's planes; the state assertion catches a touch that missed.
	/// </summary>
	static void ToMyPlane()
	{
		Host.Touch("play");
		Host.Touch("hanger");
		Assert.Equal(GameState.State.MyPlane, GameState.state);
	}

	/// <summary>Frames until the hangar camera has slid to the other bay.</summary>
	static int Settle()
	{
		int frames = 0;
		// Steps one frame at a time while the camera reports a plane change, stopping at 600; the
		// count lets a test compare two slides, and 600 means the slide did not end within that
		// many frames.
		for (; PlaneShowGameManager.instance.planeShowCamera.isChangePlane && frames < 600; frames++) EngineHost.Frame();
		return frames;
	}

	static bool Shown(string name) { return EngineHost.FindActive(name).Count > 0; }

	/// <summary>One frame of a finger at (x, mid-height) in that phase.</summary>
	static void Hold(TouchPhase phase, float x)
	{
		EngineHost.SetTouches(new Touch(new Vector2(x, 320), phase));
		EngineHost.Frame();
	}

	[Fact]
	public void FirstLaunchLoadsTheGameAndShowsTheHomePage()
	{
		Launch();
		DateTime today = DateTime.Now;
		Assert.Equal(GameState.State.HomePage, GameState.state);
		// The save stores the date as year * 10000 + month * 100 + day, so month 3, day 5 of year
		// Y reads as Y * 10000 + 305.
		Assert.Equal(today.Year * 10000 + today.Month * 100 + today.Day, GameData.readCurrentDate());
		// Plane 1 of each kind starts owned, passenger plane 2 does not, and passenger plane 1
		// starts at full durability.
		Assert.Equal(1, GameData.readIsPassengerPlaneBuy(1));
		Assert.Equal(1, GameData.readIsBattlePlaneBuy(1));
		Assert.Equal(0, GameData.readIsPassengerPlaneBuy(2));
		Assert.Equal(PlaneData.GetPassengerMaxDurability(1, 1), GameData.readPassengerPlaneDurability(1));
		// Host.Look returns the page as text lines; the second line lists the visible buttons in
		// order.
		Assert.Contains("saleTiming: 4", Host.Look());
		Assert.Equal("buttons: play moregame sale daily_reward", Host.Look().Split('\n')[1]);

		long saleStart = GameData.readStartSaleTime();
		GameData.setStartSaleTime(saleStart - 3600);
		GameData.setHasGetTodayReward(true);
		// An earlier day than today, so the next launch treats today as new and clears the taken
		// bonus.
		GameData.setCurrentDate(20141210);
		GameData.saveData();
		Restart();
		Launch();
		Assert.Equal(saleStart - 3600, GameData.readStartSaleTime());
		// Time left is in seconds: an hour off leaves 47 * 3600 = 169200, less up to five seconds
		// spent launching.
		Assert.InRange(SaleTiming.instance.GetTimeLeft(), 47 * 3600 - 5, 47 * 3600);
		Assert.False(GameData.readHasGetTodayReward());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void HomePageOpensMoreGamesTheOfflineHintAndTheHangar()
	{
		// Set for the whole process, so the daily reward shows its offline hint.
		Environment.SetEnvironmentVariable("PHONE_OFFLINE", "1");
		Launch();
		Host.Touch("moregame");
		Assert.True(GameData.readHasHitMoreGame());
		// After more games is touched its flag is saved and the hint point no longer shows.
		Assert.False(Shown("hintPoint"));

		Host.Touch("daily_reward");
		Assert.Contains("offline", Host.Look());

		Host.Touch("sale");
		Assert.NotNull(UISale.instance);
		Host.Touch("close");
		Host.Touch("play");
		Assert.Equal(GameState.State.PlaneShow, GameState.state);
		Assert.NotNull(UIPlaneShow.instance);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void HangarSwitchesBaysAndClosesUpOnTouch()
	{
		Returning();
		Host.Touch("play");
		Host.Touch("rightBt");
		// Frames of the slide to the fighter bay, kept to compare with the slide back.
		int there = Settle();
		Assert.False(PlaneShowCamera.isPassengerPlane);
		Assert.True(Shown("leftBt") && !Shown("rightBt"));
		Host.Touch("leftBt");
		// The slide back takes as many frames as the slide there and returns to the passenger bay.
		Assert.Equal(there, Settle());
		Assert.True(PlaneShowCamera.isPassengerPlane);

		// Touching the first passenger plane closes the camera up on it and hides the task button.
		Host.Touch("passengerPlanes[0]");
		EngineHost.Frame();
		Assert.True(PlaneShowGameManager.instance.planeShowCamera.isShowCurrent);
		Assert.False(Shown("task"));
		// a finger that drags, then holds still, turns the close-up only while it moves
		Transform view = PlaneShowGameManager.instance.planeShowCamera.transform;
		float before = view.eulerAngles.y;
		Hold(TouchPhase.Began, 480);
		Hold(TouchPhase.Moved, 560);
		Hold(TouchPhase.Stationary, 560);
		Hold(TouchPhase.Stationary, 560);	// the move reaches the camera a frame later
		float held = view.eulerAngles.y;
		Assert.NotEqual(before, held);
		// Five more frames of a still finger must leave the heading unchanged.
		for (int i = 0; i < 5; i++) Hold(TouchPhase.Stationary, 560);
		Assert.Equal(held, view.eulerAngles.y);
		Hold(TouchPhase.Ended, 560);
		Host.Touch("passengerPlanes[0]");
		EngineHost.Frame();
		// After the finger lifts, a second touch on the plane ends the close-up and the task
		// button shows again.
		Assert.True(Shown("task"));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void MyPlaneBrowsesAndChoosesThePlaneToFly()
	{
		// Passenger plane 2 owned; buttons count from 0, so passengerButton[1] shows plane 2.
		Returning(() => GameData.setIsPassengerPlaneBuy(2, 1));
		ToMyPlane();
		Host.Touch("passengerButton[1]");
		Assert.Contains("planeName: " + PlaneData.GetPassengerName(2), Host.Look());
		// the strip slides with a finger only while it moves: held still, it stays
		Hold(TouchPhase.Began, 480);
		Hold(TouchPhase.Moved, 420);
		// Thirty still frames after a 60-pixel move (480 to 420); after the lift and 60 more
		// frames the strip's x must be -0.6 to three decimals.
		for (int i = 0; i < 30; i++) Hold(TouchPhase.Stationary, 420);
		Hold(TouchPhase.Ended, 420);
		EngineHost.Frames(60);
		Assert.Equal(-0.6f, UIMyPlane.instance.planeBt.transform.position.x, 3);
		// Choosing returns to the hangar, and the choice survives the restart as plane 2.
		Host.Touch("choose");
		Assert.Equal(GameState.State.PlaneShow, GameState.state);
		Restart();
		Launch();
		Assert.Equal(2, GameData.currentPassengerPlane);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void PlanesAreBoughtWithMoneyOrGoldAndTheShopOpensWhenShort()
	{
		// Money exactly buys passenger plane 2 and gold exactly buys plane 11, so each purchase
		// brings its currency to 0 and plane 12 cannot be paid, which opens the shop.
		Returning(() => { GameData.setMoney(PlaneData.GetPassengerMoneyPrice(2)); GameData.setGold(PlaneData.GetPassengerGoldPrice(11)); });
		ToMyPlane();
		Host.Touch("passengerButton[1]");
		Host.Touch("buy");
		Assert.Equal(0, GameData.readMoney());
		Assert.Equal(1, GameData.readIsPassengerPlaneBuy(2));
		Assert.Equal(2, GameData.readPassengerPlaneId());

		Host.Touch("hanger");
		// Drags from 0.8 to 0.2 of the screen width at 0.15 height, then waits 60 frames, bringing
		// later buttons of the strip within reach.
		Host.Execute("drag 0.8,0.15 0.2,0.15");
		EngineHost.Frames(60);
		Host.Touch("passengerButton[10]");
		Host.Touch("buy");
		Assert.Equal(0, GameData.readGold());
		Assert.Equal(11, GameData.readPassengerPlaneId());

		Host.Touch("hanger");
		Host.Execute("drag 0.8,0.15 0.2,0.15");
		EngineHost.Frames(60);
		Host.Touch("passengerButton[11]");
		Host.Touch("buy");
		Assert.Equal(GameState.State.Shop, GameState.state);
		Assert.NotNull(UIShop.instance);
		// Plane 12 stays unbought when the shop opens.
		Assert.Equal(0, GameData.readIsPassengerPlaneBuy(12));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void UpgradeThroughThePopUpPaysAndRaisesTheLevelOfThePlaneShown()
	{
		int price = 0;
		// The price of raising battle plane 1 from level 1, read inside the save edit, is exactly
		// the money given.
		Returning(() => { price = PlaneData.GetBattleLevelUpPrice(1, 1); GameData.setMoney(price); });
		ToMyPlane();
		// the fighter's tab, touched while the hangar camera still slides to it
		Host.Touch("toBattlePlane");
		Host.Touch("update");
		// The pop-up opens and pays while the camera still slides; only the battle plane's level
		// rises.
		Assert.True(PlaneShowGameManager.instance.planeShowCamera.isChangePlane);
		Assert.Contains("price: " + price, Host.Look());
		Host.Touch("yes");
		Assert.Equal(2, GameData.readBattlePlaneLevelId(1));
		Assert.Equal(1, GameData.readPassengerPlaneLevelId(1));
		Assert.Equal(0, GameData.readMoney());
		// Once the slide ends, the page shows the fighter and quotes the price from level 2.
		Settle();
		Assert.False(UIMyPlane.instance.isPassengerShow);
		Assert.Contains("levelUpPrice: " + PlaneData.GetBattleLevelUpPrice(1, 2), Host.Look());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void RepairRunsOnItsTimerAndFinishesAtOnceForGold()
	{
		int max = 0;
		// Passenger plane 1 three points below its maximum, with 10 gold.
		Returning(() => { max = PlaneData.GetPassengerMaxDurability(1, 1); GameData.setPassengerPlaneDurability(1, max - 3); GameData.setGold(10); });
		float perPoint = PlaneData.GetPassengerMaintainSpeed(1, 1);
		ToMyPlane();
		Host.Touch("maintain");
		// Restarting after maintain checks that the repair was saved and resumes on the next
		// launch.
		Restart();
		Launch();
		ToMyPlane();
		EngineHost.Frames(10);
		Assert.True(GameData.readIsPassengerPlaneMaintaining(1));
		// Moving the repair start back by one point's time (perPoint seconds) counts one point
		// done: max - 3 becomes max - 2.
		GameData.setPassengerPlaneStartMaintainTime(1, GameData.readPassengerPlaneStartMaintainTime(1) - (long)perPoint);
		EngineHost.Frames(10);
		Assert.Equal(max - 2, GameData.readPassengerPlaneDurability(1));
		// The remaining two points' seconds divided by 180 in whole gold, plus 1; with perPoint
		// 100, 200 / 180 = 1 and the cost is 2.
		int cost = (int)(2 * perPoint) / 180 + 1;
		Assert.Contains("finishCost: " + cost, Host.Look());

		Host.Touch("finishMaintain");
		Assert.Equal(10 - cost, GameData.readGold());
		Assert.Equal(max, GameData.readPassengerPlaneDurability(1));
		Assert.False(GameData.readIsPassengerPlaneMaintaining(1));
		Assert.Empty(EngineHost.Errors);
		// quitting at once keeps the repair in the save
		Host.Execute("quit");
		Restart();
		Launch();
		Assert.Equal(max, GameData.readPassengerPlaneDurability(1));
		Assert.False(GameData.readIsPassengerPlaneMaintaining(1));
	}

	[Fact]
	public void BattlePlaneRepairCountsForTheDayAsAPassengerRepairDoes()
	{
		// Battle plane 1 left with one point of durability.
		Returning(() => GameData.setBattlePlaneDurability(1, 1));
		ToMyPlane();
		Host.Touch("toBattlePlane");
		Settle();
		Host.Touch("maintain");
		Assert.True(GameData.readIsBattlePlaneMaintaining(1));
		// The fighter's repair adds to the same daily count as a passenger repair.
		Assert.Equal(1, GameData.readTodayMaintainNum());
	}

	[Fact]
	public void BrokenPlaneBlocksTheTaskUntilRepairedOrSentToMyPlane()
	{
		// Passenger plane 1 broken with 100 gold: no sends to MyPlane, yes spends gold, repairs to
		// full and goes on to the preview.
		Returning(() => { GameData.setPassengerPlaneDurability(1, 0); GameData.setGold(100); });
		Host.Touch("play");
		Host.Touch("task");
		Assert.Contains("The airplane needs repair", Host.Look());
		Host.Touch("no");
		Assert.Equal(GameState.State.MyPlane, GameState.state);
		Assert.True(Shown("maintain"));

		Host.Touch("back");
		Host.Touch("task");
		Host.Touch("yes");
		Assert.True(GameData.readGold() < 100);
		Assert.Equal(PlaneData.GetPassengerMaxDurability(1, 1), GameData.readPassengerPlaneDurability(1));
		EngineHost.Frames(5);
		Assert.Equal("2.TaskPreview", EngineHost.CurrentScene);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ExitDialogGoesBackOnNoAndQuitsOnYes()
	{
		Launch();
		Host.Execute("key Escape");
		Assert.True(Shown("yes") && Shown("no"));
		Host.Touch("no");
		// No closes the dialog and leaves the home page working: more games still responds.
		Assert.False(Shown("no"));
		Host.Touch("moregame");
		Assert.True(GameData.readHasHitMoreGame());

		Host.Execute("key Escape");
		// Whole seconds of local time; the saved leave time must fall within two seconds after
		// this.
		long before = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
		Host.Touch("yes");
		Assert.True(EngineHost.QuitRequested);
		Restart();
		Assert.InRange(GameData.readLeaveTime(), before, before + 2);
		Assert.Empty(EngineHost.Errors);
	}
}
