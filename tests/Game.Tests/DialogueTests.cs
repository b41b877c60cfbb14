/*
 * Drives talk zones, text boxes and phone calls through key presses and frame counts, then reads
 * the shown text back. Each language has its own three-line file whose lines carry its prefix, so
 * the text on screen shows which file was chosen. Here stored languages 1, 2 and 3 are expected to
 * give the Japanese, Spanish and French files. A missing file falls back to the box's own lines.
 * Typing is checked by seeing a partial line first and the whole line some frames later.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DialogueTests
{
    /// <summary>
    /// The lines are prefix0, prefix1 typed and prefix2, and the longer middle line is the one used
    /// to catch typing in progress.
    /// </summary>
    static TextAsset Lines(string lang) => new TextAsset($"{lang}0\n{lang}1 typed\n{lang}2");

    static TextBoxManager Box() => World.Make<TextBoxManager>("TextBox", Vector3.zero, b => b.textFile = Lines("box"));

    static ActivateTextAtLine Talk(GameObject player, System.Action<ActivateTextAtLine> set) =>
        World.Make<ActivateTextAtLine>("CallZone", player.transform.position + Vector3.right * 20, z =>
        {
            z.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            (z.theText, z.theTextJapanese, z.theTextSpanish, z.theTextFrence) = (Lines("en"), Lines("ja"), Lines("es"), Lines("fr"));
            (z.startLine, z.endLine) = (1, 2);
            set(z);
        });

    /// <summary>
    /// The key is held for one frame, then a frame passes without it, so the next Press counts as a
    /// new press.
    /// </summary>
    static void Press(KeyCode key = KeyCode.E) { Host.Frame(key); Host.Frame(); }

    static AudioSource Audio => World.Get<AudioSource>("AudioManager");

    [Fact]
    public void TalkingInTheStoredLanguageTypesEachLineLocksThePlayerAndRecordsTheCall()
    {
        var player = World.Start();
        var gm = World.Get<GameManager>("GameManager");
        PlayerPrefs.SetInt("Language", 2);
        var box = Box();
        var zone = Talk(player, z => z.phoneCall = true);
        Host.Frame();
        zone.transform.position = player.transform.position;
        Host.Frame();
        Assert.True(World.Get<Image>("UIPhone").enabled);
        Press();
        Assert.Equal("SFX3", Audio.played.Last().name);
        Assert.True(box.isActive && box.animator.GetBool("IsOpen"));
        // Right after the press only part of es1 typed is shown, so the line is typed out over
        // frames.
        Assert.StartsWith("e", box.theText.text);
        Assert.NotEqual("es1 typed", box.theText.text);
        Host.Frames(10);
        Assert.Equal("es1 typed", box.theText.text);
        var at = player.transform.position;
        // Holding D and then pressing Escape mid-talk must neither move the player nor pause the
        // game.
        Host.Frames(5, KeyCode.D);
        Press(KeyCode.Escape);
        Assert.Equal(at, player.transform.position);
        Assert.False(gm.GameIsPaused);
        Press();
        Host.Frames(5);
        Assert.Equal("es2", box.theText.text);
        Press();
        // After the last line the box closes and the player is free again. Pausing is allowed, the
        // zone's name is recorded in savedItems and its trigger is switched off.
        Assert.False(box.isActive || box.animator.GetBool("IsOpen") || player.GetComponent<PlayerController>().playerStop);
        Assert.True(gm.canPause);
        Assert.Contains("CallZone", gm.savedItems);
        Assert.False(zone.GetComponent<BoxCollider2D>().enabled);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void APressWhileTypingShowsTheWholeLineAndAnUnsetLanguageFallsBackToTheLoadedLines()
    {
        var player = World.Start();
        PlayerPrefs.SetInt("Language", 1);
        var box = Box();
        // Japanese is stored but the zone's Japanese file is cleared, so the box's own lines are
        // expected.
        Talk(player, z => z.transform.position = player.transform.position).theTextJapanese = null;
        Host.Frame();
        Press();
        Press();
        Assert.Equal("box1 typed", box.theText.text);
        Assert.Equal(1, box.currentLine);
        Press();
        Host.Frames(5);
        Assert.Equal("box2", box.theText.text);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void APhoneCallOpensInTheStoredLanguageMovesOnAndClosesToFinishedConversation()
    {
        World.Start();
        var gm = World.Get<GameManager>("GameManager");
        PlayerPrefs.SetInt("Language", 3);
        PlayerPrefs.SetInt("lvlCardTemp", 1);
        var box = World.Make<PhoneTxtManager>("PhoneBox", Vector3.zero);
        var call = World.Make<ActivatePhoneTxtLine>("Call", Vector3.zero, c =>
        {
            (c.theText, c.theTextJapanese, c.theTextSpanish, c.theTextFrench) = (Lines("en"), Lines("ja"), Lines("es"), Lines("fr"));
            (c.startLine, c.endLine) = (0, 2);
        });
        Host.Frame();
        Press(KeyCode.Escape);
        Press(KeyCode.R);
        Assert.True(gm.phonecallPage);
        call.Reload();
        Host.Frames(5);
        Assert.Equal("fr0", box.theText.text);
        Assert.True(call.characterImage.enabled);
        Press();
        Host.Frames(15);
        Assert.Equal("fr1 typed", box.theText.text);
        // X ends the call, handing the selection to the finished-conversation object and hiding
        // the character picture.
        Press(KeyCode.X);
        Assert.Same(call.finishedConversation, EventSystem.current.currentSelectedGameObject);
        Assert.False(call.characterImage.enabled);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ATalkPlaysItsVoiceButNoCallCueAndARecordedCallStaysOff()
    {
        var player = World.Start();
        // Done is stored as 1, and the second zone is named Done, so that zone is expected to
        // start with its trigger off.
        PlayerPrefs.SetInt("Done", 1);
        var box = Box();
        Talk(player, z => (z.transform.position, z.talking, z.diana) = (player.transform.position, true, true));
        var done = Talk(player, z => z.name = "Done");
        Host.Frame();
        Assert.True(World.Get<Image>("UISpeak").enabled);
        // Entering the talk zone plays only SFX53, and the E press after it adds no further sound.
        Assert.Equal("SFX53", Audio.played.Single().name);
        Press();
        Assert.True(box.isActive);
        Assert.Single(Audio.played);
        Host.Frames(12);
        Assert.Equal("en1 typed", box.theText.text);
        Assert.False(done.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void MessageButtonsTakeTheSelectionAndTheImporterSplitsLines()
    {
        World.Start();
        var mm = World.Make<MessageManager>("Messages", Vector3.zero);
        var picked = typeof(MessageManager).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Select(m => { m.Invoke(mm, null); return EventSystem.current.currentSelectedGameObject; });
        // Every public field's value is a button, and each declared public method must select one
        // of them. The two sets must match, with 24 different buttons.
        var buttons = typeof(MessageManager).GetFields().Select(f => f.GetValue(mm));
        Assert.Equal(buttons.ToHashSet(), picked.ToHashSet<object>());
        Assert.Equal(24, buttons.Distinct().Count());
        var imp = World.Make<TextImporter>("Importer", Vector3.zero, t => t.textFile = Lines("en"));
        Host.Frame();
        Assert.Equal(new[] { "en0", "en1 typed", "en2" }, imp.textLines);
    }
}
