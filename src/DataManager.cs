/*
 * Tracks the player's current pack, level and car, and maps them onto flat per-level star and
 * unlock arrays held by the persistent object. An array index is pack times eight plus level. The
 * number of playable packs grows with the local game update level. Completing a level stores its
 * best star count and unlocks the next index. setNextLevel and setLastLevel move the current
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataManager:BaseDataManager
{
	new public static DataManager Instance
	{get{return (DataManager)CustomUnitySingletonPersistent<BaseDataManager>._instance;}}

	public const int globalMaxPacks = 3;
	public const int levelsPerPack = 8;
	public const int globalTotalLevels = globalMaxPacks*levelsPerPack;

	/// <summary>
	/// The game starts with two packs and adds the update level, clamped to 0..3; for example,
	/// update level 1 gives 3 packs and 24 levels.
	/// </summary>
	public int maxPacks{get{return Mathf.Clamp(2+LocalDataManager.Instance.localData.gameUpdateLevel,0,globalMaxPacks);}}
	public int totalLevels{get{return maxPacks*levelsPerPack;}}

	public PersistentObjectData persistentObject{get{return base.persistentObject;}}

	public int maxHealth{get{return 3;}}

	internal int currentPack = 0;
	internal int currentLevel = 0;
	internal int currentCar = 0;

	internal List<object> sceneParams = new List<object>();

	public int currentLevelNormal
	{
		get{
			// For example, pack 1 and level 2 give 2+8*1 = 10.
			return currentLevel+levelsPerPack*currentPack;
		}
	}
	public decimal totalStars
	{
		get
		{
			int r = 0;
			for(int i=0;i<totalLevels;i++)
			{
				// Only unlocked levels within the currently available packs add their stars.
				if(persistentObject.unlockLevels[i])
				{
					r+=persistentObject.starsLevels[i];
				}
			}
			return r;
		}
	}
	public void resetProgress()
	{
		persistentObject.resetProgress();
	}

	public void levelComplete(int place)
	{
		// Keeps the best result, so replaying a level with a lower place leaves its stored stars
		// unchanged.
		persistentObject.starsLevels[currentLevelNormal]=Mathf.Max(place,persistentObject.starsLevels[currentLevelNormal]);
		persistentObject.unlockLevels[currentLevelNormal+1]=true;
	}
	public void setNextLevel()
	{
		// The last level of a pack moves on to the next pack's first level; on the final level of
		// the final pack nothing changes.
		if(currentPack<(maxPacks-1) && currentLevel==(levelsPerPack-1))
		{
			currentPack++;
			currentLevel = 0;
		}
		else if(currentLevel<(levelsPerPack-1))
		{
			currentLevel++;
		}
	}

	public bool isPackActive (int pack)
	{
		return pack<maxPacks;
	}
	public bool isLevelActive (int levelNormal)
	{
		return isLevelActive(levelNormal/levelsPerPack,levelNormal%levelsPerPack);
	}
	public bool isLevelActive (int pack,int level)
	{
		// The first level of the first pack counts as active even if it is not stored as unlocked.
		return (pack==0 && level==0) || persistentObject.unlockLevels[pack*levelsPerPack+level];
	}
	public void setLastLevel()
	{

		// Searches from the highest pack; the search ends at the first unlocked level found.
		for(int i=maxPacks-1; i>=0; i--)
		{
			if(isPackActive(i))
			{
				for(int j=(levelsPerPack-1); j>=0; j--)
				{
					if(isLevelActive(i,j))
					{
						currentPack = i;
						currentLevel = j;
						return;
					}
				}
			}
		}
	}

	public int getLevelNormal(int i)
	{
		return currentPack*levelsPerPack+i;
	}
	public bool isLastLevel
	{
		get
		{
			return ((currentLevel==(levelsPerPack-1)) && (currentPack==(maxPacks-1)));
		}
	}

	public void unlockLevel (int pack, int level)
	{
		// Unlocking a level also resets its stars to zero.
		persistentObject.starsLevels[pack*levelsPerPack+level]=0;
		persistentObject.unlockLevels[pack*levelsPerPack+level]=true;
	}

	public void unlockAllLevels()
	{
		for(int i=0;i<totalLevels;i++)
		{
			persistentObject.unlockLevels[i]=true;
		}
	}
}
