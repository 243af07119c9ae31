/*
 * Builds the level grid as a table of packs, each holding levelsPerPack level buttons, and handles
 * level clicks. The table sizes are set first, and the buttons are bound only inside the
 * getLocalData callback.
 */
using UnityEngine;
using Opencoding;

public class LevelSelect : MonoBehaviour
{
    public UIDynamicTable packsTable;

    int currentPack { get { return DataManager.Instance.currentPack; } set { DataManager.Instance.currentPack = value; } }
    
    void OnEnable()
    {
        packsTable.number = DataManager.globalMaxPacks;

        for (int i = 0; i < packsTable.elementsList.Count; i++)
        {
            UIDynamicTable t = packsTable.elementsList[i].GetComponent<UIDynamicTable>();

            t.number = DataManager.levelsPerPack;
        }

        LocalDataManager.Instance.getLocalData(() =>
            {
                for (int i = 0; i < packsTable.elementsList.Count; i++)
                {
                    UIDynamicTable t = packsTable.elementsList[i].GetComponent<UIDynamicTable>();

                    for (int j = 0; j < t.elementsList.Count; j++)
                    {
                        // Flat level index: with 10 levels per pack, pack 2 slot 3 is level 23.
                        int level = i * DataManager.levelsPerPack + j;
                        t.elementsList[j].GetComponent<LevelButton>().setButton(level, clickLevel);
                    }
                }
            });
    }

    public void clickLevel(int index)
    {
        DataManager dm = DataManager.Instance;
        // The flat index is split back into pack and level: 23 with 10 per pack gives pack 2,
        // level 3. currentPack is written to DataManager before the active check.
        currentPack = index / DataManager.levelsPerPack;
        index = index % DataManager.levelsPerPack;
        if (dm.isLevelActive(currentPack, index))
        {
            dm.currentLevel = index;
            UserInterface.Instance.changeScreen(ScreenName.Garage);
        }
        else
        {
            // A locked level does nothing when no video is available. When one is, the unlock runs
            // only in the ad callback, and the screen does not change.
            if (PersistentLocalSingleton<GlobalAdManager>.Instance.hasVideo())
            {
                PersistentLocalSingleton<GlobalAdManager>.Instance.showVideoAds(() =>
                {
                    dm.unlockLevel(currentPack, index);
                }, "unlock_level");
            }
        }
    }

    public void SetLastLevel()
    {
        DataManager.Instance.setLastLevel();
        UserInterface.Instance.changeScreen(ScreenName.Garage);
    }
}
