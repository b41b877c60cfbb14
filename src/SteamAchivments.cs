/*
 * Unlocks Steam achievements from five progress counters kept in PlayerPrefs. Every frame it reads
 * each counter and, for each threshold reached, sets the matching achievement and calls
 * StoreStats. Thresholds are cumulative, so a storyMaterialTemp of 3 sets the first three story
 * achievements. Awake deactivates the object when SteamManager reports Steam is not initialized,
 * so Update does not run then.
 */
using Steamworks;
using UnityEngine;

public class SteamAchivments : MonoBehaviour
{
    /// <summary>
    /// Returning after SetActive(false) ends Awake; the deactivated object gets no Update calls
    /// unless something reactivates it.
    /// </summary>
    void Awake()
    {
        if (SteamManager.Initialized == false)
        {
            this.gameObject.SetActive(false);
            return;
        }
    }

    void Update()
    {
        #region BooksAchivments

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save unlocks nothing; each
        // threshold that holds repeats SetAchievement and StoreStats every frame.
        if (PlayerPrefs.GetInt("storyMaterialTemp") >= 1)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_0");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("storyMaterialTemp") >= 2)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_1");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("storyMaterialTemp") >= 3)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_2");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("storyMaterialTemp") >= 4)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_3");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("storyMaterialTemp") >= 5)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_4");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("storyMaterialTemp") >= 6)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_5");
            SteamUserStats.StoreStats();
        }

        #endregion

        #region WeaponMastery

        // One achievement per step at 1, 2 and 3.
        if (PlayerPrefs.GetInt("weaponMasterMaterialTemp") >= 1)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_6");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("weaponMasterMaterialTemp") >= 2)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_7");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("weaponMasterMaterialTemp") >= 3)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_8");
            SteamUserStats.StoreStats();
        }

        #endregion

        #region ZombieKiller

        // Thresholds 4, 8 and 14: a count of 10 sets the first two.
        if (PlayerPrefs.GetInt("zombieKillerMaterialTemp") >= 4)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_9");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("zombieKillerMaterialTemp") >= 8)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_10");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("zombieKillerMaterialTemp") >= 14)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_11");
            SteamUserStats.StoreStats();
        }

        #endregion

        #region Looter

        // Thresholds 15, 30 and 55: a count of 29 sets only the first.
        if (PlayerPrefs.GetInt("looterMaterialTemp") >= 15)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_12");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("looterMaterialTemp") >= 30)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_13");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("looterMaterialTemp") >= 55)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_14");
            SteamUserStats.StoreStats();
        }

        #endregion

        #region PuzzleBrain

        // Thresholds double from 4 to 8 to 16.
        if (PlayerPrefs.GetInt("puzzleBrainMaterialTemp") >= 4)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_15");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("puzzleBrainMaterialTemp") >= 8)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_16");
            SteamUserStats.StoreStats();
        }

        if (PlayerPrefs.GetInt("puzzleBrainMaterialTemp") >= 16)
        {
            SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_17");
            SteamUserStats.StoreStats();
        }

        #endregion
    }
}
