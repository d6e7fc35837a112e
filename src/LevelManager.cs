using UnityEngine;

/// <summary>
/// The levels in order, level 1 first; a level number with no level changes nothing.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public Level[] levels;
    public int currentLevel = 1;

    public void startLevel(int levelNumber)
    {
        if (levelNumber < 1 || levelNumber > levels.Length)
        {
            return;
        }

        currentLevel = levelNumber;
        setActiveAllLevels(false);
        levels[levelNumber - 1].gameObject.SetActive(true);
        levels[levelNumber - 1].resetLevelObjects();
    }

    public void setActiveAllLevels(bool active)
    {
        foreach (Level level in levels)
        {
            level.gameObject.SetActive(active);
        }
    }
}
