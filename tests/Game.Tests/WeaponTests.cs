/*
 * Exercises the player's weapons inside an Arena level. Each test grants a weapon, either through
 * a got flag or a GameManager equip call, and puts ammo into PlayerPrefs counters. It then fires
 * through Arena and steps frames with Host. Checks cover counters spent, tagged projectiles
 * spawned or destroyed, sounds heard, and enemy health and movement state. Most tests also require
 * that Host recorded no errors.
 */
using UnityEngine;
using Xunit;
using S = AIGroundMovement.GroundMovementState;

public class WeaponTests
{
    /// <summary>
    /// Unity returns only active objects for a tag, so this count falls once a projectile is
    /// destroyed.
    /// </summary>
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void KnifeSlashOpensItsHitColliderAndHurtsTheEnemy()
    {
        Arena.Start().gotKnife = true;
        var knife = World.Make<Knife>("Knife", new Vector3(0.8f, 0.5f));
        // The blade starts as a disabled trigger, so the test can see the slash switch it on and
        // then off again.
        var blade = knife._boxCollider.AddComponent<CircleCollider2D>();
        blade.isTrigger = true;
        blade.enabled = false;
        blade.gameObject.AddComponent<KnifeDamage>();
        var z = Arena.Zombie(1.5f);
        Host.Frames(3);
        // Space alone does not swing the knife; only the full fire sequence in Arena.Fire opens
        // the blade.
        Host.Frame(KeyCode.Space);
        Host.Frame();
        Assert.False(blade.enabled);
        Arena.Fire();
        Assert.True(blade.enabled);
        Assert.True(Arena.Heard("SFX9"));
        Host.Frames(5);
        // Five frames after the slash, the zombie 1.5 units away has dropped to 40 health. After
        // 15 more frames the blade is closed again.
        Assert.Equal(40, z.health);
        Host.Frames(15);
        Assert.False(blade.enabled);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void HandGunShotSpendsARoundAndItsBulletHurtsTheEnemy()
    {
        Arena.Start().gotHandGun = true;
        var gun = World.Get<HangGun>("HandGunAim");
        // Two rounds go in and one shot spends one, leaving 1.
        PlayerPrefs.SetInt("handGunBulletTemp", 2);
        var z = Arena.Zombie(3);
        Arena.Fire();
        Assert.Equal(1, PlayerPrefs.GetInt("handGunBulletTemp"));
        Assert.Equal(gun.firePointGun.position, GameObject.Find("BulletHandGun(Clone)").transform.position);
        Assert.True(gun.flash.activeSelf);
        Assert.True(Arena.Heard("SFX45"));
        // Within 10 frames the bullet hits the zombie at x=3: health falls to 40, the zombie is
        // stunned, the bullet is gone and blood has spawned.
        Host.Frames(10);
        Assert.Equal(40, z.health);
        Assert.Equal(S.Stunn, z.groundMovementState);
        Assert.Equal(0, Count("BulletHandGun"));
        Assert.NotNull(GameObject.Find("Blood(Clone)"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void HandGunNeedsAimAndAmmoAndASilencedShotSpendsTheSilencer()
    {
        Arena.Start();
        var gm = World.Get<GameManager>("GameManager");
        var gun = World.Get<HangGun>("HandGunAim");
        gm._canEquipHandGun = true;
        Host.Frame();
        gm.EquipGun();
        Host.Frames(3);
        // Pressing Space without aiming fires nothing, not even the empty-gun sound SFX50.
        Host.Frame(KeyCode.Space);
        Assert.False(Arena.Heard("SFX50"));
        // With no rounds, firing plays SFX50 and spawns no bullet.
        Arena.Fire();
        Assert.True(Arena.Heard("SFX50"));
        Assert.Equal(0, Count("BulletHandGun"));
        PlayerPrefs.SetInt("handGunBulletTemp", 1);
        PlayerPrefs.SetInt("silencerMaterialTemp", 1);
        // A silenced shot plays SFX48 instead of SFX45 and shows no flash. It spends one round and
        // the single silencer, taking both counters from 1 to 0.
        gm.EquipTheSilencer();
        Host.Frame();
        Arena.Fire();
        Assert.Equal(1, Count("BulletHandGun"));
        Assert.True(Arena.Heard("SFX48"));
        Assert.False(Arena.Heard("SFX45"));
        Assert.False(gun.flash.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("handGunBulletTemp"));
        Assert.Equal(0, PlayerPrefs.GetInt("silencerMaterialTemp"));
    }

    [Fact]
    public void OnlyTheHeldGunFiresAfterASwitch()
    {
        Arena.Start();
        var gm = World.Get<GameManager>("GameManager");
        gm._canEquipHandGun = gm._canEquipRifle = gm._canEquipShotGun = true;
        PlayerPrefs.SetInt("handGunBulletTemp", 1);
        PlayerPrefs.SetInt("silencerMaterialTemp", 1);
        PlayerPrefs.SetInt("rifleBulletTemp", 2);
        PlayerPrefs.SetInt("shootGunBulletTemp", 2);
        Host.Frame();
        gm.EquipGun();
        // The handgun is aimed with LeftControl for three frames and then swapped for the rifle.
        // The rifle shot must spend only rifle ammo and leave the handgun's round and silencer
        // untouched.
        Host.Frames(3, KeyCode.LeftControl);
        gm.EquipRifle();
        gm.EquipTheSilencer();
        Host.Frame(KeyCode.LeftControl);
        Arena.Fire();
        Assert.Equal(1, PlayerPrefs.GetInt("rifleBulletTemp"));
        Assert.Equal(1, PlayerPrefs.GetInt("handGunBulletTemp"));
        Assert.Equal(1, PlayerPrefs.GetInt("silencerMaterialTemp"));
        // Eighty frames pass with aim held before each switch. Each shot then spends only the
        // newly equipped gun's counter, which ends with rifle at 0 and shotgun at 1.
        Host.Frames(80, KeyCode.LeftControl);
        gm.EquipShootGun();
        Arena.Fire();
        Assert.Equal(1, PlayerPrefs.GetInt("shootGunBulletTemp"));
        Assert.Equal(1, PlayerPrefs.GetInt("rifleBulletTemp"));
        Host.Frames(80, KeyCode.LeftControl);
        gm.EquipRifle();
        Arena.Fire();
        Assert.Equal(0, PlayerPrefs.GetInt("rifleBulletTemp"));
        Assert.Equal(1, PlayerPrefs.GetInt("shootGunBulletTemp"));
    }

    [Fact]
    public void EachGunWaitsOutItsCooldownBeforeTheNextShot()
    {
        var pc = Arena.Start();
        // The guns are the player's aim objects, shown only while he aims, as in a level.
        pc.activateHandGun = GameObject.Find("HandGunAim");
        pc.activateShootGun = GameObject.Find("ShootGunAim");
        pc.activateRifleGun = GameObject.Find("RifleGunAim");
        // Traces one gun's cooldown from 3 rounds. The first shot leaves 2. A trigger pull 11
        // frames later is refused, so the counter is still 2. A pull 76 frames after that spends
        // one, leaving 1.
        void Twice(string ammo)
        {
            PlayerPrefs.SetInt(ammo, 3);
            Arena.Fire();
            Host.Frames(10, KeyCode.LeftControl);
            Host.Frame(KeyCode.LeftControl, KeyCode.Space);
            Assert.Equal(2, PlayerPrefs.GetInt(ammo));
            Host.Frames(75, KeyCode.LeftControl);
            Host.Frame(KeyCode.LeftControl, KeyCode.Space);
            Assert.Equal(1, PlayerPrefs.GetInt(ammo));
            // Lowering the gun mid-cooldown stops it; the next aim after the wait fires again.
            Host.Frames(80);
            Arena.Fire();
            Assert.Equal(0, PlayerPrefs.GetInt(ammo));
        }
        // Only one got flag is set at a time, so each call to Twice exercises a single gun.
        pc.gotHandGun = true;
        Twice("handGunBulletTemp");
        pc.gotHandGun = false;
        pc.gotShootGun = true;
        Twice("shootGunBulletTemp");
        pc.gotShootGun = false;
        pc.gotRifle = true;
        Twice("rifleBulletTemp");
    }

    [Fact]
    public void ShotgunFiresFourBulletsForOneShellAndRifleOneFromPlayerPrefs()
    {
        var pc = Arena.Start();
        pc.gotShootGun = true;
        PlayerPrefs.SetInt("shootGunBulletTemp", 1);
        var z = Arena.Zombie(3);
        Arena.Fire();
        // One shell spawns four pellets and leaves the counter at 0.
        Assert.Equal(4, Count("BulletShootGun"));
        Assert.Equal(0, PlayerPrefs.GetInt("shootGunBulletTemp"));
        Assert.True(Arena.Heard("SFX46"));
        Host.Frames(5);
        // Five frames later the zombie at x=3 has 30 health and is knocked back. Once it moves
        // again it sits at about x=4, pushed roughly one unit.
        Assert.Equal(30, z.health);
        Assert.Equal(S.KnockBack, z.groundMovementState);
        Assert.True(Arena.Until(() => z.groundMovementState == S.MoveTowards));
        Assert.InRange(z.transform.position.x, 3.95f, 4.05f);

        pc.gotShootGun = false;
        pc.gotRifle = true;
        PlayerPrefs.SetInt("rifleBulletTemp", 1);
        Arena.Fire();
        Assert.Equal(1, Count("BulletRifle"));
        Assert.Equal(0, PlayerPrefs.GetInt("rifleBulletTemp"));
        Assert.True(Arena.Heard("SFX47"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void BulletsBreakBodiesAndItemsOnceAndStartTheScare()
    {
        Arena.Start();
        new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        // The body sits at x=3 and the lamp at x=6, in the path of rounds fired rightward from
        // x=1. The scare trigger sits behind them at x=-4.
        var body = World.Make<BodyExplode>("Body", new Vector3(3, 0.5f), null, typeof(BoxCollider2D));
        body.GetComponent<BoxCollider2D>().isTrigger = true;
        var lamp = World.Make<itemExplode>("Lamp", new Vector3(6, 0.5f), null, typeof(BoxCollider2D));
        lamp.GetComponent<BoxCollider2D>().isTrigger = true;
        lamp.ifLamp = true;
        var scare = World.Make<BulletTriger>("Scare", new Vector3(-4, 0.5f), null, typeof(BoxCollider2D));
        scare.raptorFreak = true;
        var round = Arena.Round("BulletRifle", false);
        Host.Frame();
        // Three rightward rounds, 30 frames apart, break the body and the lamp, play SFX33 and
        // leave the splatter counter at 2. The scare stays shut.
        for (int i = 0; i < 3; i++)
        {
            Object.Instantiate(round, new Vector3(1, 0.5f), Quaternion.identity);
            Host.Frames(30);
        }
        Assert.False(body.itemObject.activeSelf);
        Assert.True(body.itemObjectDestroyed.activeSelf);
        Assert.True(lamp.itemObjectDestroyed.activeSelf);
        Assert.True(Arena.Heard("SFX33"));
        Assert.Equal(2, PlayerPrefs.GetInt("splatterMaterialTemp"));
        Assert.False(scare._scareEffectAnimator.GetBool("OpenMode"));
        // Rotated 180 degrees, this round travels left from x=-1 to the scare at x=-4, which opens
        // and plays Scare11.
        Object.Instantiate(round, new Vector3(-1, 0.5f), Quaternion.Euler(0, 0, 180));
        Host.Frames(30);
        Assert.True(scare._scareEffectAnimator.GetBool("OpenMode"));
        Assert.True(Arena.Heard("Scare11"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void TurretTurnsToThePlayerAndFiresOnlyWhenItsRayMeetsHim()
    {
        World.Start();
        var turret = World.Make<MissileWeapon>("Turret", new Vector3(6, 0.5f));
        turret.projectile = Host.Prefab("Missile");
        turret.projectile.tag = "Missile";
        turret.projectile.AddComponent<Rigidbody2D>().gravityScale = 0;
        turret.projectileForce = 500;
        // The crate at x=3 sits between the turret at x=6 and the player.
        var wall = World.Make<BoxCollider2D>("Crate", new Vector3(3, 0.5f)).gameObject;
        Host.Frames(2);
        // After two frames the turret has turned to face the negative x direction, yet it fires
        // nothing while the crate blocks its ray.
        Assert.InRange(turret.transform.right.x, -1, -0.99f);
        Assert.Null(GameObject.Find("Missile(Clone)"));
        wall.SetActive(false);
        // With the crate inactive, the next frame launches a missile moving toward negative x.
        Host.Frame();
        Assert.True(GameObject.Find("Missile(Clone)").GetComponent<Rigidbody2D>().velocity.x < 0);
        Host.Frames(45);
        Assert.Equal(1, Count("Missile"));
        // The first missile is still the only one 45 frames later. A second appears within the
        // next 10 frames.
        Host.Frames(10);
        Assert.Equal(2, Count("Missile"));
        Assert.Empty(Host.errors);
    }
}
