/*
 * Tests for puzzle, trigger and prompt scripts. Each test starts a world with a player, places the
 * script under test as a trigger zone at the player's position through Put, steps frames through
 * Host, and asserts on object state, GameManager counters, PlayerPrefs keys and played audio
 * clips. Press, Type, Heard and Shown wrap the frame stepping and lookups that the tests share.
 * Moving a zone to Far and back makes the following frames see the player leave and re-enter. Most
 * tests finish by requiring Host.errors to be empty.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests
{
    /// <summary>
    /// A point 50 units along x, far enough that a unit-sized zone moved there no longer overlaps
    /// the player.
    /// </summary>
    static readonly Vector3 Far = new Vector3(50, 0, 0);

    /// <summary>A trigger zone with the script T over the player, its references filled, then woken.</summary>
    static T Put<T>(GameObject player, Action<T> set = null) where T : MonoBehaviour =>
        World.Make<T>(typeof(T).Name, player.transform.position, c =>
        {
            // The collider exists because typeof(BoxCollider2D) is passed to World.Make as an
            // extra component, so it can be fetched here.
            var box = c.GetComponent<BoxCollider2D>();
            box.isTrigger = true;
            // A trigger of unit size at the player's own position overlaps the player from the
            // first frame.
            box.size = Vector2.one;
            // The caller's setup runs last, so it can override the collider settings or the
            // position. A null set skips it.
            set?.Invoke(c);
        }, typeof(BoxCollider2D));

    /// <summary>
    /// Looked up by name on every use instead of being cached in a field.
    /// </summary>
    static GameManager Gm => World.Get<GameManager>("GameManager");
    /// <summary>
    /// Counts entries in the AudioManager source's played list with that clip name. Tests use it to
    /// check that a sound played exactly once, e.g. SFX26 is still 1 after a second press on an
    /// open locker.
    /// </summary>
    static int Heard(string clip) => World.Get<AudioSource>("AudioManager").played.Count(c => c.name == clip);
    /// <summary>
    /// Reads Image.enabled, the prompt's visibility, rather than whether its GameObject is active.
    /// </summary>
    static bool Shown(string image) => World.Get<Image>(image).enabled;
    /// <summary>
    /// One frame with the keys, then one with none, so two Press calls in a row are two separate
    /// presses and not one held key.
    /// </summary>
    static void Press(params KeyCode[] keys) { Host.Frame(keys); Host.Frame(); }
    static void Type(PinCode pin, string code)
    {
        // Each character d calls the parameterless method named "button" + d by reflection, so
        // "12" calls button1 and then button2. A character with no matching method makes GetMethod
        // return null, and Invoke then throws a NullReferenceException.
        foreach (var d in code) typeof(PinCode).GetMethod("button" + d).Invoke(pin, null);
        // One extra frame after the digits lets the pin script react to the complete entry.
        Host.Frame();
    }

    /// <summary>
    /// Runs the full flow: prompt, HUD, correct code, rewards and closing.
    /// </summary>
    [Fact]
    public void RightPinCodeOpensTheValveCountsOnceAndGivesRewards()
    {
        var player = World.Start();
        // The script refers to itself through thePinCode, the code is 1234, and itemCombo1 is
        // switched on for the pickItem calls below.
        var pin = Put<PinCode>(player, p => { p.thePinCode = p; p.correctCode = "1234"; p.itemCombo1 = true; });
        // Two frames let the zone register the player inside before the prompt is checked.
        Host.Frames(2);
        Assert.True(Shown("UIGlass"));
        Press(KeyCode.E);
        Assert.True(pin.pinCodeHUD.activeSelf);
        Assert.True(player.GetComponent<PlayerController>().playerStop);
        Type(pin, "1234");
        // The test expects both open valves to show within three frames of the correct code, with
        // the puzzle brain count and its PlayerPrefs key at 1 and SFX43 played once.
        Host.Frames(3);
        Assert.True(pin.smallOpenValve.activeSelf && pin.bigOpenValve.activeSelf);
        Assert.False(pin.smallClosedValve.activeSelf || pin.bigClosedValve.activeSelf);
        Assert.Equal(1, Gm.PuzzleBrainCounter);
        Assert.Equal(1, PlayerPrefs.GetInt("puzzleBrainMaterialTemp"));
        Assert.Equal(1, Heard("SFX43"));
        // Picking items 1 and 3 is expected to give one level card and one black material and to
        // store 101 under PinCodeItemsTemp.
        pin.pickItem1();
        pin.pickItem3();
        Assert.Equal(1, Gm.LevelCardCounter);
        Assert.Equal(1, Gm.BlackMaterialCounter);
        Assert.Equal(101, PlayerPrefs.GetInt("PinCodeItemsTemp"));
        // X is expected to close the HUD and release the player.
        Press(KeyCode.X);
        Assert.False(pin.pinCodeHUD.activeSelf);
        Assert.False(player.GetComponent<PlayerController>().playerStop);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PinCodeIgnoresActionWhilePausedAndResetsOnAWrongCodeOrOnLeaving()
    {
        var player = World.Start();
        var pin = Put<PinCode>(player, p => p.thePinCode = p);
        Host.Frames(2);
        // Escape pauses the game. While paused the prompt is hidden and E must not open the HUD.
        Press(KeyCode.Escape);
        Assert.True(Gm.GameIsPaused);
        Assert.False(Shown("UIGlass"));
        Press(KeyCode.E);
        Assert.False(pin.pinCodeHUD.activeSelf);
        // A second Escape unpauses, and only then does E open the HUD.
        Press(KeyCode.Escape);
        Press(KeyCode.E);
        Assert.True(pin.pinCodeHUD.activeSelf);
        // No correctCode is set here. The entry 1211 is rejected and cleared back to "" and 0
        // digits once four digits are in, while 1111 below is accepted.
        Type(pin, "1211");
        Assert.Equal(("", 0), (pin.playerCode, pin.totalDigits));
        Assert.False(pin.thisValveIsHacked);
        // Two digits are typed, then the zone moves away for one frame and back for one frame
        // before the full code is typed.
        Type(pin, "11");
        pin.transform.position = Far;
        Host.Frame();
        pin.transform.position = player.transform.position;
        Host.Frame();
        Type(pin, "1111");
        Assert.True(pin.thisValveIsHacked);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void EveryValveSeedsItsRewardsFromTheSaveOnTheScenesFirstLoad()
    {
        var player = World.Start();
        // Two valves whose store keys are built from their names, e.g. ValveAItems and
        // ValveAItemsTemp.
        var valves = new[] { Put<PinCode>(player, p => p.name = "ValveA"), Put<PinCode>(player, p => p.name = "ValveB") };
        foreach (var v in valves)
        {
            // The saved value (100) and the temp value (111) differ, so the assertion can tell
            // whether the temp key was overwritten from the saved one.
            PlayerPrefs.SetInt(v.name + "Items", 100);
            PlayerPrefs.SetInt(v.name + "ItemsTemp", 111);
        }
        Host.Frame();
        // After one frame each temp key equals its saved value, and the 2.Level key is expected to
        // read 1.
        Assert.All(valves, v => Assert.Equal(100, PlayerPrefs.GetInt(v.name + "ItemsTemp")));
        Assert.Equal(1, PlayerPrefs.GetInt("2.Level"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PuzzleDoorsActOnlyOnceTheirProgressIsReached()
    {
        var player = World.Start();
        // One PuzzleDoor has all four door kinds switched on, so the single object answers every
        // open call in OpenAll.
        var door = Put<PuzzleDoor>(player, d => { d.examinObject = d; d.sheterDoor = d.gondolaDoor = d.subwayDoor = d.specialElevator = true; });
        var gm = Gm;
        Host.Frames(2);
        for (int i = 0; i < 5; i++) { gm.Puzzle6Counter++; if (i < 3) gm.Puzzle2Counter++; if (i < 2) gm.Puzzle5Counter++; }
        Press(KeyCode.E);
        Assert.True(door.examineImage.activeSelf);
        // E opens the close-up and sets startButtonSecret as the EventSystem's selected object.
        Assert.Equal(door.startButtonSecret, EventSystem.current.currentSelectedGameObject);
        void OpenAll() { door.OpenDoorShelter(); door.OpenDoorGondola(); door.OpenDoorSubway(); door.ScrewAnimation(); door.GoDownSecretElevator(); }
        OpenAll();
        // With the counters short, each of the five calls plays SFX66 once, for 5 in total, and
        // none sets its open bool or shows the open sprite.
        Assert.Equal(5, Heard("SFX66"));
        Assert.DoesNotContain(new[] { "OpenShelter", "OpenGondola", "OpenSubway", "OpenHatch" }, door.doorAnimation.GetBool);
        Assert.False(door.spriteOpen.activeSelf);
        Press(KeyCode.X);
        Assert.False(door.examineImage.activeSelf);
        gm.Puzzle2Counter++; gm.Puzzle4Counter++; gm.Puzzle5Counter++; gm.Puzzle6Counter++;
        Press(KeyCode.E);
        OpenAll();
        // The count stays at 5, so once the counters are reached no call plays SFX66 again.
        Assert.Equal(5, Heard("SFX66"));
        Assert.True(new[] { "OpenShelter", "OpenGondola", "OpenSubway", "OpenHatch" }.All(door.doorAnimation.GetBool));
        Assert.True(door.spriteOpen.activeSelf && !door.spriteClosed.activeSelf);
        Assert.Equal(7, gm.Puzzle6Counter);
        Assert.Equal(1, Heard("SFX29"));
        float y = player.transform.position.y;
        // A floor collider on layer 8 at y = -13.6 gives the descent a surface to stop on.
        var shaft = new GameObject("Shaft") { layer = 8 };
        shaft.transform.position = new Vector3(0, -13.6f, 0);
        shaft.AddComponent<BoxCollider2D>().size = new Vector2(10, 1);
        // After 171 frames the player is expected to be between 12 and 13 units below the starting
        // height, with the close-up closed, movement free and pausing allowed again.
        Host.Frames(171);
        Assert.InRange(player.transform.position.y, y - 13, y - 12);
        Assert.False(door.examineImage.activeSelf || player.GetComponent<PlayerController>().playerStop);
        Assert.True(gm.canPause);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LockerOpensOnActionShowsItsItemAndIsRecordedOnce()
    {
        var player = World.Start();
        var locker = Put<OpenScript>(player);
        // The item is hidden first, so its becoming active after five frames shows that the
        // opening revealed it.
        locker.itemInside.SetActive(false);
        Host.Frames(2);
        Press(KeyCode.E);
        Assert.True(locker.lockerAnimator.GetBool("OpenMode"));
        Assert.Equal(1, Heard("SFX26"));
        Host.Frames(5);
        Assert.True(locker.itemInside.activeSelf);
        // A second E on the open locker plays no further SFX26, and the locker is recorded once:
        // savedCounter is 1, its name is in savedItems[0] and its itemInside key is 1.
        Press(KeyCode.E);
        Assert.Equal(1, Heard("SFX26"));
        Assert.Equal(1, Gm.savedCounter);
        Assert.Equal(locker.name, Gm.savedItems[0]);
        Assert.Equal(1, PlayerPrefs.GetInt(locker.name + "itemInside"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void LockerPromptIsHiddenAndActionIgnoredWhilePaused()
    {
        var player = World.Start();
        var locker = Put<OpenScript>(player);
        Host.Frames(2);
        Assert.True(Shown("UIGlass"));
        Press(KeyCode.Escape);
        Assert.False(Shown("UIGlass"));
        Press(KeyCode.E);
        // While paused, neither openMode nor the animator bool may change.
        Assert.False(locker.openMode || locker.lockerAnimator.GetBool("OpenMode"));
        Press(KeyCode.Escape);
        Press(KeyCode.E);
        Assert.True(locker.lockerAnimator.GetBool("OpenMode"));
    }

    [Fact]
    public void ExamineOpensAndClosesItsCloseUpAndDoorOpensOnF()
    {
        var player = World.Start();
        var pc = player.GetComponent<PlayerController>();
        // The close-up zone and a door zone both overlap the player.
        var ex = Put<ExamineScript>(player, e => e.examinObject = e);
        var door = Put<DoorScript>(player);
        Host.Frames(2);
        Press(KeyCode.E);
        Assert.True(ex.examineImage.activeSelf && pc.playerStop);
        // Pausing is blocked and SFX18 plays once while the close-up is open.
        Assert.False(Gm.canPause);
        Assert.Equal(1, Heard("SFX18"));
        float x = player.transform.position.x;
        // Ten frames holding D must leave x unchanged while playerStop is set.
        Host.Frames(10, KeyCode.D);
        Assert.Equal(x, player.transform.position.x);
        Press(KeyCode.X);
        Assert.False(ex.examineImage.activeSelf || pc.playerStop);
        // After X closes the close-up, the overlapping door's prompt is shown. F opens it and
        // deactivates doorBoxCOllider.
        Assert.True(Shown("UIDoor"));
        Press(KeyCode.F);
        Assert.True(door.lockerAnimator.GetBool("OpenMode"));
        Assert.False(door.doorBoxCOllider.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void PopUpShowsItsTutorialUntilClosedAndHintsWhileInside()
    {
        var player = World.Start();
        // Three popups: a tutorial on the player, a hint zone with both hint flags, and a tutorial
        // placed at Far.
        var tut = Put<PopUpUI>(player, p => p.tutorial = true);
        var hint = Put<PopUpUI>(player, p => p.goUnderUI = p.hidingUI = true);
        var away = Put<PopUpUI>(player, p => { p.tutorial = true; p.transform.position = Far; });
        // The far tutorial's info is hidden first, so it staying hidden shows that it never
        // activated.
        away.tutorialInfo.SetActive(false);
        World.Zone("Enemy", Far, Vector2.one);
        Host.Frames(3);
        Assert.False(away.tutorialInfo.activeSelf);
        Assert.True(tut.tutorialInfo.activeSelf);
        Assert.True(Shown("UIGoUnder") && Shown("UIHide"));
        // Two X presses close the tutorial, which is then recorded once in savedItems.
        Press(KeyCode.X);
        Press(KeyCode.X);
        Assert.False(tut.tutorialInfo.activeSelf);
        Assert.Equal(1, Gm.savedCounter);
        Assert.Equal(tut.name, Gm.savedItems[0]);
        // Moving the hint zone away hides both hint images within a single frame.
        hint.transform.position = Far;
        Host.Frame();
        Assert.False(Shown("UIGoUnder") || Shown("UIHide"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TalkTreePicksTheSceneFromThePuzzleCounters()
    {
        var player = World.Start();
        var tt = Put<TalkTree>(player);
        // puzzle6Temp 5 with puzzle4Temp 1 selects saving Jill and killing Nanny. Changing them to
        // 4 and 2 flips both choices after one frame, so the counters are read again while the
        // scene runs.
        PlayerPrefs.SetInt("puzzle6Temp", 5);
        PlayerPrefs.SetInt("puzzle4Temp", 1);
        Host.Frames(2);
        Assert.True(tt.saveSituationJill.activeSelf && tt.killSituationNanny.activeSelf);
        Assert.False(tt.killSituationJill.activeSelf || tt.saveSituationNanny.activeSelf);
        PlayerPrefs.SetInt("puzzle6Temp", 4);
        PlayerPrefs.SetInt("puzzle4Temp", 2);
        Host.Frame();
        Assert.False(tt.saveSituationJill.activeSelf || tt.killSituationNanny.activeSelf);
        Assert.True(tt.killSituationJill.activeSelf && tt.saveSituationNanny.activeSelf);
    }

    [Fact]
    public void WallShowsTheFirstNMessagesForACountOfN()
    {
        var player = World.Start();
        var msgs = Enumerable.Range(0, 19).Select(i => new GameObject("m" + i)).ToArray();
        // The 19 message objects are written into the private field messageObjects by reflection.
        Put<AddWallMessage>(player, w => typeof(AddWallMessage).GetField("messageObjects", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(w, msgs));
        Host.Frames(2);
        Assert.DoesNotContain(msgs, m => m.activeSelf);
        // For n of 3, 18 and 19, TakeWhile counts the unbroken run of active objects from the
        // start and Count counts all active ones. Both must equal n, so exactly the first n are
        // shown with no gaps; 19 is the whole array.
        foreach (var n in new[] { 3, 18, 19 })
        {
            SaveManager.SetInt("messageWall", n);
            Host.Frame();
            Assert.Equal(n, msgs.TakeWhile(m => m.activeSelf).Count());
            Assert.Equal(n, msgs.Count(m => m.activeSelf));
        }
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ScareTriggerPlaysOnceAndIsRecorded()
    {
        var player = World.Start();
        var scare = Put<triggerScript>(player, t => t.hangingPeople = true);
        // After three frames the scare has opened and disabled its collider, so moving away and
        // back must not replay it: Scare1 is heard once and the scare is recorded once.
        Host.Frames(3);
        Assert.True(scare.animator.GetBool("OpenMode"));
        Assert.False(scare.GetComponent<BoxCollider2D>().enabled);
        scare.transform.position = Far;
        Host.Frame();
        scare.transform.position = player.transform.position;
        Host.Frames(3);
        Assert.Equal(1, Heard("Scare1"));
        Assert.Equal(1, Gm.savedCounter);
        Assert.Equal(scare.name, Gm.savedItems[0]);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void CounterSuicideAndFadeReactToThePlayer()
    {
        var player = World.Start();
        var counter = Put<counterScript>(player);
        // Two Suicide zones: one with suicide set and one with creditScene set.
        var duck = Put<Suicide>(player, s => s.suicide = true);
        var credit = Put<Suicide>(player, s => s.creditScene = true);
        var fade = Put<FadeOutIn>(player);
        Host.Frames(2);
        Assert.True(counter.animator.GetBool("OpenMode"));
        Assert.False(duck.animator.GetBool("OpenMode") || fade.rend.enabled);
        // Ten rounds of E then F are expected to switch the counter into DinoMode and not
        // ExperimentMode.
        for (int i = 0; i < 10; i++) { Press(KeyCode.E); Press(KeyCode.F); }
        Assert.True(counter.animator.GetBool("DinoMode"));
        Assert.False(counter.animator.GetBool("ExperimentMode"));
        // Holding S for three frames opens the suicide zone.
        Host.Frames(3, KeyCode.S);
        Assert.True(duck.animator.GetBool("OpenMode"));
        // Moving the counter, credit and fade zones away makes the player leave them. Credit then
        // opens, the counter closes and the fade renderer turns on.
        foreach (var c in new Component[] { counter, credit, fade }) c.transform.position = Far;
        Host.Frames(2);
        Assert.True(credit.animator.GetBool("OpenMode"));
        Assert.False(counter.animator.GetBool("OpenMode"));
        Assert.True(fade.rend.enabled);
        Assert.Empty(Host.errors);
    }
}
