using UnityEngine;

/// <summary>
/// Stars per level kept in PlayerPrefs; a level never saved has 0.
/// </summary>
public class PlayerPrefsMapProgressManager : IMapProgressManager {

    string LevelKey(int level)
    {
        return "Level" + level + "Stars";
    }

    public int LoadLevelStarsCount(int level)
    {
        return PlayerPrefs.GetInt(LevelKey(level), 0);
    }

    public void SaveLevelStarsCount(int level, int starsCount)
    {
        PlayerPrefs.SetInt(LevelKey(level), starsCount);
        PlayerPrefs.Save();
    }

    public void ClearLevelProgress(int level)
    {
        PlayerPrefs.DeleteKey(LevelKey(level));
        PlayerPrefs.Save();
    }
}
