/*
 * Saves the given level number under the CurrentLevel key in PlayerPrefs.
 */
using UnityEngine;

public static class PrefsManager
{
    public static void setCurrentLevel(int levelNumber)
    {
        PlayerPrefs.SetInt("CurrentLevel", levelNumber);
    }
}
