/*
 * Checks the game's sound hooks by reflection, invoking each public parameterless method a
 * component declares and reading the AudioManager source's played list. The zone test moves a
 * music trigger on and off the player and samples playing state and volume after set frame counts.
 * The rotator test reads the angles after 50 frames.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class AudioTests
{
    static T Add<T>(Vector3 at) where T : Component => World.Make<T>(typeof(T).Name, at);

    static AudioSource Src => World.Get<AudioSource>("AudioManager");

    /// <summary>
    /// Each method is invoked in turn, and only the clips added during that call are taken. Single
    /// throws if a call plays none or several, so every method must play exactly one clip.
    /// </summary>
    static AudioClip[] CallAll(object target) =>
        target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.GetParameters().Length == 0)
            .Select(m => { int n = Src.played.Count; m.Invoke(target, null); return Src.played.Skip(n).Single(); }).ToArray();

    [Fact]
    public void EachSoundPlaysItsOwnClipAtItsVolumeAndAnUnsetClipPlaysNothing()
    {
        World.Start();
        var am = World.Get<AudioManager>("AudioManager");
        Host.Frame();
        am.SetVolumeSFX(0.5f);
        am.SetVolumeScare(0.25f);
        Host.Frame();
        // This walk matches CallAll, but it pairs each last clip with the effective volume, the
        // source volume times the last play's scale, for comparison with 0.5 or 0.25.
        var played = am.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => m.GetParameters().Length == 0)
            .Select(m => { m.Invoke(am, null); return (clip: Src.played.Last(), scale: Src.volume * Src.lastVolumeScale); }).ToList();
        Assert.All(played, p => Assert.Equal(am.SFX.Contains(p.clip) ? 0.5f : 0.25f, p.scale));
        Assert.Equal(am.SFX.Concat(am.ScareEffects).ToHashSet(), played.Select(p => p.clip).ToHashSet());
        // There is one entry per invoked method, so the manager must declare exactly 103 of them.
        Assert.Equal(67 + 36, played.Count);
        // With that clip cleared, pickUpCall must play nothing, and the played list stays at 103
        // entries.
        am.SFX[3] = null;
        am.pickUpCall();
        Assert.Equal(103, Src.played.Count);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AnimationEventsForwardToTheirSounds()
    {
        World.Start();
        var music = Add<MusicScrpit>(Vector3.zero);
        var suicide = Add<Suicide>(Vector3.right * 20);
        Host.Frame();
        Assert.Equal(33, CallAll(music).Distinct().Count());
        Assert.Equal(new[] { "Scare12", "SFX35", "SFX36" }, CallAll(suicide).Select(c => c.name));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ZoneMusicStartsOnEntryAndFadesOutAfterLeaving()
    {
        var player = World.Start();
        AudioSource Zone()
        {
            var z = Add<MusicManager>(Vector3.right * 20);
            z.gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
            var s = z.GetComponent<AudioSource>();
            (s.clip, s.volume) = (new AudioClip(), 0.8f);
            return s;
        }
        var src = Zone();
        // Leaving a zone that was never entered must start nothing and keep the volume at 0.8.
        src.GetComponent<MusicManager>().OnTriggerExit2D(player.GetComponent<Collider2D>());
        Host.Frames(10);
        Assert.False(src.isPlaying);
        Assert.Equal(0.8f, src.volume);
        src = Zone();
        src.transform.position = player.transform.position;
        Host.Frame();
        Assert.True(src.isPlaying);
        src.transform.position = Vector3.right * 20;
        // After 50 frames outside, the music still plays at roughly half of 0.8, partway through
        // its fade. Re-entering restores 0.8, and a full 102 frames outside stops it with the
        // volume reset.
        Host.Frames(50);
        Assert.True(src.isPlaying);
        Assert.InRange(src.volume, 0.35f, 0.45f);
        src.transform.position = player.transform.position;
        Host.Frames(102);
        Assert.True(src.isPlaying);
        Assert.Equal(0.8f, src.volume);
        src.transform.position = Vector3.right * 20;
        Host.Frames(102);
        Assert.False(src.isPlaying);
        Assert.Equal(0.8f, src.volume);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void RotatorsTurnAndRotateTowardsFacesItsTarget()
    {
        var player = World.Start();
        var r1 = Add<rotator>(Vector3.zero);
        var r2 = Add<rotator2>(Vector3.zero);
        var look = Add<RotateTowards>(Vector3.zero);
        look.target = new GameObject("Target").transform;
        // The target is 5 away at (3, 4), so facing it gives a right vector of (3/5, 4/5), that is
        // (0.6, 0.8).
        look.target.position = new Vector3(3, 4, 0);
        var lamp = Add<RotateTowards>(Vector3.zero);
        lamp.target = player.transform;
        // The lamp is 5 above the player, so facing down makes its right vector (0, -1).
        lamp.transform.position = player.transform.position + Vector3.up * 5;
        Host.Frames(50);
        Assert.Equal(45f, r1.transform.eulerAngles.z, 2);
        Assert.Equal(325f, r2.transform.eulerAngles.z, 2);
        Assert.Equal(0.6f, look.transform.right.x, 3);
        Assert.Equal(0.8f, look.transform.right.y, 3);
        Assert.Equal(-1f, lamp.transform.right.y, 3);
        Assert.Empty(Host.errors);
    }
}
