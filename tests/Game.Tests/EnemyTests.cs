/*
 * Builds a player, three gun aims and enemies through Arena, then runs frames with held keys. It
 * checks movement states, animator flags, saved kill counts, and the player's health, death screen
 * and credits flow. Arena.Start sets up the guns that Fire relies on. Bullets sit on layer 12 and
 * enemies on layer 15, and enemies treat only layer 8 as platforms. Until waits for a state rather
 * than an exact frame count, so most timings can drift a little without failing.
 */
using System;
using Prime31;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using S = AIGroundMovement.GroundMovementState;

/// <summary>The level plus the three guns the enemies listen to, with their bullet prefabs.</summary>
public static class Arena
{
    public static PlayerController Start()
    {
        var pc = World.Start().GetComponent<PlayerController>();
        // Layer 12 holds the bullets, and collisions between two bullets are switched off.
        Physics2D.IgnoreLayerCollision(12, 12);
        World.Make<HangGun>("HandGunAim", new Vector3(1, 0.5f)).bulletPrefab = Round("BulletHandGun", false);
        var sg = World.Make<ShootGun>("ShootGunAim", new Vector3(1, 0.5f));
        sg.bulletShootGunPrefab = Round("BulletShootGun", true);
        World.Make<Rifle>("RifleGunAim", new Vector3(1, 0.5f)).bulletPrefab = Round("BulletRifle", false);
        return pc;
    }

    /// <summary>
    /// Builds a bullet prefab tagged with its name, on layer 12, with gravity off so the physics
    /// stub adds no fall. It gets a 0.2 trigger box and a blood prefab, and shot picks the shotgun
    /// bullet script over the plain one.
    /// </summary>
    public static GameObject Round(string tag, bool shot)
    {
        var p = Host.Prefab(tag);
        p.tag = tag;
        p.layer = 12;
        var rb = p.AddComponent<Rigidbody2D>();
        rb.gravityScale = 0;
        var box = p.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = Vector2.one * 0.2f;
        var blood = Host.Prefab("Blood");
        if (shot) { var b = p.AddComponent<BulletShootGun>(); b.rb = rb; b.bloodPreefab = blood; }
        else { var b = p.AddComponent<Bullet>(); b.rb = rb; b.bloodPreefab = blood; }
        return p;
    }

    /// <summary>
    /// The enemy starts at height 0.5 on layer 15, with a 1 by 2 box, and only layer 8 counts as
    /// its platforms.
    /// </summary>
    public static AIGroundMovement Zombie(float x) => World.Make<AIGroundMovement>("Zombie", new Vector3(x, 0.5f), z =>
    {
        z.gameObject.layer = 15;
        z.GetComponent<CharacterController2D>().platformMask = 1 << 8;
        z.GetComponent<BoxCollider2D>().size = new Vector2(1, 2);
        z.heightThreshold = 1;
    }, typeof(CharacterController2D), typeof(Animator));

    /// <summary>An enemy at x 6 that patrols the waypoints at x 8 and x 3.</summary>
    public static AIGroundMovement Patroller()
    {
        var z = Zombie(6);
        z.waypoints = new[] { new GameObject("A").transform, new GameObject("B").transform };
        z.waypoints[0].position = new Vector3(8, 0.5f);
        z.waypoints[1].position = new Vector3(3, 0.5f);
        z.groundMovementState = S.Patrol;
        return z;
    }

    /// <summary>Aims for a few frames, then presses Fire.</summary>
    public static void Fire()
    {
        // The aim key is held for three frames, then Fire is pressed with the aim key still held.
        Host.Frames(3, KeyCode.LeftControl);
        Host.Frame(KeyCode.LeftControl, KeyCode.Space);
    }

    /// <summary>
    /// The condition is checked once more after the loop, so one met on the last frame still
    /// passes. False means it never held within the budget.
    /// </summary>
    public static bool Until(Func<bool> done, int frames = 1000)
    {
        while (frames-- > 0 && !done()) Host.Frame();
        return done();
    }

    public static bool Heard(string clip) => World.Get<AudioSource>("AudioManager").played.Exists(c => c.name == clip);
}

public class EnemyTests
{
    [Fact]
    public void EnemyPatrolsItsWaypointsThenChasesAndGrabsThePlayerItSees()
    {
        Arena.Start();
        var z = Arena.Patroller();
        z.followDistance = 4;
        z.attackDistance = 1.5f;
        Assert.True(Arena.Until(() => z.groundMovementState == S.Stop));
        // The patrol from x 6 ends within 0.2 of the waypoint at 8.
        Assert.InRange(z.transform.position.x, 7.8f, 8);
        Assert.True(Arena.Until(() => z._isFacingLeft && z.groundMovementState == S.Patrol));
        Assert.True(Arena.Until(() => z.groundMovementState == S.MoveTowards));
        // The chase begins just under x 4 and the grab just under 1.5, matching followDistance 4
        // and attackDistance 1.5 from a player at x 0.
        Assert.InRange(z.transform.position.x, 3.9f, 4);
        Assert.True(Arena.Until(() => z._animator.GetBool("grabbing")));
        Assert.InRange(z.transform.position.x, 1.4f, 1.5f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void EnemiesHearAGunOnlyWithinGunSoundDistance()
    {
        var pc = Arena.Start();
        pc.gotShootGun = true;
        PlayerPrefs.SetInt("shootGunBulletTemp", 1);
        var near = Arena.Zombie(-3);
        var far = Arena.Zombie(-10);
        // At x -3 and -10, only the near enemy lies within the 5-unit hearing range.
        near.gunSoundDistance = far.gunSoundDistance = 5;
        Arena.Fire();
        Host.Frame();
        Assert.Equal(S.MoveTowards, near.groundMovementState);
        Assert.Equal(S.Stop, far.groundMovementState);
        Assert.True(Arena.Heard("Scare24"));
    }

    [Fact]
    public void EnemyTurnsAtAWall()
    {
        Arena.Start();
        // The wall is on layer 8, the enemies' platform layer, and its default 1-unit box spans x
        // 4.5 to 5.5.
        World.Make<BoxCollider2D>("Wall", new Vector3(5, 0.5f)).gameObject.layer = 8;
        var z = Arena.Zombie(3);
        z.groundMovementState = S.MoveForward;
        Assert.True(Arena.Until(() => z._isFacingLeft));
        Host.Frames(50);
        Assert.InRange(z.transform.position.x, 3, 3.5f);
    }

    [Fact]
    public void KilledEnemyIsCountedAndSavedOnce()
    {
        Arena.Start();
        var gm = World.Get<GameManager>("GameManager");
        var z = Arena.Zombie(3);
        Host.Frame();
        // The first 30 damage leaves it alive but stopped. The next 20 kill it, and 30 frames
        // later it is dead with its collider off and one kill saved.
        z.TakeDamageKnife(30);
        Assert.Equal(S.Stop, z.groundMovementState);
        z.TakeDamageKnife(20);
        Host.Frames(30);
        Assert.Equal(S.Dead, z.groundMovementState);
        Assert.True(z._animator.GetBool("dead"));
        Assert.False(z.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("zombieKillerMaterialTemp"));
        Assert.Equal(1, gm.savedCounter);
        Assert.Equal("Zombie", gm.savedItems[0]);
    }

    [Fact]
    public void AGunKillCountsOnceAndTheEnemyStaysDead()
    {
        var pc = Arena.Start();
        pc.gotShootGun = true;
        PlayerPrefs.SetInt("shootGunBulletTemp", 1);
        var z = Arena.Zombie(3);
        z.health = 10;
        Arena.Fire();
        Host.Frames(100);
        Assert.Equal(S.Dead, z.groundMovementState);
        Assert.Equal(1, PlayerPrefs.GetInt("zombieKillerMaterialTemp"));

        pc.gotShootGun = false;
        pc.gotHandGun = true;
        PlayerPrefs.SetInt("handGunBulletTemp", 1);
        // A second enemy is killed at the same spot with the hand gun. The count reaching 2, not
        // 3, shows the first kill was not counted again.
        z = Arena.Zombie(3);
        z.health = 10;
        Arena.Fire();
        Host.Frames(100);
        Assert.Equal(S.Dead, z.groundMovementState);
        Assert.False(z._animator.GetBool("walk"));
        Assert.Equal(2, PlayerPrefs.GetInt("zombieKillerMaterialTemp"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void AnEnemyKilledInAWaypointOrJumpPauseStaysDead()
    {
        Arena.Start();
        var z = Arena.Patroller();
        Assert.True(Arena.Until(() => z.groundMovementState == S.Stop));
        var at = z.transform.position;
        // It is killed while paused at a waypoint, and 150 frames later it must still be dead and
        // unmoved.
        z.TakeDamageKnife(z.health);
        Host.Frames(150);
        Assert.Equal(S.Dead, z.groundMovementState);
        Assert.Equal(at, z.transform.position);

        z = Arena.Zombie(3);
        // With jumpAndWait set, it lands and stops, and a kill during that pause must hold as
        // well.
        z.jumpAndWait = true;
        z.groundMovementState = S.Jump;
        Host.Frames(5);
        Assert.True(Arena.Until(() => z.GetComponent<CharacterController2D>().collisionState.below));
        Assert.Equal(S.Stop, z.groundMovementState);
        at = z.transform.position;
        z.TakeDamageKnife(z.health);
        Host.Frames(150);
        Assert.Equal(S.Dead, z.groundMovementState);
        Assert.Equal(at, z.transform.position);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void EnemyDuckGrabsAndLeavesAHiddenOrDeadPlayer()
    {
        var pc = Arena.Start();
        // Each block restarts the world. A ducked player within 1.5 draws the duck attack, and a
        // creeping one does too. A hidden player is not chased, and a dead one brings the victory
        // state.
        var z = Arena.Zombie(1.2f);
        z.followDistance = 4;
        z.attackDistance = 1.5f;
        Host.Frames(3);
        Host.Frame(KeyCode.S);
        Assert.True(Arena.Until(() => z._animator.GetBool("duckattack")));

        pc = Arena.Start();
        z = Arena.Zombie(4);
        Host.Frames(3);
        Host.Frame(KeyCode.S);
        // Ducking and then holding D for two frames makes the player creep.
        Host.Frames(2, KeyCode.D);
        Host.Frames(2);
        Assert.True(pc.isIdleCreeping);
        z.followDistance = 4;
        z.attackDistance = 1.5f;
        Assert.True(Arena.Until(() => z._animator.GetBool("duckattack")));
        var x = z.transform.position.x;
        Assert.True(Arena.Until(() => z.groundMovementState == S.MoveTowards));
        // After the duck grab, the enemy moves 1.09 to 1.11 along x before it chases again.
        Assert.InRange(z.transform.position.x - x, 1.09f, 1.11f);

        pc = Arena.Start();
        // The 20 by 4 hiding zone around the origin covers both the player and the enemy at -2.
        World.Zone("Hiding", Vector3.zero, new Vector2(20, 4));
        z = Arena.Zombie(-2);
        Host.Frames(3);
        Host.Frame(KeyCode.S);
        Host.Frames(3, KeyCode.D);
        Assert.True(pc.isHiding);
        z.followDistance = 4;
        Host.Frames(10);
        Assert.Equal(S.Stop, z.groundMovementState);

        pc = Arena.Start();
        z = Arena.Zombie(2);
        z.followDistance = 4;
        World.Get<PlayerStatus>("Player").AdjustHealth(-100);
        Host.Frames(5);
        Assert.True(pc.isDeadPlayer);
        Assert.Equal(S.PlayerDead, z.groundMovementState);
        Assert.True(z._animator.GetBool("victory"));
    }

    [Fact]
    public void EnemyContactCostsHealthOnceInTheInvulnerableTimeAndHealthShowsIt()
    {
        Arena.Start();
        var st = World.Get<PlayerStatus>("Player");
        var hud = World.Make<Health>("Health", Vector3.zero);
        var z = Arena.Zombie(3);
        z.gameObject.AddComponent<AIAttack>();
        // Touch waits, then places the enemy at x 0.8 against the player for two frames, then
        // moves it back to x 3.
        void Touch(int wait)
        {
            Host.Frames(wait);
            z.transform.position = new Vector3(0.8f, 0.5f);
            Host.Frames(2);
            z.transform.position = new Vector3(3, 0.5f);
        }
        Touch(1);
        Assert.Equal(90, st.health);
        Assert.True(hud.health90.activeSelf);
        Assert.False(hud.health100.activeSelf);
        // A touch 5 frames after the first costs nothing, while one 150 frames later costs another
        // 10.
        Touch(5);
        Assert.Equal(90, st.health);
        Touch(150);
        Assert.Equal(80, st.health);
        Assert.True(hud.health80.activeSelf);
        Assert.False(hud.health90.activeSelf);
    }

    [Fact]
    public void ADamageReactionEndsOnceAndLeavesALaterFreezeAlone()
    {
        var pc = World.Start().GetComponent<PlayerController>();
        var st = pc.GetComponent<PlayerStatus>();
        Host.Frame();
        st.AdjustHealth(-10);
        // After 152 frames the damage reaction has ended, so neither the damaged nor the frozen
        // flag is set.
        Host.Frames(152);
        Assert.False(pc.isDamaged || pc.playerFreeze);
        // The scare zone on the player freezes it. Later the ducked hit must end its reaction, and
        // the freeze after the W press must still be set five frames on.
        World.Zone("Scare", pc.transform.position, Vector2.one);
        Host.Frames(5);
        Assert.True(pc.isScared && pc.playerFreeze);
        Host.Frames(40);
        Host.Frame(KeyCode.S);
        st.AdjustHealth(-10);
        Host.Frames(152);
        Assert.False(pc.isDamagedDuck || pc.playerFreeze);
        Host.Frame(KeyCode.W);
        Host.Frames(5);
        Assert.True(pc.playerFreeze);
    }

    [Fact]
    public void AtZeroHealthTheDeathScreenAndRestartFollowTheDeathAnimation()
    {
        var pc = World.Start().GetComponent<PlayerController>();
        var st = pc.GetComponent<PlayerStatus>();
        var gm = World.Get<GameManager>("GameManager");
        Host.Frame();
        st.AdjustHealth(-100);
        Host.Frames(2);
        // The death animation starts at once, but the death screen waits. A further hit comes 100
        // frames in, and the screen shows within 420 more frames while the scene stays 2.Level.
        Assert.True(pc._animator.GetBool("isDeadPlayer"));
        Assert.False(gm.deathScreen.activeSelf);
        Host.Frames(100);
        st.AdjustHealth(-10);
        Host.Frames(420);
        Assert.True(gm.deathScreen.activeSelf);
        Assert.Same(gm.youAreDead, EventSystem.current.currentSelectedGameObject);
        Assert.Equal("2.Level", SceneManager.GetActiveScene().name);
        // A selection moved onto the screen itself must hold for 150 frames, and Escape afterwards
        // leaves the player stopped.
        EventSystem.current.SetSelectedGameObject(gm.deathScreen);
        Host.Frames(150);
        Assert.Same(gm.deathScreen, EventSystem.current.currentSelectedGameObject);
        Host.Frame(KeyCode.Escape);
        Host.Frames(5);
        Assert.True(pc.playerStop);
    }

    [Theory]
    [InlineData("KillBox")]
    [InlineData("Rocket")]
    public void MallAndRocketDeathsLeadToTheCreditSceneOnce(string zone)
    {
        var player = World.Start();
        var st = player.GetComponent<PlayerStatus>();
        st.creditScene = "4.Credits";
        // The player is kept across scene loads, so the same status object is used after the
        // credits scene opens.
        UnityEngine.Object.DontDestroyOnLoad(player);
        World.Zone(zone, player.transform.position, Vector2.one * 4);
        Host.Frames(2);
        st.AdjustHealth(-100);
        Host.Frames(250);
        st.AdjustHealth(-10);
        Assert.False(st.isDead);
        Host.Frames(250);
        Assert.Equal("4.Credits", SceneManager.GetActiveScene().name);
        // Reloading the level and waiting 100 frames must leave it active, so the credits load
        // happens only once.
        SceneManager.LoadScene("2.Level");
        Host.Frames(100);
        Assert.Equal("2.Level", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void HealthKitSpendsANeedleAndHealsAndIsOffWithNoneLeft()
    {
        var st = World.Start().GetComponent<PlayerStatus>();
        var gm = World.Get<GameManager>("GameManager");
        PlayerPrefs.SetInt("needleMaterialTemp", 1);
        Host.Frame();
        st.AdjustHealth(-30);
        Assert.True(gm.equipUseNeedle.interactable);
        // The one stored needle is spent, leaving health at 80 after the 30 damage and the count
        // at 0. A frame later the button is no longer interactable.
        gm.UseHealthKit();
        Assert.Equal(80, st.health);
        Assert.Equal(0, PlayerPrefs.GetInt("needleMaterialTemp"));
        Host.Frame();
        Assert.False(gm.equipUseNeedle.interactable);
    }
}
