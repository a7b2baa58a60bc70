using UnityEngine;

/// <summary>
/// Keeps the player's progress through the levels in PlayerPrefs: "Level" + n holds the value a
/// completed level n was given, and "UnlockedLevel" the highest level open in the level selection.
/// </summary>
public class LevelManger : MonoBehaviour
{
    public static LevelManger ins;

    void Awake()
    {
        ins = this;
    }

    /// <summary>
    /// Records the value for the level in "CurrentLevel" and opens the next level. The highest
    /// open level is only ever raised, so replaying an earlier level locks nothing again.
    /// </summary>
    public void LevelCompleted(int value)
    {
        int level = PlayerPrefs.GetInt("CurrentLevel");
        PlayerPrefs.SetInt("Level" + level, value);
        if (PlayerPrefs.GetInt("UnlockedLevel") < level + 1)
        {
            PlayerPrefs.SetInt("UnlockedLevel", level + 1);
        }
    }
}
