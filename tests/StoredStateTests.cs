/*
 * Checks that AppInfo stores each kind of saved value and that DeleteAllData restores the
 * defaults; the steps share one state, so each assertion depends on the calls before it.
 */
using Xunit;

public class StoredStateTests : EngineTest {
	[Fact]
	public void GoldErasModesResultsCountersAndFlagsAreStoredAndDeleted() {
		Assert.Equal(250, AppInfo.GetGold());
		// Gold starts at 250; adding 50 and then -100 gives 200.
		AppInfo.AddGold(50);
		AppInfo.AddGold(-100);
		Assert.Equal(200, AppInfo.GetGold());

		Assert.False(AppInfo.IsEpochLocked(1));
		Assert.True(AppInfo.IsEpochLocked(3));
		AppInfo.UnlockEpoch(3);
		Assert.False(AppInfo.IsEpochLocked(3));
		// Unlocking epoch 3 leaves epoch 2 locked.
		Assert.True(AppInfo.IsEpochLocked(2));

		Assert.Equal(GameMode.Single, AppInfo.GetGameMode());
		AppInfo.SetGameMode(GameMode.Online);
		Assert.Equal(GameMode.Online, AppInfo.GetGameMode());
		Assert.Equal("Online", AppInfo.GetNameGameMode());
		Assert.False(AppInfo.IsSinglePlayerMode());

		foreach (GameResult r in System.Enum.GetValues(typeof(GameResult))) {
			AppInfo.SetGameResult(r);
			Assert.Equal(r, AppInfo.GetGameResult());
		}

		AppInfo.AddWinsOffline();
		AppInfo.AddLosesOnline();
		AppInfo.IncreaseGamesTotal();
		Assert.Equal(1, AppInfo.GetWinsOffline());
		Assert.Equal(1, AppInfo.GetLosesOnline());
		Assert.Equal(1, AppInfo.GetGamesTotal());

		Assert.Equal(2, AppInfo.GetBombsCount(2));
		AppInfo.AddBombs(2, 3);
		// Bombs are counted per level: level 2 goes 2 + 3 - 1 = 4, while level 1 stays at 2.
		AppInfo.UseBomb(2);
		Assert.Equal(4, AppInfo.GetBombsCount(2));
		Assert.Equal(2, AppInfo.GetBombsCount(1));

		int[] ships = new int[4];
		for (int level = 1; level <= 3; level++) {
			AppInfo.SetLevel(level);
			ships[level] = AppInfo.GetCountOfShipsInAge();
		}
		// Index 0 is never written, so it stays 0.
		Assert.Equal(new[] { 0, 6, 7, 10 }, ships);

		Assert.Equal(0.5f, AppInfo.GetMusicValue());
		AppInfo.SetSoundValue(0.2f);
		Assert.Equal(0.2f, AppInfo.GetSoundValue());
		AppInfo.SetNoAds();
		Assert.Equal(1, AppInfo.GetNoAds());

		// Gold, the no-ads flag and the epoch 3 lock all return to their starting values.
		AppInfo.DeleteAllData();
		Assert.Equal(250, AppInfo.GetGold());
		Assert.Equal(0, AppInfo.GetNoAds());
		Assert.True(AppInfo.IsEpochLocked(3));
	}
}
