/*
 * Drives the menu's panels through the host: it touches objects by name, reads the visible text
 * with Host.Look, and checks what is saved. ToHangar brings a player to the hangar with the first
 * tutorial passed and today's bonus taken. Times are counted in seconds from Now. StorePays stands
 * in for the store's success callback, so gold arrives only through it, and Activity exposes the
 * activity's scheduled notifications.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The menu's panels (shop, energy, daily reward and tasks, sale, settings, profile, prompts, tutorial) as the host runs them.</summary>
public class MenuPanelTests : GameTest
{
	/// <summary>
	/// DateTime ticks are 100 nanoseconds each, so dividing by 10,000,000 gives seconds.
	/// </summary>
	static long Now { get { return DateTime.Now.Ticks / 10000000; } }

	/// <summary>The hangar of a player past the first flight: today's bonus taken, the flash sale that pops on the way in closed.</summary>
	static void ToHangar()
	{
		Host.Start("1.PlaneShow");
		EngineHost.Frames(10);
		GameData.setHasPassTurtorial(0, true);
		// Setting the daily bonus day keeps the daily reward panel from opening. The close touch
		// then dismisses the flash sale, so the state is back to PlaneShow.
		Platform.setDailyBonusDay();
		Host.Touch("play");
		Host.Touch("close");
		Assert.Equal(GameState.State.PlaneShow, GameState.state);
	}

	/// <summary>The store's answer when the player pays for a pack (billing itself stays unpaid).</summary>
	static void StorePays(string product)
	{
		EngineHost.FindActive("Platform")[0].GetComponent<Platform>().onPurcaseSuccess(product);
	}

	static UnityPlayerActivity Activity()
	{
		// This reads the private static activity field of AndroidJavaClass, so tests can inspect
		// its notification table.
		return (UnityPlayerActivity)typeof(AndroidJavaClass).GetField("activity", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
	}

	[Fact]
	public void OutOfEnergyRefillPanelSendsToTheShopAndBackThenRefillsForGold()
	{
		GameData.setEnergy(0);
		GameData.setEnergyNeedTime(10 * 1200);
		GameData.setStartCountTime(Now);
		// This marks the notification prompt as already answered, which keeps the prompt checked
		// in LowEnergyPromptYesTurnsNotificationsOn out of the way.
		GameData.setHasHintNotification(true);
		ToHangar();
		Host.Touch("task");
		EngineHost.Frame();
		Assert.Contains("fullyValue: 20", Host.Look());

		Host.Touch("fullBuy");
		Assert.Equal(GameState.State.Shop, GameState.state);
		Host.Touch("back");
		Assert.NotNull(UIEnergy.instance);
		Assert.Equal(GameState.State.PlaneShow, GameState.state);

		// By the gold assertion below, product_1 credits 40 and the refill costs the 20 shown on
		// the panel. With energy full, the task touch goes on to the task preview.
		StorePays("product_1");
		Host.Touch("fullBuy");
		Assert.Equal(10, GameData.readEnergy());
		Assert.Equal(40 - 20, GameData.readGold());
		Assert.Equal(1, GameData.readTodayBuyEnegyNum());
		EngineHost.Frames(3);
		Assert.Equal("2.TaskPreview", EngineHost.CurrentScene);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void UnlimitedEnergyIsBoughtOnceAndSaved()
	{
		GameData.setEnergy(0);
		GameData.setHasHintNotification(true);
		ToHangar();
		Host.Touch("task");
		StorePays("product_2");
		Host.Touch("unlimitedBuy");
		Assert.True(GameData.readUnlimitedEnergy());
		Assert.Equal(10, GameData.readEnergy());
		// By this assertion, product_2 credits 104 and unlimited energy costs 100.
		Assert.Equal(104 - 100, GameData.readGold());
	}

	[Fact]
	public void EnergyRefillsOnReturnOnceTheWaitHasPassed()
	{
		GameData.setEnergy(0);
		GameData.setEnergyNeedTime(10 * 1200);
		// The count started four hours ago, so the wait is over. The panel shows a refill price of
		// 0, and the refill leaves gold at 0.
		GameData.setStartCountTime(Now - 4 * 3600);
		GameData.setHasHintNotification(true);
		ToHangar();
		Host.Touch("task");
		EngineHost.Frame();
		Assert.Contains("fullyValue: 0", Host.Look());
		Host.Touch("fullBuy");
		Assert.Equal(10, GameData.readEnergy());
		Assert.Equal(0, GameData.readGold());
	}

	[Fact]
	public void ClockSetBackWhileAwayCountsOnlyTheTimeBeforeLeaving()
	{
		GameData.setEnergy(3);
		GameData.setEnergyNeedTime(7 * 1200);
		GameData.setHasHintNotification(true);
		ToHangar();
		Host.Execute("focus false");
		// The leave time lies 600 seconds in the future, as if the clock had been set back. Only
		// the 3000 seconds between the start of the count and leaving are counted, raising energy
		// from 3 to 5, and the count restarts at the leave time.
		GameData.setLeaveTime(Now + 600);
		GameData.setStartCountTime(Now + 600 - 3000);
		Host.Execute("focus true");
		Assert.Equal(5, GameData.readEnergy());
		Assert.Equal(Now + 600, GameData.readStartCountTime());
	}

	[Fact]
	public void ShopPacksCallBillingWhichStaysUnpaid()
	{
		ToHangar();
		Host.Touch("shop");
		Assert.Equal(GameState.State.Shop, GameState.state);
		Host.Touch("buyBt[2]");
		Host.Touch("Btmoney");
		Host.Touch("buyBt[0]");
		// Billing never pays, so neither currency moves.
		Assert.Equal(0, GameData.readGold());
		Assert.Equal(0, GameData.readMoney());
		Host.Touch("back");
		Assert.Equal(GameState.State.PlaneShow, GameState.state);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void DailyRewardIsClaimedOnceADayAndTheCycleMovesOn()
	{
		Host.Start("1.PlaneShow");
		EngineHost.Frames(10);
		Host.Touch("daily_reward");
		EngineHost.Frame();
		Host.Touch("getBt[0]");
		Assert.Equal(1500, GameData.readMoney());
		// The first claim also marks tutorial 10 as passed.
		Assert.Equal(1, PlayerPrefs.GetInt("haspassturtorial10"));
		EngineHost.Frames(20);
		Host.Touch("close");
		Host.Touch("daily_reward");
		EngineHost.Frame();
		// A second claim on the same day pays nothing.
		Host.Touch("getBt[0]");
		Assert.Equal(1500, GameData.readMoney());

		Restart();
		string file = Path.Combine(prefsFolder, "activity.txt");
		DateTime y = DateTime.Now.AddDays(-1);
		// The saved bonus date is moved back one day, so the next start treats the claim as
		// yesterday's and offers day 2, which pays 3000.
		File.WriteAllText(file, File.ReadAllText(file).Replace("bonusDate\t" + DateTime.Now.ToString("yyyyMMdd"), "bonusDate\t" + y.ToString("yyyyMMdd")));
		Host.Start("1.PlaneShow");
		EngineHost.Frames(10);
		Host.Touch("daily_reward");
		EngineHost.Frame();
		Host.Touch("getBt[1]");
		Assert.Equal(1500 + 3000, GameData.readMoney());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void DaySevenPlaneRewardIsSavedAsThePlaneShown()
	{
		Directory.CreateDirectory(prefsFolder);
		// A save file written on the sixth day, dated yesterday, makes day 7 claimable.
		File.WriteAllLines(Path.Combine(prefsFolder, "activity.txt"), new[] { "bonusDay\t6", "bonusDate\t" + DateTime.Now.AddDays(-1).ToString("yyyyMMdd") });
		Host.Start("1.PlaneShow");
		EngineHost.Frames(10);
		Host.Touch("daily_reward");
		EngineHost.Frame();
		Host.Touch("getBt[6]");
		// Day 7 grants passenger plane 7, held at index 6 and saved under the key for plane 7.
		Assert.Equal(1, GameData.isPassengerPlaneBuy[6]);
		Assert.Equal(1, PlayerPrefs.GetInt("ispassenger7Buy"));
	}

	[Fact]
	public void DailyTasksShowProgressAndPayWhenMetAndANewDayBringsNewOnes()
	{
		ToHangar();
		Host.Touch("dailyTask");
		Assert.Equal(GameState.State.DailyTask, GameState.state);
		Assert.Contains("description[0]: Refill your energy", Host.Look());
		Assert.Contains("proccess[0]: 0/", Host.Look());
		Host.Touch("getReward[0]");
		// With no progress on the task, claiming pays nothing.
		Assert.Equal(0, GameData.readGold());

		Host.Touch("close");
		Assert.Equal(GameState.State.PlaneShow, GameState.state);
		GameData.setTodayBuyEnergyNum(2);
		Host.Touch("dailyTask");
		// The second press pays nothing more, so gold stays at 10.
		Host.Touch("getReward[0]");
		Host.Touch("getReward[0]");
		Assert.Equal(10, GameData.readGold());
		Assert.Equal(1, PlayerPrefs.GetInt("isgetdailytask1reward"));

		Restart();
		// An old saved date makes the next start treat today as a new day. That start draws new
		// tasks (the first day's task 10 is gone), clears the reward flags and resets today's
		// energy purchases.
		PlayerPrefs.SetInt("currentdate", 20000101);
		Host.Start("1.PlaneShow");
		EngineHost.Frames(2);
		Assert.NotEqual(10, GameData.dailyTaskId[0]);
		Assert.Equal(0, PlayerPrefs.GetInt("isgetdailytask1reward"));
		Assert.Equal(0, GameData.readTodayBuyEnegyNum());
		Assert.True(GameData.readTodayTaskData()[0] > 0);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void FlashSaleCountsDownAndEndsWhenBought()
	{
		GameData.setNotification(true);
		Host.Start("1.PlaneShow");
		EngineHost.Frames(10);
		// About 47 to 48 hours are left, and a notification is scheduled under key 4.
		Assert.Matches("saleTiming: 4[78]:", Host.Look());
		Assert.True(Activity().notifications.ContainsKey(4));
		Host.Touch("sale");
		StorePays("product_3");
		Host.Touch("buy");
		// product_3 credits 240 and the sale costs 200. The sale also gives 30000 money and four
		// planes, ends, and cancels its notification.
		Assert.Equal(240 - 200, GameData.readGold());
		Assert.Equal(30000, GameData.readMoney());
		Assert.Equal(1, GameData.isPassengerPlaneBuy[4] & GameData.isPassengerPlaneBuy[7] & GameData.isBattlePlaneBuy[6] & GameData.isBattlePlaneBuy[7]);
		Assert.False(GameData.readIsOnSale());
		Assert.DoesNotContain("sale", Host.Look());
		Assert.False(Activity().notifications.ContainsKey(4));
	}

	[Fact]
	public void FlashSaleEndsWhenTheTimeRunsOut()
	{
		Host.Start("1.PlaneShow");
		EngineHost.Frames(2);
		// A start 48 hours back runs the sale out, so the timer shows zero.
		GameData.setStartSaleTime(Now - 48 * 3600);
		EngineHost.Frames(2);
		Assert.False(GameData.readIsOnSale());
		Assert.Contains("saleTiming: 00:00:00", Host.Look());
	}

	[Fact]
	public void SettingsAreEachSaved()
	{
		ToHangar();
		Host.Touch("setting");
		Host.Touch("musicSwitch");
		Host.Touch("soundSwitch");
		Host.Touch("notificationSwitch");
		Host.Touch("gravitySwitch");
		Host.Touch("close");
		Assert.Equal(GameState.State.PlaneShow, GameState.state);
		Restart();
		// Each switch is touched once, so every setting flips from its default: music and sound go
		// off, and notifications and gravity go on.
		Assert.False(GameData.readMusic());
		Assert.False(GameData.readSound());
		Assert.True(GameData.readNotification());
		Assert.True(GameData.readGravity());
	}

	[Fact]
	public void LowEnergyPromptYesTurnsNotificationsOn()
	{
		GameData.setEnergy(3);
		ToHangar();
		// With energy at 3 and no prompt answered yet, the notification question shows.
		Assert.Contains("hintTXT: Would you like to receive", Host.Look());
		Host.Touch("yes");
		Assert.True(GameData.readNotification());
		Assert.True(GameData.readHasHintNotification());
		Assert.Null(UIHintStartNotification.instance);
	}

	[Fact]
	public void PersonalInfoShowsLevelTitleBadgeAndFlightStats()
	{
		GameData.setPlayerLevel(4);
		GameData.setExperence(1050);
		GameData.setFlyNumber(7);
		// 3725 seconds is shown as 1h 2min 5sec, that is 3600 + 120 + 5.
		GameData.setFlyTime(3725);
		GameData.setSuccessNumber(5);
		ToHangar();
		Host.Touch("personalInfo");
		string look = Host.Look();
		foreach (string shown in new[] { "level: 4", "title: Solo Pilot", "flightNumber: 7 times", "flightTime: 1h 2min 5sec", "successNum: 5", "ownPassengerPlaneNum: 1/12" })
			Assert.Contains(shown, look);
		Assert.Equal(3, GameData.readPlayerIcon());
		// The bar is half of a 300-wide track scaled to the screen, matching the 1050 exp set for
		// level 4.
		Assert.Equal(300 * 0.5f * UIadjustScreen.screenScale.x, UIPersonalInfo.instance.levelProcess.pixelInset.width, 3);
		Host.Touch("close");
		Assert.Null(UIPersonalInfo.instance);
	}

	[Fact]
	public void MenuTutorialHintIsShownOnceAndSavedWhenPassed()
	{
		// With tutorial 3 marked passed, the hangar shows the fighter arrow hint. Touching the
		// right arrow saves tutorial 17, and after a restart no tutorial runs.
		PlayerPrefs.SetInt("haspassturtorial3", 1);
		ToHangar();
		Assert.Contains("Tap the arrow to check the current fighter", Host.Look());
		Host.Touch("hanger");
		Assert.Equal(GameState.State.PlaneShow, GameState.state);
		Host.Touch("rightBt");
		Assert.Equal(1, PlayerPrefs.GetInt("haspassturtorial17"));

		Restart();
		ToHangar();
		Assert.False(TurtorialManager.instance.isInTurtorial);
		Assert.DoesNotContain("Tap the arrow", Host.Look());
	}
}
