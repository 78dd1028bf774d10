/*
 * Holds the current pack, level and car selection, and turns them into indexes into the saved
 * progress arrays of PersistentObjectData. Levels come in packs of six. The number of open packs
 * grows with the local data's gameUpdateLevel, up to four. Game screens read and change this state
 * between screens, and winning a level stores its stars and unlocks the next index.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataManager : BaseDataManager
{
    public const int globalMaxPacks = 4;
    public const int levelsPerPack = 6;
    public const int globalTotalLevels = 24;

    internal bool isMenuActive;
    internal bool isMoreGamesActive;

    //game
    internal int currentPack;
    internal int currentLevel;
    internal int currentCar;

    //temporal vars
    internal List<object> sceneParams = new List<object>();

    public static DataManager Instance { get { return (DataManager)_instance; } }

    public int maxPacks
    {
        get
        {
            // Two packs plus one per update level, clamped to 0..4. For example, gameUpdateLevel 1
            // gives 3 packs, and through totalLevels that makes 18 levels.
            return Mathf.Clamp(2 + LocalDataManager.Instance.localData.gameUpdateLevel, 0, globalMaxPacks);
        }
    }

    public int totalLevels
    {
        get 
        {
            return maxPacks * levelsPerPack;
        }
    }

    public PersistentObjectData persistentObject
    {
        get { return base.persistentObject as PersistentObjectData; }
    }

    public int maxHealth
    {
        get 
        {
            return 3;
        }
    }

    public int currentLevelNormal
    {
        get 
        {
            // Flat index across packs: pack 2, level 3 gives 15.
            return currentLevel + levelsPerPack * currentPack;
        }
    }

    public decimal totalStars
    {
        get
        {
            int totalStarsInt = 0;

            // Only unlocked levels add their stars to the total.
            for (int i = 0; i < totalLevels; i++)
            {
                if (persistentObject.unlockLevels[i])
                {
                    totalStarsInt += persistentObject.starsLevels[i];
                }
            }
            return totalStarsInt;
        }
    }

    public void resetProgress()
    {
        persistentObject.resetProgress();
    }

    public void levelComplete(int place)
    {
        // Keeps the best star count reached. The next slot is unlocked even after the final level,
        // and the extra array slot in the saved data leaves room for it.
        persistentObject.starsLevels[currentLevelNormal] = Mathf.Max(place, persistentObject.starsLevels[currentLevelNormal]);
        persistentObject.unlockLevels [ currentLevelNormal + 1 ] = true;
    }

    public void setNextLevel()
    {
        // On the last level of a pack that is not the last open pack, moves to level 0 of the next
        // pack. Otherwise it steps within the pack, and on the final level of the final pack
        // nothing changes.
        if (currentPack < maxPacks - 1 && currentLevel == levelsPerPack - 1)
        {
            currentPack++;
            currentLevel = 0;
        }
        else if (currentLevel < levelsPerPack - 1)
        {
            currentLevel ++;
        }
       
    }

    public bool isPackActive(int pack)
    {
        return pack < maxPacks;
    }

    public bool isLevelActive(int pack, int level)
    {
        return (pack == 0 && level == 0) || persistentObject.unlockLevels[pack * levelsPerPack + level];
    }

    public void buyNewCar(int index)
    {
        persistentObject.boughtCars[index] = true;
    }

    public void setLastLevel()
    {
        // Scans from the highest open pack and level downward and selects the first active one.
        // Pack 0 level 0 counts as active whatever the saved flags say.
        for (int i = maxPacks - 1; i >= 0; i-- )
        {
            if (isPackActive(i))
            {
                for (int j = levelsPerPack - 1; j >= 0; j--)
                {
                    if (isLevelActive(i, j))
                    {
                        currentPack = i;
                        currentLevel = j;
                        return;
                    }
                }
            }
        }
    }

    public void onPurchase()
    {
        // The saved flag makes the Spender analytics event go out once per save.
        if (!persistentObject.analyticsUserType)
        {
            persistentObject.analyticsUserType = true;
            AnalyticsManager.Instance.SendEventHit("Spender", new Dictionary<string, object>() { { "Spender", 1 } });
        }
    }

    public int getLevelNormal(int i)
    {
        return currentPack * levelsPerPack + i;
    }

    public bool isLastLevel
    {
        get 
        {
            return currentLevel == levelsPerPack - 1 && currentPack == maxPacks - 1;
        }
    }

    public void unlockLevel(int pack, int level)
    {
        // Unlocking also clears any stars stored for that slot.
        persistentObject.starsLevels[pack * levelsPerPack + level] = 0;
        persistentObject.unlockLevels[pack * levelsPerPack + level] = true;
    }

    public void unlockAllLevels()
    {
        for (int i = 0; i < totalLevels; i++)
        {
            persistentObject.unlockLevels[i] = true;
        }
    }
}
