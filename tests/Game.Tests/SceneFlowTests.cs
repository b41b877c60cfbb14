/*
 * Tests for the splash, menu, new-game, continue, language and level-loading flows. Each test
 * starts a world on a named scene, adds the script under test with Add, steps frames and checks
 * the active scene, the selected UI object, progress values and the store keys listed in Flags.
 * Add builds a trigger zone when given a position and a plain object at the origin otherwise. Menu
 * starts a scene and returns the MenuSystem found on PanelLanguage.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneFlowTests
{
    static string Scene => SceneManager.GetActiveScene().name;
    static GameObject Selected => EventSystem.current.currentSelectedGameObject;
    /// <summary>
    /// Read in this order, so an expected array of {1,0,0,2,0} means isComingFromMenu 1,
    /// hasSavedGame 0, hardmode 0, Language 2 and redMaterial 0.
    /// </summary>
    static readonly string[] Flags = { "isComingFromMenu", "hasSavedGame", "hardmode", "Language", "redMaterial" };

    /// <summary>
    /// The pattern at is Vector3 p unwraps the nullable. A null position means no collider is
    /// added.
    /// </summary>
    static T Add<T>(Vector3? at = null) where T : Component => at is Vector3 p
        ? World.Make<T>(typeof(T).Name, p, c => c.GetComponent<BoxCollider2D>().isTrigger = true, typeof(BoxCollider2D))
        : World.Make<T>(typeof(T).Name, Vector3.zero);

    static MenuSystem Menu(string scene = "1.3.StartMenu")
    {
        World.Start(scene);
        return World.Get<MenuSystem>("PanelLanguage");
    }

    [Fact]
    public void SplashWaitsFourSecondsThenTheNextSplashLoadsTheMenuWithItsBar()
    {
        World.Start("0.Splash");
        // SceneNumber is static and is set to 0 before the first splash script is added.
        SplashSequence.SceneNumber = 0;
        Add<SplashSequence>();
        // 200 frames still leave 0.Splash active, and the 201st loads 1.1.Splash.
        Host.Frames(200);
        Assert.Equal("0.Splash", Scene);
        Host.Frame();
        Assert.Equal("1.1.Splash", Scene);
        var s = Add<SplashSequence>();
        var shown = new List<string>();
        // The progress text is collected once per frame while 1.1.Splash is active. The cap of 9
        // ends the loop if the scene never changes, and the expected sequence is 0%, 33%, 66%,
        // 100%.
        while (Scene == "1.1.Splash" && shown.Count < 9) { Host.Frame(); shown.Add(s.progressTxt.text); }
        Assert.Equal(new[] { "0%", "33%", "66%", "100%" }, shown);
        Assert.Equal(1f, s.slider.value);
        Assert.Equal("1.3.StartMenu", Scene);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void StorySplashLoadsTheNextSceneOnceOnActionButton()
    {
        var m = Menu("1.1.Splash");
        var audio = World.Get<AudioSource>("AudioManager");
        m._splashStory = true;
        Host.Frame();
        Assert.Equal(m.startFirstButton, Selected);
        // The first E disables the next button. After a frame, a second E moves the slider into
        // 0.6–0.7, the menu loads on the next frame, and SFX5 is the only sound played.
        Host.Frame(KeyCode.E);
        Assert.False(m.nextButtonUI.interactable);
        Host.Frame();
        Host.Frame(KeyCode.E);
        Assert.InRange(m.slider.value, 0.6f, 0.7f);
        Host.Frame();
        Assert.Equal("1.3.StartMenu", Scene);
        Assert.Equal("SFX5", Assert.Single(audio.played).name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void NewGameWithoutASaveWipesTheStoreAndLoadsTheLevelInTheChosenLanguage()
    {
        var m = Menu();
        m._startMenu = true;
        Host.Frame();
        Assert.Equal(m.startFirstButton, Selected);
        PlayerPrefs.SetInt("redMaterial", 3);
        m.LanguageSpanish();
        m.NewGameNormal("2.Level");
        Host.Frame();
        Assert.Equal("2.Level", Scene);
        // Spanish is stored as Language 2, redMaterial is wiped from 3 to 0, and isComingFromMenu
        // is set.
        Assert.Equal(new[] { 1, 0, 0, 2, 0 }, Flags.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void NewGameOverASaveShowsThePopUpFirstAndOnlyTheConfirmationWipes()
    {
        var m = Menu();
        Host.Frame();
        m.popUpMenu.SetActive(false);
        PlayerPrefs.SetInt("hasSavedGame", 1);
        PlayerPrefs.SetInt("redMaterial", 3);
        m.LanguageJapanese();
        m.OpenPopUp();
        Assert.True(m.popUpMenu.activeSelf);
        Assert.Equal(m.popUpFirstBotton, Selected);
        // With a save present, NewGameNormal stays on the menu and changes nothing: Japanese is
        // stored as 1 and redMaterial keeps 3. Only NewGameNormalAgain loads the level and wipes
        // the store while keeping Language 1.
        m.NewGameNormal("2.Level");
        Host.Frame();
        Assert.Equal("1.3.StartMenu", Scene);
        Assert.Equal(new[] { 0, 1, 0, 1, 3 }, Flags.Select(k => PlayerPrefs.GetInt(k)));
        m.NewGameNormalAgain("2.Level");
        Host.Frame();
        Assert.Equal("2.Level", Scene);
        Assert.Equal(new[] { 1, 0, 0, 1, 0 }, Flags.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ButtonManagerNewGamesOnTheSwitchStoreAndHardModeRemovesTheSaver()
    {
        World.Start("1.3.StartMenu");
        World.Get<GameManager>("GameManager").nintendoSwitch = true;
        var b = Add<ButtonManager>();
        var saver = Add<hardmodeSaver>();
        Host.Frame();
        // On the switch store, a saved game stops NewGameNormal, and the hardmodeSaver still
        // exists; Unity's bool conversion is false once an object is destroyed.
        SaveManager.SetInt("hasSavedGame", 1);
        b.LanguageJapanese();
        b.NewGameNormal("2.Level");
        Host.Frame();
        Assert.Equal("1.3.StartMenu", Scene);
        Assert.True(saver);
        SaveManager.SetInt("redMaterial", 3);
        // With hasSavedGame cleared, the new game loads and the SaveManager store is wiped to the
        // Flags values with Language 1.
        SaveManager.SetInt("hasSavedGame", 0);
        b.NewGameNormal("2.Level");
        Host.Frame();
        Assert.Equal("2.Level", Scene);
        Assert.Equal(new[] { 1, 0, 0, 1, 0 }, Flags.Select(k => SaveManager.GetInt(k)));
        var m = Menu();
        Host.Frame();
        // A hard-core start through MenuSystem stores hardmode 1 in PlayerPrefs. A hardmodeSaver
        // added afterwards is expected to be gone within two frames.
        m.NewGameHardCore("2.Level");
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("hardmode"));
        saver = Add<hardmodeSaver>();
        Host.Frames(2);
        Assert.False(saver);
        Assert.Empty(Host.errors);
    }

    [Theory, InlineData(false), InlineData(true)]
    public void HardCoreAndStartOverNewGamesKeepTheChosenLanguage(bool sw)
    {
        // Restarts the menu scene for each round and applies the chosen store to GameManager
        // before adding a fresh ButtonManager.
        ButtonManager Buttons()
        {
            Menu();
            World.Get<GameManager>("GameManager").nintendoSwitch = sw;
            var made = Add<ButtonManager>();
            Host.Frame();
            return made;
        }
        int Language()
        {
            // Language reads whichever store sw selects. The expected codes are French 3, Japanese
            // 1 and Spanish 2.
            Host.Frame();
            Assert.Equal("2.Level", Scene);
            return sw ? SaveManager.GetInt("Language", 0) : PlayerPrefs.GetInt("Language");
        }
        Buttons();
        var m = World.Get<MenuSystem>("PanelLanguage");
        m.LanguageFrence();
        m.NewGameHardCore("2.Level");
        Assert.Equal(3, Language());
        var b = Buttons();
        b.LanguageJapanese();
        b.NewGameHardCore("2.Level");
        Assert.Equal(1, Language());
        b = Buttons();
        b.LanguageSpanish();
        b.NewGameNormalAgain("2.Level");
        Assert.Equal(2, Language());
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LanguageChoicesAreStoredShownAndFollowGameManager()
    {
        var m = Menu();
        var gm = World.Get<GameManager>("GameManager");
        var b = Add<ButtonManager>();
        var l = Add<LanguageManager>();
        Host.Frame();
        Assert.True(l.theTextEnglish.activeSelf);
        m.LanguageJapanese();
        Host.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        Assert.True(l.theTextJapanese.activeSelf && !l.theTextEnglish.activeSelf);
        b.LanguageSpanish();
        Host.Frame();
        // The ButtonManager's Spanish choice clears jap and switches LanguageManager's shown text
        // within one frame.
        Assert.True(b.spa && !b.jap && l.theTextSpanish.activeSelf && !l.theTextJapanese.activeSelf);
        // The GameManager call is expected to update the menu's fra and jap flags and the French
        // toggle.
        gm.AAAFrance();
        Host.Frame();
        Assert.True(m.fra && !m.jap && gm.fraToggle.isOn);
        // After switching to the switch store, setting Language 3 there moves LanguageManager to
        // French on the next frame.
        gm.nintendoSwitch = true;
        SaveManager.SetInt("Language", 3);
        Host.Frame();
        Assert.True(l.theTextFrench.activeSelf && !l.theTextSpanish.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void GameManagerStartTakesTheLanguageChosenInThePanel()
    {
        var m = Menu();
        m.LanguageSpanish();
        Host.Frame();
        var gm = World.Get<GameManager>("GameManager");
        // GameManager is expected to pick up the panel's language within one frame, with the
        // matching toggle turned on.
        Assert.True(gm.spago && !gm.enggo && gm.spaToggle.isOn);
        m = Menu();
        m.LanguageFrence();
        Host.Frame();
        gm = World.Get<GameManager>("GameManager");
        Assert.True(gm.frago && !gm.spago && gm.fraToggle.isOn);
    }

    [Fact]
    public void ContinueLoadsTheSavedSceneWithItsBar()
    {
        World.Start("1.3.StartMenu");
        PlayerPrefs.SetInt("hasSavedGame", 1);
        PlayerPrefs.SetString("lastSavedScene", "3.Level");
        PlayerPrefs.SetInt("2.Level", 1);
        var l = Add<loadGame>();
        Host.Frame();
        Assert.True(l.loadBtn.interactable);
        l.LoadGame();
        Host.Frames(4);
        Assert.Equal("3.Level", Scene);
        Assert.Equal("100%", l.progressTxt.text);
        // Continue sets canLoad and isComingFromMenu and resets the 2.Level key from 1 to 0.
        Assert.Equal(new[] { 1, 1, 0 }, new[] { "canLoad", "isComingFromMenu", "2.Level" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ContinueWithoutASaveLeadsToTheMenuFromALevel()
    {
        World.Start();
        var l = Add<loadGame>();
        Host.Frame();
        // In a level with no save the button is still interactable, and Continue leads to the
        // start menu.
        Assert.True(l.loadBtn.interactable);
        l.LoadGame();
        Host.Frames(4);
        Assert.Equal("1.3.StartMenu", Scene);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LevelLoaderFadesLoadsAndTheMatchingLoaderPlacesThePlayer()
    {
        var player = World.Start();
        var ui = World.Get<Image>("UIContinue");
        // The player is parented under Kept. Kept and the shared objects are then marked to
        // survive loads, so the same player is checked in the next scene.
        player.transform.SetParent(new GameObject("Kept").transform);
        foreach (var n in new[] { "Kept", "GameManager", "UIContinue", "AudioManager", "PanelLanguage", "EventSystem" })
            Object.DontDestroyOnLoad(GameObject.Find(n));
        var a = Add<LevelLoader>(player.transform.position);
        a.NextScene = "3.Level";
        a.nextStagePointName = "B";
        // With the fade image clear, five frames still leave 2.Level active. After it is set to
        // black, five more frames reach 3.Level, so the load is expected to wait on that image.
        a.black.color = Color.clear;
        Host.Frames(2);
        Assert.True(ui.enabled);
        // While paused, E must not start the fade. After unpausing, E stores the target point B on
        // the player and starts the fade.
        Host.Frame(KeyCode.Escape);
        Host.Frame();
        Assert.False(ui.enabled);
        Host.Frame(KeyCode.E);
        Assert.False(a.anim.GetBool("Fade"));
        Host.Frame(KeyCode.Escape);
        Host.Frame();
        Assert.True(ui.enabled);
        Host.Frame(KeyCode.E);
        Assert.Equal("B", player.GetComponent<PlayerController>().startPoint);
        Assert.True(a.anim.GetBool("Fade") && !ui.enabled);
        Host.Frames(5);
        Assert.Equal("2.Level", Scene);
        a.black.color = Color.black;
        Host.Frames(5);
        Assert.Equal("3.Level", Scene);
        Assert.Equal(1f, a.slider.value);
        // Two loaders, B at x 30 and C at x 50. The player lands at 30 because its startPoint is
        // B, and it is unparented from Kept after five frames.
        Add<LevelLoader>(new Vector3(30, 0.5f, 0)).thisStagePointName = "B";
        Add<LevelLoader>(new Vector3(50, 0.5f, 0)).thisStagePointName = "C";
        Host.Frame();
        Assert.Equal(30, player.transform.position.x);
        Host.Frames(5);
        Assert.Null(player.transform.parent);
        var s = Add<LevelSelect>();
        s.subwayPointName = "S";
        Host.Frame();
        // LoadLevel(5) loads 4.Credits with the loading screen shown. A LevelSelect whose
        // subwayPointName matches S then places the player at x -20.
        s.LoadLevel(5);
        Host.Frames(4);
        Assert.Equal("4.Credits", Scene);
        Assert.True(s.loadingScreen.activeSelf);
        Add<LevelSelect>(new Vector3(-20, 0.5f, 0)).subwayPointName = "S";
        Host.Frame();
        Assert.Equal(-20, player.transform.position.x);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ButtonManagerLoadsTheNextLevelWithItsBarAndLeaves()
    {
        World.Start("1.3.StartMenu");
        var b = Add<ButtonManager>();
        Host.Frame();
        b.nextLevel();
        Host.Frames(2);
        // After two frames the slider is partway, between 0.3 and 0.7, and two more frames finish
        // loading 2.Level.
        Assert.InRange(b.slider.value, 0.3f, 0.7f);
        Host.Frames(2);
        Assert.Equal("2.Level", Scene);
        World.Start();
        Add<ButtonManager>().menuExit();
        Host.Frame();
        Assert.Equal("1.3.StartMenu", Scene);
        World.Start("4.Credits");
        Add<ButtonManager>().LoadB(5);
        Host.Frame();
        Assert.Equal("1.3.StartMenu", Scene);
        Add<ButtonManager>().ExitGameBtn();
        // Application.quitRequested records the quit request made by ExitGameBtn.
        Assert.True(Application.quitRequested);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PhoneMenuExitsLoadTheMenuAndLoadBHealsAndForgetsRecordedItems()
    {
        var m = Menu("2.Level");
        var gm = World.Get<GameManager>("GameManager");
        var status = World.Get<PlayerStatus>("Player");
        Host.Frame();
        gm.savedItems[0] = "Box";
        status.health = 40;
        // LoadB(4) heals to 100, clears the recorded item and loads the start menu. menuExit is
        // expected to hide the phone pop-up and do the same.
        m.LoadB(4);
        Host.Frame();
        Assert.Equal(100, status.health);
        Assert.Null(gm.savedItems[0]);
        Assert.Equal("1.3.StartMenu", Scene);
        m = Menu("2.Level");
        Host.Frame();
        m.menuExit();
        Host.Frame();
        Assert.False(m.popUpMenuPhone.activeSelf);
        Assert.Equal("1.3.StartMenu", Scene);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void OnlyTheFirstKeptObjectSurvivesLoadsAndCreditsKeepTheirButton()
    {
        World.Start("4.Credits");
        // The private static GameManagerExists is reset by reflection, so the object added next
        // counts as the first.
        typeof(DontDestroyOnLoad).GetField("GameManagerExists", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        var first = Add<DontDestroyOnLoad>();
        var c = Add<CreditsScript>();
        Host.Frame();
        // Selection is cleared. On the next frame CreditsScript is expected to select creditBtn
        // again.
        EventSystem.current.SetSelectedGameObject(null);
        Host.Frame();
        Assert.Equal(c.creditBtn, Selected);
        // After loading build index 2, a second DontDestroyOnLoad is expected to destroy itself
        // while the first survives.
        SceneManager.LoadScene(2);
        Host.Frame();
        var copy = Add<DontDestroyOnLoad>();
        Host.Frames(2);
        Assert.True(first && !copy);
        Assert.Empty(Host.errors);
    }
}
