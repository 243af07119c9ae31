public class PersistentObjectData
{
	public int diamonds;
	// One slot past the last level: winning the last level unlocks the slot after it.
	public bool[] unlockLevels;
	public int[] starsLevels;

	public PersistentObjectData()
	{
		resetProgress();
	}

	public void resetProgress()
	{
		unlockLevels = new bool[DataManager.globalTotalLevels+1];
		starsLevels = new int[DataManager.globalTotalLevels+1];
		unlockLevels[0] = true;
	}
}
