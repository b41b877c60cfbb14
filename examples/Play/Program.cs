using System;
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part. It builds what a level scene holds that the scripts look up
/// by name, runs frames with the keys typed on standard input, and prints what the game did.
/// </summary>
public static class Play
{
    public static readonly string[] Scenes = { "0.Splash", "1.1.Splash", "1.3.StartMenu", "2.Level", "3.Level", "4.Credits" };

    static readonly string[] Images = { "UIContinue", "UIDoor", "UIGlass", "UITablet", "UIStairs", "UISpeak", "UIPhone", "UILadder", "UIHide", "UIGoUnder", "UIElevator", "UIClimb" };
    static readonly string[] Texts = { "SpinnerTxtBronze", "SpinnerTxtBlack", "SpinnerTxtYellow", "SpinnerTxtRed", "SpinnerTxtGreen", "WeaponText", "UsbText" };
    static readonly string[] Sprites = { "IsidisBasinKnifeSP", "HellasBasinHandGunSP", "HellasBasinSilencerSP", "HellasBasinSilencerAim", "UtopiaShootGunSP", "ArgyreBasinRifleSP" };

    /// <summary>
    /// Builds a level: managers, UI, the player standing on the ground at the origin. Objects are
    /// made inactive, their scene references filled, then woken together, as a scene loads.
    /// </summary>
    public static GameObject Setup(string scene = "2.Level")
    {
        Host.buildScenes = Scenes;
        Host.Open(scene);
        LayerMask.names[8] = "LevelGeometry";
        LayerMask.names[9] = "OneWayPlatform";
        LayerMask.names[10] = "MovingPlatform";
        LayerMask.names[11] = "CollapsablePlatform";
        LayerMask.names[15] = "Enemy";
        var made = new List<GameObject>();
        GameObject Make(string name, params Type[] components)
        {
            var go = new GameObject(name);
            go.SetActive(false);
            foreach (var type in components) go.AddComponent(type);
            made.Add(go);
            return go;
        }

        Make("EventSystem", typeof(EventSystem));
        foreach (var n in Images) Make(n, typeof(Image));
        foreach (var n in Texts) Make(n, typeof(Text));
        foreach (var n in Sprites) Make(n, typeof(SpriteRenderer));
        Make("DeathPanel");

        var audio = Make("AudioManager", typeof(AudioManager)).GetComponent<AudioManager>();
        audio.audioSrc = audio.GetComponent<AudioSource>();
        audio.SFX = Clips("SFX", 67);
        audio.ScareEffects = Clips("Scare", 36);

        var gm = Make("GameManager", typeof(GameManager)).GetComponent<GameManager>();
        gm.savedItems = new string[1000];
        Make("PanelLanguage", typeof(MenuSystem));

        var ground = Make("Ground", typeof(BoxCollider2D));
        ground.layer = 8;
        ground.transform.position = new Vector3(0, -1, 0);
        ground.GetComponent<BoxCollider2D>().size = new Vector2(200, 1);

        var player = Make("Player", typeof(CharacterController2D), typeof(PlayerController), typeof(PlayerStatus));
        player.tag = "Player";
        player.GetComponent<BoxCollider2D>().size = new Vector2(1, 2);
        player.transform.position = new Vector3(0, 0.5f, 0);
        player.GetComponent<CharacterController2D>().platformMask = player.GetComponent<PlayerController>().layerMask = 1 << 8 | 1 << 9 | 1 << 10 | 1 << 11;

        foreach (var go in made) Host.Fill(go);
        foreach (var go in made) go.SetActive(true);
        return player;
    }

    static AudioClip[] Clips(string prefix, int count) =>
        Enumerable.Range(0, count).Select(i => new AudioClip { name = prefix + i }).ToArray();

    static readonly Dictionary<string, KeyCode> Words = new Dictionary<string, KeyCode>
    {
        ["esc"] = KeyCode.Escape, ["shift"] = KeyCode.LeftShift, ["ctrl"] = KeyCode.LeftControl, ["space"] = KeyCode.Space,
    };

    /// <summary>
    /// Each line of standard input holds keys to hold and, last, how many frames to hold them:
    /// "d 50" walks right for 50 frames, "esc" presses Escape for one frame, "- 10" waits 10 frames.
    /// </summary>
    public static void Main()
    {
        Debug.output = line => Console.WriteLine("log: " + line);
        var player = Setup();
        var gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        var audio = GameObject.Find("AudioManager").GetComponent<AudioSource>();
        string last = "";
        int heard = 0;
        Console.WriteLine("keys then frames, e.g. \"d 50\", \"esc\", \"- 10\"; an empty line or end of input quits");
        string input;
        while (!string.IsNullOrWhiteSpace(input = Console.ReadLine()) && !Application.quitRequested)
        {
            var words = input.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
            int frames = int.TryParse(words.Last(), out int n) ? n : 1;
            var named = words.Where(w => w != "-" && !int.TryParse(w, out _)).ToList();
            string unknown = named.FirstOrDefault(w => !Words.ContainsKey(w.ToLowerInvariant()) && !Enum.TryParse<KeyCode>(w, true, out _));
            if (unknown != null) { Console.WriteLine($"\"{unknown}\" is not a key"); continue; }
            var keys = named.Select(w => Words.TryGetValue(w.ToLowerInvariant(), out var k) ? k : Enum.Parse<KeyCode>(w, true)).ToArray();
            for (int i = 0; i < frames; i++)
            {
                Host.Frame(keys);
                var status = player ? player.GetComponent<PlayerStatus>() : null;
                string now = $"scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}, player {(player ? player.transform.position.ToString() : "gone")}, "
                    + $"health {(status ? status.health : 0)}, paused {(gm ? gm.GameIsPaused : false)}, phone open {(gm ? gm.animator.GetBool("IsOpen") : false)}, "
                    + $"selected {EventSystem.current?.currentSelectedGameObject?.name ?? "none"}";
                if (now != last) Console.WriteLine($"frame {Time.frameCount}: {now}");
                last = now;
                for (; heard < audio.played.Count; heard++) Console.WriteLine($"frame {Time.frameCount}: sound {audio.played[heard].name}");
            }
        }
    }
}
