using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void WalkingRightThenEscapeOpensAndClosesThePhoneMenu()
    {
        var player = World.Start();
        var gm = World.Get<GameManager>("GameManager");
        var audio = World.Get<AudioSource>("AudioManager");
        Host.Frames(20, KeyCode.D);
        Assert.True(player.transform.position.x > 0.5f);
        Host.Frame(KeyCode.Escape);
        Assert.True(gm.GameIsPaused);
        Assert.True(gm.animator.GetBool("IsOpen"));
        Host.Frame();
        Host.Frame(KeyCode.Escape);
        Assert.False(gm.GameIsPaused);
        Assert.False(gm.animator.GetBool("IsOpen"));
        Assert.Equal(new[] { "SFX0", "SFX4" }, audio.played.Select(c => c.name));
        Assert.Empty(Host.errors);
    }
}
