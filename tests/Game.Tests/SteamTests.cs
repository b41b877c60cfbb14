/*
 * Checks the Steam achievement script against 18 achievement ids. Tests raise counters held in
 * PlayerPrefs, step frames through Host, and read the unlock state back as a string of digits.
 * Without a SteamManager the achievement script and the trophy panel are expected to turn off, and
 * the F1 debug key is expected to act only in debug mode.
 */
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

public class SteamTests
{
    /// <summary>
    /// Builds one character per id NEW_ACHIEVEMENT_1_0 to _17, in order: '1' only when the call
    /// succeeds and reports the achievement as set. "100000000000000000" therefore means only id 0
    /// is unlocked.
    /// </summary>
    static string Unlocked() => string.Concat(Enumerable.Range(0, 18).Select(i =>
        SteamUserStats.GetAchievement("NEW_ACHIEVEMENT_1_" + i, out bool got) && got ? '1' : '0'));

    [Fact]
    public void AchievementsUnlockOnceTheirCounterReachesTheTier()
    {
        var player = PhoneTests.Begin();
        PhoneTests.Add<SteamManager>();
        var s = PhoneTests.Add<SteamAchivments>();
        // A StoryProgress zone over the player is enough to unlock id 0 after one frame.
        World.Zone("StoryProgress", player.transform.position, Vector2.one);
        Host.Frame();
        Assert.True(s.gameObject.activeSelf);
        Assert.Equal("100000000000000000", Unlocked());
        // These values leave ids 8, 11 and 17 locked. Raising each of the three counters below by
        // one unlocks the rest, so each of those values sits one short of a tier.
        foreach (var (key, value) in new[] { ("story", 6), ("weaponMaster", 2), ("zombieKiller", 13), ("looter", 55), ("puzzleBrain", 15) })
            PlayerPrefs.SetInt(key + "MaterialTemp", value);
        Host.Frame();
        Assert.Equal("111111110110111110", Unlocked());
        PlayerPrefs.SetInt("weaponMasterMaterialTemp", 3);
        PlayerPrefs.SetInt("zombieKillerMaterialTemp", 14);
        PlayerPrefs.SetInt("puzzleBrainMaterialTemp", 16);
        Host.Frame();
        Assert.Equal("111111111111111111", Unlocked());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void WithoutSteamTheAchievementsAndTheTrophyPanelSwitchOff()
    {
        PhoneTests.Begin();
        var s = PhoneTests.Add<SteamAchivments>();
        var t = PhoneTests.Add<TrophyScript>();
        PlayerPrefs.SetInt("storyMaterialTemp", 6);
        Host.Frames(2);
        Assert.False(s.gameObject.activeSelf || t.gameObject.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void DebugButtonGivesAnAidKitAndClearsTheAchievementsInDebugModeOnly()
    {
        PhoneTests.Begin();
        PhoneTests.Add<SteamManager>();
        var gm = PhoneTests.gm;
        SteamUserStats.SetAchievement("NEW_ACHIEVEMENT_1_17");
        // Outside debug mode, F1 leaves the debug panel hidden and id 17 still unlocked.
        Host.Frame(KeyCode.F1);
        Assert.False(gm.debugVersion.activeSelf);
        Assert.Equal("000000000000000001", Unlocked());
        gm.deBugMode = true;
        // One plain frame runs with the flag set before F1 is pressed.
        Host.Frame();
        Host.Frame(KeyCode.F1);
        Assert.True(gm.debugVersion.activeSelf);
        Assert.Equal("SFX14", PhoneTests.Last);
        Assert.Equal("000000000000000000", Unlocked());
        Assert.Empty(Host.errors);
    }
}
