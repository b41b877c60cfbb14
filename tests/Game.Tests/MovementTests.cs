/*
 * Drives the player through whole scenes in frame-stepped play and checks where it ends up and
 * which state flags it holds. Each test starts with Begin, which creates the world and player,
 * caches the player controller and game manager in shared static fields, and runs one frame. The
 * test then builds colliders, trigger zones or scripted objects around the player and steps frames
 * with keys held. Positions are checked with a tolerance of 0.05 on each axis, and most tests end
 * by asserting that Host.errors stayed empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MovementTests
{
    /// <summary>
    /// Shared by every test and replaced by each Begin call, so tests in this class depend on Begin
    /// running first.
    /// </summary>
    static PlayerController pc;
    static GameManager gm;

    static void Begin()
    {
        pc = World.Start().GetComponent<PlayerController>();
        gm = World.Get<GameManager>("GameManager");
        Host.Frame();
    }

    /// <summary>
    /// Creates a component of type T on an object that also has a BoxCollider2D, then makes that
    /// collider a trigger of the given size with the given tag, so the player overlaps it instead
    /// of colliding with it.
    /// </summary>
    static T Add<T>(string tag, Vector3 at, Vector2 size) where T : Component =>
        World.Make<T>(tag, at, c => { var box = c.GetComponent<BoxCollider2D>(); c.tag = tag; box.isTrigger = true; box.size = size; }, typeof(BoxCollider2D));

    /// <summary>
    /// Builds a solid, non-trigger box on the given layer, used as ceiling, floor or platform.
    /// </summary>
    static GameObject Box(Vector3 at, Vector2 size, int layer)
    {
        var go = new GameObject("Box") { layer = layer };
        go.transform.position = at;
        go.AddComponent<BoxCollider2D>().size = size;
        return go;
    }

    /// <summary>
    /// Each axis must lie within 0.05 of the expected value, which absorbs small per-frame drift.
    /// </summary>
    static void Near(float x, float y)
    {
        Assert.InRange(pc.transform.position.x, x - 0.05f, x + 0.05f);
        Assert.InRange(pc.transform.position.y, y - 0.05f, y + 0.05f);
    }

    [Fact]
    public void WalkRunTurnDuckCreepAndStandWhereThereIsHeadroom()
    {
        Begin();
        // Walking covers 2 units in 50 frames, 0.04 per frame from a start at x 0.
        Host.Frames(50, KeyCode.D);
        Near(2, 0.5f);
        Assert.True(pc.isFacingRight);
        Assert.Equal(GlobalTypes.GroundType.LevelGeometry, pc._groundType);
        // With shift held, 50 frames cover 3 more units (2 to 5), 0.06 per frame, which is faster
        // than walking.
        Host.Frames(50, KeyCode.D, KeyCode.LeftShift);
        Near(5, 0.5f);
        Assert.True(pc.isRunning);
        // Turning left walks back 1 unit in 25 frames at walking speed, and the turn rotates the
        // transform by 180 degrees around y.
        Host.Frames(25, KeyCode.A);
        Near(4, 0.5f);
        Assert.False(pc.isFacingRight);
        Assert.Equal(180, pc.transform.eulerAngles.y, 1);
        Host.Frame();
        // Ducking halves the collider height from 2 to 1, so the centre drops from y 0.5 to 0.
        Host.Frame(KeyCode.S);
        Assert.True(pc.isDucking);
        Assert.Equal(1, pc.GetComponent<BoxCollider2D>().size.y);
        Near(4, 0);
        // Moving while ducked is a creep: 5 frames stay between 0.05 and 0.2 units from x 4.
        Host.Frames(5, KeyCode.D);
        Assert.True(pc.isCreeping);
        Assert.InRange(pc.transform.position.x, 4.05f, 4.2f);
        Host.Frame();
        Assert.True(pc.isIdleCreeping);
        float x = pc.transform.position.x;
        // The solid box sits at y 2 with height 1 over the player's column, so its underside is at
        // 1.5 and blocks a standing collider of height 2.
        var ceiling = Box(new Vector3(x, 2), new Vector2(3, 1), 8);
        // Pressing up under the ceiling must leave the player crouched.
        Host.Frame(KeyCode.W);
        Host.Frame();
        Assert.True(pc.isIdleCreeping);
        // With the ceiling gone, the same up press stands the player: the collider returns to
        // height 2 and the centre goes back to y 0.5 at the same x.
        Object.Destroy(ceiling);
        Host.Frame();
        Host.Frame(KeyCode.W);
        Assert.False(pc.isIdleCreeping);
        Assert.Equal(2, pc.GetComponent<BoxCollider2D>().size.y);
        Host.Frame();
        Near(x, 0.5f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void GroundIsFoundByRaysAndPlatformsCarryOrCollapse()
    {
        Begin();
        // A one-way edge on layer 9, four units wide, at y 3. A player dropped from 4.5 settles at
        // 4, one half-height above the edge.
        var edge = new GameObject("OneWay") { layer = 9 };
        edge.transform.position = new Vector3(20, 3);
        edge.AddComponent<EdgeCollider2D>().points = new[] { new Vector2(-2, 0), new Vector2(2, 0) };
        pc.transform.position = new Vector3(20, 4.5f);
        Host.Frames(20);
        Assert.Equal(GlobalTypes.GroundType.OneWayPlatform, pc._groundType);
        Assert.False(pc.isSlopeSliding);
        Near(20, 4);

        // A unit box scaled by 4 on x spans 38 to 42 with its top at 1, so a player at y 2 rests
        // on it.
        var moving = Box(new Vector3(40, 0.5f), Vector2.one, 10);
        moving.transform.localScale = new Vector3(4, 1, 1);
        moving.AddComponent<MovingPlatform>();
        pc.transform.position = new Vector3(40, 2);
        Host.Frames(2);
        Assert.Equal(GlobalTypes.GroundType.MovingPlatform, pc._groundType);
        // Ten moves of 0.1 shift the platform by 1, and the player is carried with it from x 40 to
        // 41.
        for (int i = 0; i < 10; i++) { moving.transform.position += new Vector3(0.1f, 0); Host.Frame(); }
        Near(41, 2);
        while (pc.transform.position.x < 44.5f) Host.Frame(KeyCode.D);
        Host.Frames(30);
        Assert.InRange(pc.transform.position.y, 0.45f, 0.55f);

        // A kinematic platform with CollapsablePlatform must switch to dynamic once the player
        // lands on it.
        var falling = Box(new Vector3(60, 0.5f), new Vector2(4, 1), 11);
        var body = falling.AddComponent<Rigidbody2D>();
        body.bodyType = RigidbodyType2D.Kinematic;
        falling.AddComponent<CollapsablePlatform>();
        pc.transform.position = new Vector3(60, 2);
        Host.Frames(2);
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        Host.Frames(150);
        // After the fall the platform rests at y 0 and the player stands on its top at 0.5 + 1 =
        // 1.5.
        Assert.Equal(0, falling.transform.position.y, 2);
        Near(60, 1.5f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void EffectorZonesLiftPushAndHoldOnALadder()
    {
        Begin();
        // Parks the player 20 units left of the zone to be created and lets it settle for 40
        // frames, then spawns a trigger 4 wide and 20 tall with the given type and adjustment and
        // drops the player into it.
        void Enter(GlobalTypes.EffectorType type, float x, float y, Vector3 adjustment)
        {
            pc.transform.position = new Vector3(x - 20, 0.5f);
            Host.Frames(40);
            var e = Add<Effector>("Untagged", new Vector3(x, 0), new Vector2(4, 20));
            e.effectorType = type;
            e.effectorAdjustment = adjustment;
            pc.transform.position = new Vector3(x, y);
        }
        // A tractor beam with adjustment (0, 5) lifts the player 1 unit in 10 frames (0.5 to 1.5),
        // 0.1 per frame.
        Enter(GlobalTypes.EffectorType.TractorBeam, 20, 0.5f, new Vector3(0, 5));
        Host.Frames(10);
        Near(20, 1.5f);
        // A float zone with (3, 0) pushes the player 0.6 in 10 frames, 0.06 per frame, while y
        // stays at 0.5.
        Enter(GlobalTypes.EffectorType.FloatZone, 60, 0.5f, new Vector3(3, 0));
        Host.Frames(10);
        Near(60.6f, 0.5f);
        // On a ladder the player placed at y 3 holds that height without input, climbs 1 unit in
        // 10 frames with up held, and falls after jumping off.
        Enter(GlobalTypes.EffectorType.Ladder, 100, 3, new Vector3(0, 5));
        Host.Frames(10);
        Near(100, 3);
        Host.Frames(10, KeyCode.W);
        Assert.InRange(pc.transform.position.y, 3.95f, 4.05f);
        Host.Frame(KeyCode.Space);
        Host.Frames(5);
        Assert.True(pc.transform.position.y < 3.9f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void StairsShowThePromptAnimateAndMoveTheWholeOffset()
    {
        Begin();
        // The stairs trigger sits on the player's start. Two frames let the overlap show the
        // stairs prompt before the action key is pressed.
        var st = Add<StairsScript>("StairsUp", Vector3.zero, new Vector2(2, 3));
        st.walkUpStairs = true;
        Host.Frames(2);
        Assert.True(World.Get<Image>("UIStairs").enabled);
        Assert.True(pc.canClimbStairs);
        // The action key starts the climb. It sets the animator's GoUp flag, stops the player and
        // blocks pausing until the sequence ends.
        Host.Frame(KeyCode.E);
        Assert.True(st._animator.GetBool("GoUp"));
        Assert.True(pc.playerStop);
        Assert.False(gm.canPause);
        // After 199 more frames the player has moved the whole offset, from (0, 0.5) to (5.9,
        // 6.8). Twenty frames later the flag is cleared, pausing is allowed again and the prompt
        // state is off.
        Host.Frames(199);
        Near(5.9f, 6.8f);
        Host.Frames(20);
        Assert.False(st._animator.GetBool("GoUp"));
        Assert.True(gm.canPause);
        Assert.False(pc.canClimbStairs);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ABoxClimbCoversItsWholeOffsetAndTheCloseButtonDoesNotCutItShort()
    {
        Begin();
        var st = Add<StairsScript>("BoxUp", Vector3.zero, new Vector2(2, 3));
        st.climbBoxUp = true;
        Host.Frames(2);
        Host.Frame(KeyCode.E);
        // The close key pressed right after the climb starts leaves the stairs in open mode and
        // does not stop the climb. 98 frames later the player has moved from (0, 0.5) to (3.6, 4).
        Host.Frame(KeyCode.X);
        Assert.True(st.openMode);
        Assert.False(gm.canPause);
        Host.Frames(98);
        Near(3.6f, 4f);
        Host.Frames(20);
        Assert.True(gm.canPause);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ActionButtonOutsideAnyZoneDoesNothing()
    {
        Begin();
        // The stairs are 30 units away, so the action key must neither move the player nor leave
        // any stop, animation or climb flag set.
        Add<StairsScript>("StairsUp", new Vector3(30, 0), new Vector2(2, 3)).walkUpStairs = true;
        Host.Frames(2);
        Host.Frame(KeyCode.E);
        Host.Frames(100);
        Near(0, 0.5f);
        Assert.False(pc.playerStop || pc.animationUI || pc.canClimbStairs);
        Assert.True(gm.canPause);
    }

    [Fact]
    public void ADoorStaysLockedWithoutItsLevelCard()
    {
        Begin();
        var door = Add<StairsScript>("DoorRight", Vector3.zero, new Vector2(2, 3));
        door.walkOutDoorRight = true;
        // The door needs level card 1, read from the lvlCardTemp preference. Without it the
        // warning pop-up shows and the action key does nothing.
        door.doorlevelCard1 = true;
        Host.Frames(3);
        Assert.True(door._levelPopUpWarning.activeSelf);
        Host.Frame(KeyCode.E);
        Host.Frames(100);
        Near(0, 0.5f);
        Assert.False(pc.canGoRightDoor);

        // Setting the card value hides the warning within 3 frames. The action key then walks the
        // player 2.4 units right through the door.
        PlayerPrefs.SetInt("lvlCardTemp", 1);
        Host.Frames(3);
        Assert.False(door._levelPopUpWarning.activeSelf);
        Host.Frame(KeyCode.E);
        Host.Frames(99);
        Near(2.4f, 0.5f);
        Assert.True(door._animator.GetBool("GoRightDoor"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void ElevatorOpensItsPanelAndRidesUpAndDown()
    {
        Begin();
        // A solid box whose top is at 11.6 + 0.5 = 12.1 stands in for the upper floor. The
        // player's centre ends one half-height above it at 13.1.
        Box(new Vector3(0, 11.6f), new Vector2(4, 1), 8);
        var el = Add<ElevatorScript>("Untagged", Vector3.zero, new Vector2(2, 3));
        // The elevator's fields are wired to itself and to the player so its buttons and ride can
        // reach them.
        el.theElevatorScript = el;
        el.playerColl = pc.gameObject;
        el.goUpActive = el.doDownActive = true;
        Host.Frames(2);
        Host.Frame(KeyCode.E);
        Assert.True(el.elevatorHUD.activeSelf);
        Assert.Same(el.firstElevatorButton, EventSystem.current.currentSelectedGameObject);
        Assert.True(pc.playerStop);
        el.GoUp();
        // The close key during the ride keeps the player stopped and pausing blocked. After 174
        // frames the player is at the top, the panel is hidden and the player is free again.
        Host.Frame(KeyCode.X);
        Assert.True(pc.playerStop);
        Assert.False(gm.canPause);
        Host.Frames(174);
        Near(0, 13.1f);
        Assert.False(el.elevatorHUD.activeSelf);
        Assert.False(pc.playerStop);
        el.GoDown();
        Host.Frames(175);
        Near(0, 0.5f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void SubwayOpensAtPuzzleSevenAndItsMenuLoadsTheChosenStop()
    {
        Begin();
        var sub = Add<Subway>("Untagged", Vector3.zero, new Vector2(2, 3));
        sub.subwayScript = sub;
        Host.Frames(2);
        // The station stays closed until the puzzle6Temp preference is 7, so the first action
        // press opens no menu.
        Host.Frame(KeyCode.E);
        Assert.False(sub.levelMenu.activeSelf);
        PlayerPrefs.SetInt("puzzle6Temp", 7);
        Host.Frames(3);
        Assert.True(sub.subway.activeSelf);
        Host.Frame(KeyCode.E);
        Assert.True(sub.levelMenu.activeSelf);
        Assert.Same(sub.startButtonSubwayRiding, EventSystem.current.currentSelectedGameObject);
        Host.Frame(KeyCode.X);
        Assert.False(sub.levelMenu.activeSelf);
        Assert.False(pc.playerStop);

        // Keeps the player object alive across the scene load so the new scene's stop can place
        // it.
        Object.DontDestroyOnLoad(pc.gameObject);
        var stop = Add<LevelSelect>("Untagged", new Vector3(30, 0.5f), Vector2.zero);
        stop.subwayPointName = "Stop3";
        Host.Frame();
        // LoadLevel(4) makes "3.Level" the active scene after 6 frames. A stop with the same point
        // name in that scene then places the player at its position (30, 0.5).
        stop.LoadLevel(4);
        Host.Frames(6);
        Assert.Equal("3.Level", SceneManager.GetActiveScene().name);
        Add<LevelSelect>("Untagged", new Vector3(30, 0.5f), Vector2.zero).subwayPointName = "Stop3";
        Host.Frame();
        Near(30, 0.5f);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void CrouchedInAHidingZoneThePlayerIsHiddenAndHideHintDisarmsOnExit()
    {
        Begin();
        World.Zone("Hiding", Vector3.zero, new Vector2(10, 3));
        Host.Frames(2);
        Assert.False(pc.isHiding);
        // Duck, creep one frame, then idle, so the player is crouched inside the 10-wide hiding
        // zone.
        Host.Frame(KeyCode.S);
        Host.Frame(KeyCode.D);
        Host.Frame();
        Host.Frame();
        Assert.True(pc.isIdleCreeping);
        Assert.True(pc.isHiding);
        // While hiding, collisions between layers 0 and 15 are ignored. Standing up restores them
        // and clears the hiding flag.
        Assert.True(Physics2D.GetIgnoreLayerCollision(0, 15));
        Host.Frame(KeyCode.W);
        Host.Frames(2);
        Assert.False(pc.isHiding);
        Assert.False(Physics2D.GetIgnoreLayerCollision(0, 15));

        // A HideHint zone on the player sets canClimbLadderDown. Moving the zone 50 units away
        // clears it, and an action press afterwards leaves the height unchanged.
        var hint = World.Zone("HideHint", pc.transform.position, new Vector2(2, 3));
        Host.Frames(2);
        Assert.True(pc.canClimbLadderDown);
        hint.transform.position = new Vector3(50, 0);
        Host.Frames(2);
        Assert.False(pc.canClimbLadderDown);
        float y = pc.transform.position.y;
        Host.Frame(KeyCode.E);
        Host.Frames(50);
        Assert.Equal(y, pc.transform.position.y, 2);
    }

    [Fact]
    public void StoryAndHazardZonesSetThePlayersState()
    {
        Begin();
        var status = pc.GetComponent<PlayerStatus>();
        // Touching a Scare zone freezes and scares the player, and both flags clear 41 frames
        // later.
        var zone = World.Zone("Scare", Vector3.zero, new Vector2(2, 3));
        Host.Frame();
        Assert.True(pc.isScared && pc.playerFreeze);
        Host.Frames(41);
        Assert.False(pc.isScared || pc.playerFreeze);

        // Retagging the same zone switches its effect: Rocket sets the rocket state and its death
        // cause and holds the player in place against input, while KillBox sets the mall-box state
        // until the zone is destroyed.
        zone.tag = "Rocket";
        Host.Frames(2);
        Assert.True(pc.isRocket && status.rocketDeath);
        Host.Frames(10, KeyCode.D);
        Near(0, 0.5f);
        zone.tag = "KillBox";
        Host.Frames(2);
        Assert.True(pc.isInsideMallBox && status.mallDeath);
        Object.Destroy(zone);
        Host.Frames(2);
        Assert.False(pc.isInsideMallBox);

        // Staying in a Killself zone for 50 frames freezes the player. The state lasts until 460
        // frames after the zone is destroyed, and a later Scare zone freezes the player again.
        var kill = World.Zone("Killself", Vector3.zero, new Vector2(2, 3));
        Host.Frames(50);
        Assert.True(pc.isSuicideInMall && pc.playerFreeze);
        Object.Destroy(kill);
        Host.Frames(460);
        Assert.False(pc.isSuicideInMall || pc.playerFreeze);
        World.Zone("Scare", pc.transform.position, new Vector2(2, 3));
        Host.Frames(5);
        Assert.True(pc.playerFreeze);

        pc.transform.position = new Vector3(40, 0.5f);
        // A Respawning zone returns the player from x 40 to the start point (0, 0.5).
        World.Zone("Respawning", pc.transform.position, new Vector2(2, 3));
        Host.Frames(50);
        Near(0, 0.5f);
        Assert.Empty(Host.errors);
    }
}
