/*
 * Exercises the phone menu and the systems it drives: pausing, page turning, story triggers and
 * calls, weapon equipping, trophies, the printer and the settings. Begin builds the world, stores
 * the game manager, audio source and player controller in static fields and runs one frame. Add
 * spawns a component tagged with its type name at the origin. Assertions check the names of clips
 * the audio source played, the button the event system has selected, sprite visibility and saved
 * preference keys.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PhoneTests
{
    internal static GameManager gm;
    static AudioSource audio;
    static PlayerController pc;

    /// <summary>
    /// Returns the player object, and fills the static fields that Last and the tests read.
    /// </summary>
    internal static GameObject Begin()
    {
        var player = World.Start();
        gm = World.Get<GameManager>("GameManager");
        audio = World.Get<AudioSource>("AudioManager");
        pc = player.GetComponent<PlayerController>();
        Host.Frame();
        return player;
    }

    /// <summary>
    /// The component's type name doubles as its object tag. Any extra component types are added
    /// alongside it.
    /// </summary>
    internal static T Add<T>(params Type[] more) where T : Component => World.Make<T>(typeof(T).Name, Vector3.zero, null, more);

    /// <summary>
    /// Name of the most recent clip played. Throws if nothing has played yet.
    /// </summary>
    internal static string Last => audio.played.Last().name;
    static GameObject Selected => EventSystem.current.currentSelectedGameObject;
    static bool Shown(string name) => World.Get<SpriteRenderer>(name).enabled;

    /// <summary>
    /// Runs one frame without the key before the frame with it, so the key arrives as a new press
    /// rather than a continued hold from the previous frame.
    /// </summary>
    static void Press(KeyCode key)
    {
        Host.Frame();
        Host.Frame(key);
    }

    [Fact]
    public void PauseButtonOpensThePhoneAndStopsThePlayerUntilResumed()
    {
        var player = Begin();
        // Escape pauses, stops the player, opens the phone animation, plays SFX0 and selects the
        // profile's first button. Held movement keys then leave x unchanged.
        Host.Frame(KeyCode.Escape);
        Assert.True(gm.GameIsPaused && pc.playerStop && gm.animator.GetBool("IsOpen"));
        Assert.Equal("SFX0", Last);
        Assert.Equal(gm.profileFirstButton, Selected);
        float x = player.transform.position.x;
        Host.Frames(10, KeyCode.D);
        Assert.Equal(x, player.transform.position.x);
        // Escape again resumes, plays SFX4 and selects the exit "no" button. Movement works again
        // afterwards.
        Press(KeyCode.Escape);
        Assert.False(gm.GameIsPaused || pc.playerStop || gm.animator.GetBool("IsOpen"));
        Assert.Equal(new[] { "SFX0", "SFX4" }, audio.played.Select(c => c.name));
        Assert.Equal(gm.noButtonExit, Selected);
        Host.Frames(10, KeyCode.D);
        Assert.True(player.transform.position.x > x);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ShoulderButtonsTurnPagesOnlyOnceALevelCardIsHeld()
    {
        var player = Begin();
        Host.Frame(KeyCode.Escape);
        // Without a level card the shoulder key stays on the profile page.
        Press(KeyCode.R);
        Assert.True(gm.profilePage && !gm.phonecallPage);
        Assert.Equal(gm.profileFirstButton, Selected);
        Press(KeyCode.Escape);
        // Picking up a LevelCard unlocks page turning. R then cycles from call, to settings, to
        // profile, playing SFX7 and selecting each page's first button. Q goes back one page, to
        // settings.
        World.Zone("LevelCard", player.transform.position, Vector2.one);
        Press(KeyCode.E);
        Press(KeyCode.Escape);
        Press(KeyCode.R);
        Assert.True(gm.phonecallPage && !gm.profilePage);
        Assert.Equal(gm.callFirstButton, Selected);
        Assert.Equal(Vector3.zero, gm.messagePanel.transform.localPosition);
        Assert.Equal("SFX7", Last);
        Press(KeyCode.R);
        Assert.Equal(gm.settingsFirstButton, Selected);
        Press(KeyCode.R);
        Assert.Equal(gm.profileFirstButton, Selected);
        Press(KeyCode.Q);
        Assert.True(gm.settingsPage);
        gm.EnterRed();
        Assert.Equal(gm.redMenuButton, Selected);
        gm.ExitPuzz2();
        Assert.Equal(gm.puzzleExit2, Selected);
        gm.Resume();
        gm.EnterBull6Menu();
        Assert.Equal(gm.noButtonExit, Selected);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void StoryTriggersCountOnContactAndACallRingsAsSetAndIsTakenWithAction()
    {
        var player = Begin();
        // Touching a StoryProgress zone raises storyMaterialTemp to 1 and deactivates the zone.
        var story = World.Zone("StoryProgress", player.transform.position, Vector2.one);
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("storyMaterialTemp"));
        Assert.False(story.activeSelf);
        var call = World.Zone("PhoneCall", player.transform.position, Vector2.one);
        Host.Frame(KeyCode.E);
        Assert.False(call.activeSelf);
        Assert.DoesNotContain(audio.played, c => c.name == "SFX2");
        // With the ringtone and vibration toggles off, a call is answered silently. With both on,
        // SFX2 then SFX1 play on contact. Every pickup name is appended to savedItems in order.
        gm.ringToneToggle.isOn = gm.vibrationToggle.isOn = true;
        call = World.Zone("PhoneCall", player.transform.position, Vector2.one);
        Host.Frame();
        Assert.Equal(new[] { "SFX2", "SFX1" }, audio.played.TakeLast(2).Select(c => c.name));
        Host.Frame(KeyCode.E);
        Assert.False(call.activeSelf);
        Assert.Equal(new[] { "StoryProgress", "PhoneCall", "PhoneCall" }, gm.savedItems.Take(3));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void WeaponsEquipOnlyWhenOwnedAndTheSilencerOnlyOnTheHandGun()
    {
        var player = Begin();
        // Equipping an unowned gun or silencer only plays SFX66 and changes no state.
        gm.EquipGun();
        Assert.Equal("SFX66", Last);
        gm.EquipTheSilencer();
        Assert.Equal("SFX66", Last);
        Assert.False(pc.gotHandGun || gm.silencerEquiped);
        World.Zone("Knife", player.transform.position, Vector2.one);
        Press(KeyCode.E);
        gm.EquipKnife();
        Assert.Equal("SFX9", Last);
        Assert.True(pc.gotKnife && Shown("IsidisBasinKnifeSP") && gm.knifeCornerSprite.enabled);
        // Raising the counters by one grants a handgun and a silencer. Equipping the gun swaps the
        // knife sprite out and the handgun sprite in, and the silencer plays SFX10.
        gm.HandGunCounter++;
        gm.SilencerCounter++;
        gm.EquipGun();
        gm.EquipTheSilencer();
        Assert.Equal("SFX10", Last);
        Assert.True(pc.gotHandGun && !pc.gotKnife && Shown("HellasBasinHandGunSP") && !Shown("IsidisBasinKnifeSP"));
        Assert.True(gm.silencerEquiped && Shown("HellasBasinSilencerSP"));
        gm.NonEquipTheSilencer();
        Assert.False(gm.silencerEquiped || Shown("HellasBasinSilencerSP"));
        // The shotgun and rifle are not owned yet, so both attempts play SFX66 and the handgun
        // stays equipped.
        gm.EquipShootGun();
        gm.EquipRifle();
        Assert.Equal("SFX66", Last);
        Assert.True(pc.gotHandGun);
        PlayerPrefs.SetInt("rifleMaterial", 1);
        PlayerPrefs.SetInt("redMaterial", 3);
        // LoadMats reads rifleMaterial 1 and redMaterial 3 from preferences. It shows "3" on the
        // red counter and enables both images, while the shotgun remains unavailable.
        gm.LoadMats();
        Assert.Equal("3", gm.SpinnerTxtRed.text);
        Assert.True(gm.redMatImage.activeSelf && gm.rifleImage.activeSelf && !gm._canEquipShotGun);
        gm.EquipRifle();
        Assert.True(pc.gotRifle && !pc.gotHandGun && Shown("ArgyreBasinRifleSP") && !Shown("HellasBasinHandGunSP"));
        // With the rifle equipped, the silencer cannot be attached.
        gm.EquipTheSilencer();
        Assert.False(gm.silencerEquiped || Shown("HellasBasinSilencerSP"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TrophySlidersFollowTheCountersInSteps()
    {
        Begin();
        Add<Steamworks.SteamManager>();
        var t = Add<TrophyScript>();
        for (int i = 0; i < 3; i++) gm.StoryProgressCounter++;
        // Writes each trophy's counter under its name plus "MaterialTemp". The sliders show
        // stepped values, not raw counts: 15 shows as 12, 60 as 20 and 3 puzzles as 0.
        foreach (var (key, value) in new[] { ("weaponMaster", 5), ("zombieKiller", 8), ("splatter", 15), ("looter", 60), ("puzzleBrain", 3) })
            PlayerPrefs.SetInt(key + "MaterialTemp", value);
        Host.Frame();
        Assert.True(t.gameObject.activeSelf);
        Assert.Equal(new float[] { 3, 3, 8, 12, 20, 0 },
            new[] { t.storySlider, t.weaponSlider, t.zombieSlider, t.splatterSlider, t.looterSlider, t.puzzleSlider }.Select(s => s.value));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PrinterOpensWithActionPrintsFromMaterialsAndClosesWithClose()
    {
        Begin();
        // The printer needs a trigger collider so the player at the origin overlaps it.
        var p = Add<Printer>(typeof(BoxCollider2D));
        p.GetComponent<BoxCollider2D>().isTrigger = true;
        p.redMaterialPrice = 3;
        p.bronzePrice = 1;
        p.destroyWhenActivated = true;
        Host.Frame();
        Assert.False(p.printer.activeSelf);
        Host.Frame(KeyCode.E);
        Assert.True(p.printer.activeSelf && pc.playerStop && !gm.canPause);
        Assert.Equal(p.startMenuButton, Selected);
        // Escape while the printer is open does not pause the game.
        Press(KeyCode.Escape);
        Assert.False(gm.GameIsPaused);
        PlayerPrefs.SetInt("redMaterialTemp", 3);
        PlayerPrefs.SetInt("bronzeMaterialTemp", 1);
        Host.Frame();
        // With exactly 3 red and 1 bronze, printing the bullets spends both to 0 and adds 6 to
        // handGunBulletTemp. It also sets the print animation flag and plays SFX39, and the flag
        // clears after 101 frames.
        p.PrintHangGunBulletX12();
        Assert.Equal(0, PlayerPrefs.GetInt("redMaterialTemp") + PlayerPrefs.GetInt("bronzeMaterialTemp"));
        Assert.Equal(6, PlayerPrefs.GetInt("handGunBulletTemp"));
        Assert.True(p._animator.GetBool("HangGunBullet3DPrint"));
        Assert.Equal("SFX39", Last);
        Host.Frames(101);
        Assert.False(p._animator.GetBool("HangGunBullet3DPrint"));
        Host.Frame(KeyCode.X);
        Assert.False(p.printer.activeSelf || pc.playerStop || !gm.canPause);
        // destroyWhenActivated removes the printer once closed, so Unity's overloaded equality
        // makes the destroyed component compare equal to null.
        Assert.True(p == null);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PrintingWithoutMaterialsOrAWeaponTwiceGivesTheError()
    {
        Begin();
        var p = Add<Printer>();
        // Red costs 1 but none is held, so the bullet print fails with SFX66 and gives no bullets.
        p.redMaterialPrice = p.handGunBlackPrice = p.handGunPrice = 1;
        PlayerPrefs.SetInt("blackMaterialTemp", 2);
        PlayerPrefs.SetInt("weaponMaterialTemp", 2);
        Host.Frame();
        p.PrintHangGunBulletX12();
        Assert.Equal("SFX66", Last);
        Assert.Equal(0, PlayerPrefs.GetInt("handGunBulletTemp"));
        // Black and weapon materials cover the first handgun. It enables handgun and silencer
        // equipping and raises weaponMasterMaterialTemp to 1. A second handgun print is refused
        // with SFX66, leaving black at 1 and handGunMaterialTemp at 1.
        p.PrintHandGun();
        Assert.True(gm._canEquipHandGun && gm.silencerReady && p._animator.GetBool("HandGun3DPrint"));
        Assert.Equal(1, PlayerPrefs.GetInt("weaponMasterMaterialTemp"));
        Host.Frame();
        p.PrintHandGun();
        Assert.Equal("SFX66", Last);
        Assert.Equal(1, PlayerPrefs.GetInt("blackMaterialTemp"));
        Assert.Equal(1, PlayerPrefs.GetInt("handGunMaterialTemp"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SettingsShowTheChosenControllerOutfitAndFlashlight()
    {
        Begin();
        var c = Add<controlSceme>();
        var d = Add<DressScript>();
        // Each choice must show only its own controller scheme or outfit object after a frame. The
        // flashlight object follows its toggle.
        gm.BBBPlaySceme();
        gm.aStyleBikini();
        gm.flashLight.isOn = true;
        Host.Frame();
        Assert.True(c.playstationSceme.activeSelf && !c.switchSceme.activeSelf && !c.xboxSceme.activeSelf);
        Assert.True(d.bikiniFashion.activeSelf && !d.mariaFashion.activeSelf && !d.nakedFashion.activeSelf);
        Assert.True(gm.flashLightObject.activeSelf);
        gm.BBBXboxSceme();
        gm.aStyleNaked();
        gm.flashLight.isOn = false;
        Host.Frame();
        Assert.True(c.xboxSceme.activeSelf && !c.playstationSceme.activeSelf);
        Assert.True(d.nakedFashion.activeSelf && !d.bikiniFashion.activeSelf);
        Assert.False(gm.flashLightObject.activeSelf);
        Assert.Empty(Host.errors);
    }
}
