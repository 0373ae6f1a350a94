/*
 * Checks the defaults of a new save (only plane 1 of each kind owned, 10 energy, level 1) and that
 * saved values read back after a restart. A level of 35 reads back as 30, and a leave time too
 * large for an int survives the round trip.
 */
using Xunit;

public class GameDataTests : GameTest
{
	static void Init()
	{
		PlaneData.BattlePlaneDataInit();
		PlaneData.PassengerPlaneDataInit();
		GameData.Init();
	}

	[Fact]
	public void ANewSaveOwnsPlaneOneOfEachKindAndWhatIsSavedReadsBack()
	{
		Init();
		Assert.Equal(new[] { 1, 0 }, new[] { GameData.isPassengerPlaneBuy[0], GameData.isPassengerPlaneBuy[1] });
		Assert.Equal(new[] { 1, 0 }, new[] { GameData.isBattlePlaneBuy[0], GameData.isBattlePlaneBuy[1] });
		Assert.Equal(10, GameData.currentEnergy);
		Assert.Equal(1, GameData.player_level);

		GameData.setEnergy(4);
		GameData.setPlayerLevel(35);
		GameData.setIsPassengerPlaneBuy(3, 1);
		GameData.setBattlePlaneLevelId(2, 5);
		GameData.setLeaveTime(1234567890123);
		GameData.saveData();
		Restart();
		Init();
		Assert.Equal(4, GameData.currentEnergy);
		Assert.Equal(30, GameData.player_level);
		Assert.Equal(1, GameData.isPassengerPlaneBuy[2]);
		Assert.Equal(5, GameData.battlePlaneLevelId[1]);
		Assert.Equal(1234567890123, GameData.leaveTime);
	}
}
