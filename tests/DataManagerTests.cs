/*
 * Tests DataManager's progress bookkeeping on a new manager for each test: which packs are
 * available at each update level, how stars and unlocks are recorded, how play moves from level to
 * level, and what a reset keeps. The flat arrays use the index pack × 8 + slot, so pack 1, slot 2
 * is index 10.
 */
using UnityEngine;
using Xunit;

// The managers are static singletons, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataManagerTests
{
	DataManager dm;
	PersistentObjectData data;

	public DataManagerTests()
	{
		GameObject managers = new GameObject();
		dm = managers.AddComponent<DataManager>();
		managers.AddComponent<LocalDataManager>();
		data = dm.persistentObject;
	}

	[Fact]
	public void PackCountFollowsGameUpdateLevel()
	{
		// Update level 0 gives 2 packs and 16 levels, and level 1 gives 3 packs; 5 still gives 24,
		// as there are only 3 packs.
		Assert.Equal(2, dm.maxPacks);
		Assert.Equal(16, dm.totalLevels);
		Assert.False(dm.isPackActive(2));
		LocalDataManager.Instance.localData.gameUpdateLevel = 1;
		Assert.Equal(3, dm.maxPacks);
		LocalDataManager.Instance.localData.gameUpdateLevel = 5;
		Assert.Equal(24, dm.totalLevels);
	}

	[Fact]
	public void LevelCompleteKeepsBestStarsAndUnlocksNext()
	{
		dm.unlockLevel(1, 2);
		dm.currentPack = 1;
		dm.currentLevel = 2;
		dm.levelComplete(3);
		// A worse result does not replace the 3 stars already recorded.
		dm.levelComplete(1);
		Assert.Equal(3, data.starsLevels[10]);
		Assert.True(data.unlockLevels[11]);

		data.starsLevels[12] = 2;
		// totalStars is decimal and counts only unlocked levels: index 12's 2 stars are added only
		// once it is unlocked, giving 3 + 2 = 5.
		Assert.Equal(3m, dm.totalStars);
		data.unlockLevels[12] = true;
		Assert.Equal(5m, dm.totalStars);

		LocalDataManager.Instance.localData.gameUpdateLevel = 1;
		dm.currentPack = 2;
		dm.currentLevel = 7;
		dm.levelComplete(2);
		// Pack 2, slot 7 is index 23, the last level; winning it unlocks the spare slot 24.
		Assert.True(data.unlockLevels[24]);
	}

	[Fact]
	public void SetNextLevelStopsAtTheLastLevel()
	{
		dm.setNextLevel();
		Assert.Equal((0, 1), (dm.currentPack, dm.currentLevel));
		dm.currentLevel = 7;
		Assert.False(dm.isLastLevel);
		dm.setNextLevel();
		Assert.Equal((1, 0), (dm.currentPack, dm.currentLevel));
		dm.currentLevel = 7;
		Assert.True(dm.isLastLevel);
		dm.setNextLevel();
		// With 2 packs, pack 1, slot 7 is the last level, so setNextLevel leaves it as it is.
		Assert.Equal((1, 7), (dm.currentPack, dm.currentLevel));
	}

	[Fact]
	public void IsLevelActiveReadsTheUnlocks()
	{
		data.unlockLevels[0] = false;
		// Level 0 reads as active even with its unlock cleared.
		Assert.True(dm.isLevelActive(0, 0));
		Assert.False(dm.isLevelActive(9));
		data.unlockLevels[9] = true;
		Assert.True(dm.isLevelActive(9));
		// The single argument is a flat index; (1, 1) is the same level, 9.
		Assert.True(dm.isLevelActive(1, 1));
	}

	[Fact]
	public void SetLastLevelFindsTheHighestUnlockedLevel()
	{
		for (int i = 0; i < 5; i++) data.unlockLevels[i] = true;
		dm.currentLevel = 6;
		dm.setLastLevel();
		Assert.Equal((0, 4), (dm.currentPack, dm.currentLevel));
		data.unlockLevels[10] = true;
		dm.setLastLevel();
		// The gap at 5 to 9 does not stop the search: index 10 gives pack 1, slot 2.
		Assert.Equal((1, 2), (dm.currentPack, dm.currentLevel));
	}

	[Fact]
	public void UnlocksAndReset()
	{
		data.starsLevels[5] = 3;
		dm.unlockLevel(0, 5);
		Assert.True(data.unlockLevels[5]);
		// Unlocking a level clears its stars.
		Assert.Equal(0, data.starsLevels[5]);

		dm.unlockAllLevels();
		Assert.True(data.unlockLevels[15]);
		// Only the 16 available levels are unlocked.
		Assert.False(data.unlockLevels[16]);

		data.diamonds = 4;
		data.starsLevels[0] = 2;
		dm.resetProgress();
		// A reset keeps diamonds, clears stars and relocks every level except level 0.
		Assert.Equal(4, data.diamonds);
		Assert.Equal(0, data.starsLevels[0]);
		Assert.True(data.unlockLevels[0]);
		Assert.False(data.unlockLevels[5]);
	}
}
