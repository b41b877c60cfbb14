/*
 * Tests for saving, loading and restoring game state. Most run twice through a Theory: with s
 * false the values go through PlayerPrefs, and with s true they go through SaveManager with
 * gm.nintendoSwitch set. Level sets the shared static sw before starting the world, and Get and
 * Set read it, so each test must call Level before using them. Saver creates a SaveScript whose
 * sceneStartPos is the fallback start, and PickUp collects a red material. The tests then check
 * store keys, player position and health, restored objects and the active scene.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SaveTests
{
    /// <summary>
    /// Static and shared by every test in the class. It holds the choice from the latest Level
    /// call, so Get and Set use the same store as that level.
    /// </summary>
    static bool sw;
    static int Get(string k) => sw ? SaveManager.GetInt(k) : PlayerPrefs.GetInt(k);
    static void Set(string k, int v) { if (sw) SaveManager.SetInt(k, v); else PlayerPrefs.SetInt(k, v); }

    /// <summary>
    /// nintendoSwitch is set after World.Start, because the GameManager is looked up from the
    /// started world.
    /// </summary>
    static GameManager Level(bool s, string scene = "2.Level")
    {
        sw = s;
        World.Start(scene);
        var gm = World.Get<GameManager>("GameManager");
        gm.nintendoSwitch = s;
        return gm;
    }

    static SaveScript Saver(float startX = 0)
    {
        var save = new GameObject("Save").AddComponent<SaveScript>();
        // The y of 0.5 puts the start on the same height the tests use for the player. The x is
        // the position checked when a scene starts with nothing to load.
        save.sceneStartPos = new Vector3(startX, 0.5f, 0);
        return save;
    }

    /// <summary>
    /// A RedMaterial zone on the player, then one frame to enter it, one frame with E to pick it up
    /// and one frame to settle.
    /// </summary>
    static void PickUp(GameObject player)
    {
        World.Zone("RedMaterial", player.transform.position, Vector2.one);
        Host.Frame();
        Host.Frame(KeyCode.E);
        Host.Frame();
    }

    [Theory, InlineData(false), InlineData(true)]
    public void SavingAtThePrinterSpendsAUsbAndCommitsTheGame(bool s)
    {
        Level(s);
        var player = GameObject.Find("Player");
        // x = 3.7 so that posX can be checked after saving.
        player.transform.position = new Vector3(3.7f, 0.5f, 0);
        // The Printer is added as an extra component of the collider object and then fetched from
        // it.
        var printer = World.Make<BoxCollider2D>("Printer", Vector3.zero, null, typeof(Printer)).GetComponent<Printer>();
        printer.GetComponent<BoxCollider2D>().isTrigger = true;
        printer.transform.position = player.transform.position;
        var save = Saver();
        // Two USBs before saving. After SaveTheGame one remains, in both the temp key and the
        // saved key.
        Set("usbMaterialTemp", 2);
        Host.Frame();
        PickUp(player);
        Assert.True(printer.isActive);
        printer.SaveTheGame();
        save.SaveGame();
        // On the switch store, SaveManager is unloaded before the reads, so the asserts check
        // values that outlast the unload.
        if (s) SaveManager.Unload();
        Assert.Equal(1, Get("usbMaterialTemp"));
        Assert.Equal(1, Get("usbMaterial"));
        // Both the lowercase count key and the key named after the picked RedMaterial object are
        // 1.
        Assert.Equal(1, Get("redMaterial"));
        Assert.Equal(1, Get("RedMaterial"));
        Assert.Equal(1, Get("hasSavedGame"));
        Assert.Equal(3.7f, s ? SaveManager.GetFloat("posX", 0) : PlayerPrefs.GetFloat("posX"));
        Assert.Equal(100, Get("hp"));
        Assert.Equal("2.Level", s ? SaveManager.GetString("lastSavedScene", "") : PlayerPrefs.GetString("lastSavedScene"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TheSwitchStoreOutlivesTheProgram()
    {
        Level(true, "3.Level");
        GameObject.Find("Player").transform.position = new Vector3(5.5f, 0.5f, 0);
        var save = Saver();
        Set("redMaterialTemp", 3);
        Host.Frame();
        save.SaveGame();
        // The data path is kept across the next World.Start and restored before Unload, so the
        // start menu reads the store from the directory the save used.
        var dir = Application.persistentDataPath;
        Level(true, "1.3.StartMenu");
        Application.persistentDataPath = dir;
        SaveManager.Unload();
        var load = World.Make<loadGame>("Load", Vector3.zero);
        Host.Frame();
        Assert.True(load.loadBtn.interactable);
        load.LoadGame();
        Host.Frames(6);
        Assert.Equal("3.Level", SceneManager.GetActiveScene().name);
        // After six frames the active scene is 3.Level. The player and GameManager are then set up
        // there, with the switch store active again.
        var player = Play.Setup("3.Level");
        var gm = World.Get<GameManager>("GameManager");
        gm.nintendoSwitch = true;
        Saver();
        Host.Frame();
        // The player is placed at the saved 5.5, red temp is 3 and the spinner shows "3".
        Assert.Equal((5.5f, 0.5f), (player.transform.position.x, player.transform.position.y));
        Assert.Equal(3, Get("redMaterialTemp"));
        Assert.Equal("3", gm.SpinnerTxtRed.text);
        Assert.Empty(Host.errors);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void ASceneStartsFromTheStoreTheLastSaveOrTheSceneStart(bool s)
    {
        var gm = Level(s);
        var status = World.Get<PlayerStatus>("Player");
        // First pass: isComingFromMenu and canLoad are set with no saved game. The start takes
        // posX 4 and hp 7, resets storyMaterialTemp from 5 to the saved 2, and copies redMaterial
        // 3 into redMaterialTemp.
        foreach (var (k, v) in new[] { ("isComingFromMenu", 1), ("canLoad", 1), ("posX", 4), ("hp", 7), ("storyMaterial", 2), ("storyMaterialTemp", 5), ("redMaterial", 3) })
            Set(k, v);
        // "Gone" names no object, "Crate" is expected to be destroyed and "Locker" to be opened.
        // The crate == null check relies on Unity's == treating a destroyed object as null.
        gm.savedItems[0] = "Gone";
        gm.savedItems[1] = "Crate";
        gm.savedItems[2] = "Locker";
        var crate = new GameObject("Crate");
        var locker = World.Make<OpenScript>("Locker", Vector3.zero);
        Saver(9);
        Host.Frame();
        Assert.Equal(4, status.transform.position.x);
        Assert.Equal(7, status.health);
        Assert.Equal(2, Get("storyMaterialTemp"));
        Assert.Equal(3, Get("redMaterialTemp"));
        Assert.Equal("3", gm.SpinnerTxtRed.text);
        // Both flags are expected to be cleared to 0 after the first start.
        Assert.Equal(0, Get("canLoad") + Get("isComingFromMenu"));
        Assert.True(crate == null);
        Assert.True(locker.lockerAnimator.GetBool("OpenMode"));

        // Second pass: with hasSavedGame and canLoad set, the position and health come from
        // gm.lastSavedPos and gm.playerHP, giving x 6 and health 5.
        gm.lastSavedPos = new Vector3(6, 0.5f, 0);
        gm.playerHP = 5;
        Set("hasSavedGame", 1);
        Set("canLoad", 1);
        Saver(9);
        Host.Frame();
        Assert.Equal(6, status.transform.position.x);
        Assert.Equal(5, status.health);

        // With isComingFromMenu set again, the player goes to Saver's start at x 9 instead of the
        // saved position.
        Set("isComingFromMenu", 1);
        Saver(9);
        Host.Frame();
        Assert.Equal(9, status.transform.position.x);
        Assert.Empty(Host.errors);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void ObjectSaverRestoresEachTypeOfSavedObject(bool s)
    {
        Level(s);
        // Ten object types, each flagged 1 in the store and created with a name equal to its type.
        // PickUp has no extra component.
        var types = new (string type, Type component)[] {
            ("PickUp", null), ("pinLocker", typeof(PinCode)), ("phonecall", typeof(ActivateTextAtLine)), ("popWarning", typeof(PopUpUI)),
            ("zombieDead", typeof(AIGroundMovement)), ("orionScare", typeof(OrionScare)), ("triggerScare", typeof(triggerScript)),
            ("villageScare", typeof(ScareVillage)), ("nannySave", typeof(NannyScript)), ("container", typeof(OpenScript)) };
        foreach (var (type, component) in types)
        {
            Set(type, 1);
            var more = new[] { typeof(BoxCollider2D), typeof(Animator), component };
            // more[..2] copies the first two entries and so drops the null component for PickUp.
            World.Make<objectSaver>(type, Vector3.zero, o => o.objectType = type, component == null ? more[..2] : more);
        }
        GameObject.Find("zombieDead").GetComponent<AIGroundMovement>().enabled = false;
        // This container shares objectType container but is named Closed, which has no stored
        // flag, and it is expected to stay closed.
        var closed = World.Make<objectSaver>("Closed", Vector3.zero, null, typeof(OpenScript)).GetComponent<OpenScript>();
        closed.GetComponent<objectSaver>().objectType = "container";
        // Two frames, then each flagged object is expected to be restored: the pickup destroyed,
        // the valve open, the openMode flags set and the container open with its item shown.
        Host.Frame();
        Host.Frame();
        Assert.Null(GameObject.Find("PickUp"));
        Assert.True(World.Get<PinCode>("pinLocker").bigOpenValve.activeSelf);
        Assert.True(World.Get<ActivateTextAtLine>("phonecall").openMode);
        Assert.True(World.Get<PopUpUI>("popWarning").openMode);
        Assert.True(World.Get<AIGroundMovement>("zombieDead").openMode);
        Assert.True(World.Get<OrionScare>("orionScare").openMode);
        Assert.True(World.Get<triggerScript>("triggerScare").openMode);
        Assert.True(World.Get<ScareVillage>("villageScare").openMode);
        Assert.True(World.Get<NannyScript>("nannySave").openMode);
        var container = World.Get<OpenScript>("container");
        Assert.True(container.openMode && container.lockerAnimator.GetBool("OpenMode") && container.itemInside.activeSelf);
        Assert.False(closed.openMode || closed.lockerAnimator.GetBool("OpenMode"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LoadingAfterDeathDropsWhatWasRecordedSinceTheSave()
    {
        var gm = Level(false, "3.Level");
        var player = GameObject.Find("Player");
        var save = Saver();
        var load = World.Make<loadGame>("Load", Vector3.zero);
        Host.Frame();
        save.SaveGame();
        PickUp(player);
        // Saving comes before the pickup, so the red material is recorded only after the save.
        Assert.Equal("RedMaterial", gm.savedItems[0]);
        Assert.Equal("1", gm.SpinnerTxtRed.text);
        // LoadGameAfterDeath is expected to clear every savedItems slot and reset the spinner to
        // "0" at once. Six frames later the old player is gone and 3.Level is loaded with canLoad
        // and isComingFromMenu set to 1.
        load.LoadGameAfterDeath();
        Assert.All(gm.savedItems, Assert.Null);
        Assert.Equal("0", gm.SpinnerTxtRed.text);
        Host.Frames(6);
        Assert.True(player == null);
        Assert.Equal("3.Level", SceneManager.GetActiveScene().name);
        Assert.Equal(1, Get("canLoad"));
        Assert.Equal(1, Get("isComingFromMenu"));
        Assert.Empty(Host.errors);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void ALoadWithNoSaveStartsOver(bool s)
    {
        Level(s, "1.3.StartMenu");
        var load = World.Make<loadGame>("Load", Vector3.zero);
        Host.Frame();
        // With no save, the load button on the start menu is not interactable.
        Assert.False(load.loadBtn.interactable);

        Level(s, "3.Level");
        var status = World.Get<PlayerStatus>("Player");
        Saver(9);
        load = World.Make<loadGame>("Load", Vector3.zero);
        Host.Frame();
        // With no flags set, the player keeps x 0 instead of moving to Saver's 9, and health is
        // 100.
        Assert.Equal(0, status.transform.position.x);
        Assert.Equal(100, status.health);
        // With no save, LoadGameAfterDeath is expected to lead to the start menu.
        load.LoadGameAfterDeath();
        Host.Frames(6);
        Assert.Equal("1.3.StartMenu", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }
}
