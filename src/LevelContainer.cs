using UnityEngine;

/// <summary>
/// All maps and levels; levels are indexed flat, as DataManager.currentLevelNormal.
/// </summary>
public class LevelContainer : CustomUnitySingleton<LevelContainer>
{
    public GameObject[] maps;
    public LevelClass[] levels;

    public LevelClass currentLevel
    {
        get { return levels[DataManager.Instance.currentLevelNormal]; }
    }

    public void setActiveMap(GameObject map)
    {
        foreach (GameObject m in maps)
        {
            m.SetActive(m == map);
        }
    }

    public void setActiveLevel(int index)
    {
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].gameObject.SetActive(i == index);
        }
    }
}
