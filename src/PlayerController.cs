/*
 * Drives a 2D side-scrolling player character. Each Update reads movement, run, aim and action
 * input from an InputMaster asset and builds a velocity scaled by walk, run or creep speed. It
 * then adds gravity, moving-platform carry and effector changes, and hands the result to
 * CharacterController2D.move. Trigger callbacks set the can/is flags from collider tags, and
 * Update reads those flags to start timed coroutines for climbing, doors, damage, death and weapon
 * recoil; the coroutines set a flag and clear it after a fixed wait. After the move, GetGroundType
 * or ClearGroundType update the slope and platform state from raycasts, and UpdateAnimator copies
 * the flags into Animator parameters at the end of each frame.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.UI;

/// <summary>
/// Start reads PlayerStatus, CharacterController2D and BoxCollider2D from this GameObject. Start
/// and Aim use the four weapon objects and aimPoint, so these fields must be assigned before the
/// object runs.
/// </summary>
public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// When false, the grounded code does not read fresh stick input and reuses the previous
    /// frame's _moveDirection.
    /// </summary>
    public bool canTurn;
    /// <summary>
    /// playerStop, playerFreeze and creditFreeze each zero the grounded move vector and turn off
    /// canDuck and canTurn. Update turns ducking and turning back on only when all three are false.
    /// </summary>
    public bool playerStop;
    public bool playerFreeze;
    public bool creditFreeze;
    public string startPoint;
    /// <summary>
    /// Running flag of DeathRocketTimer: it stops the timer from being restarted every frame and
    /// blocks weapon aiming for the 10 seconds.
    /// </summary>
    public bool isDeadInsideRocket;
    /// <summary>
    /// Running flag of DeathMallTimer, which the Killself trigger callbacks check before starting
    /// another.
    /// </summary>
    public bool isSuicideInMall;
    /// <summary>
    /// Set by the KillBox trigger on enter and stay, and cleared on exit or when DeathMallTimer
    /// finishes.
    /// </summary>
    public bool isInsideMallBox;
    public bool isInsideRocketBox;
    /// <summary>
    /// Created in Awake so that OnEnable, which runs after Awake, can enable it and subscribe to
    /// its actions.
    /// </summary>
    public InputMaster controls;
    /// <summary>
    /// Aim moves this object every frame to a point in front of the player, offset by the aim
    /// stick.
    /// </summary>
    public GameObject aimPoint;
    /// <summary>
    /// Aim sets this true only when both aim stick axes are non-zero.
    /// </summary>
    bool isAiming;
    public bool lvl0;
    public bool lvl1;
    public bool lvl2;
    public bool lvl3;
    public bool lvl4;
    public bool lvl5;
    

    //Knife
    public bool gotKnife;
    /// <summary>
    /// Each weapon has four parts: a got flag, an equip flag, an aim flag that drives the Animator,
    /// and a GameObject that is shown only while aiming. Update runs the got checks in the order
    /// knife, handgun, ShootGun, rifle, and each one clears the other equip flags. After a frame,
    /// the equip flags therefore name the last owned weapon in that order.
    /// </summary>
    public bool equipKnife;
    public bool aimingKnife;
    /// <summary>
    /// Shown only while aim input is held with the knife equipped; Start hides all four weapon
    /// objects.
    /// </summary>
    public GameObject activateKnife;
    //Handgun
    public bool gotHandGun;
    public bool equipedHandGun;
    /// <summary>
    /// Held false during isRecoilGun, so the Animator shows recoil instead of aim, and set back to
    /// true when isRecoilGunTimer ends.
    /// </summary>
    public bool aimHandGun;
    public GameObject activateHandGun;
    //ShootGun
    public bool gotShootGun;
    public bool equipShootGun;
    public bool aimingShootGun;
    public GameObject activateShootGun;
    //RifleGun
    public bool gotRifle;
    public bool equipRifleGun;
    public bool aimingRifle;
    public GameObject activateRifleGun;

    //End-Weapons-Equip


    public bool animationUI;
    /// <summary>
    /// Copied from the collision flags after the move, so the grounded block in Update acts on the
    /// previous frame's contact result.
    /// </summary>
    public bool isGrounded;
    public bool isWalking;
    public bool isRunning;
    public bool isFacingRight;
    /// <summary>
    /// Set by GetGroundType when the ground normal is steeper than the controller's slopeLimit;
    /// Update then replaces the input velocity with a slide vector.
    /// </summary>
    public bool isSlopeSliding;
    /// <summary>
    /// The three crouch states: each branch of DuckingAndCreeping sets all three, so at most one is
    /// true after any of its changes.
    /// </summary>
    public bool isDucking;
    public bool isCreeping;
    public bool isIdleCreeping;
    /// <summary>
    /// Running flag of the Invulnerable coroutine. While it is set, weapon aiming is blocked and
    /// another standing-damage coroutine is not started.
    /// </summary>
    public bool isDamaged;
    public bool isDamagedDuck;
    /// <summary>
    /// True while the player creeps inside a Hiding trigger; collisions between the player's layer
    /// and layer 15 are ignored for as long as it holds.
    /// </summary>
    public bool isHiding;
    public bool isScared;
    /// <summary>
    /// Set while inside a Rocket trigger. It zeroes grounded movement, blocks aiming and ducking,
    /// and while it holds, damage takes the InvulnerableRocket path.
    /// </summary>
    public bool isRocket;
    public bool isRocketDamaged;
    public bool isDeadPlayer;
    public bool isDeadCrawlPlayer;
    public bool canDuck;
    public bool canClimbStairs;
    public bool canClimbStairsDown;
    public bool canClimbBox;
    public bool canClimbBoxDown;
    public bool canClimbLadder;
    public bool canClimbLadderDown;
    /// <summary>
    /// True while aim input is held with the selected weapon, and false once it is released.
    /// </summary>
    public bool canNotShoot;
    public bool canGoRightDoor;
    public bool canGoLeftDoor;

    /// <summary>
    /// Velocity in units per second, turned into a step only at the move call. It persists across
    /// frames so that y keeps gaining fall speed while airborne.
    /// </summary>
    private Vector3 _moveDirection = Vector3.zero;
    /// <summary>
    /// Ground normal from the last GetGroundType hit, used as the direction of the slope slide.
    /// </summary>
    private Vector3 _slopeGradient = Vector3.zero;
    /// <summary>
    /// Speeds multiply the stick x value. With x = 1, walking gives 2 units/s, running 3 and
    /// creeping 1; with x = 0.5 while running, it gives 1.5.
    /// </summary>
    public float walkSpeed = 2.0f;
    public float runSpeed = 3.0f;
    /// <summary>
    /// Taken from y as gravity * deltaTime each frame, so at 60 fps y falls by about 0.33 per
    /// frame.
    /// </summary>
    public float gravity = 20.0f;
    public float slopeSlideSpeed = 4.0f;
    public float creepSpeed = 1.0f;
    /// <summary>
    /// Shared by the ceiling probes that allow standing up and by the ground probes in
    /// GetGroundType.
    /// </summary>
    public LayerMask layerMask;
    public PlayerStatus _playerStatus;
    /// <summary>
    /// Its GameIsPaused flag blocks every action-button interaction.
    /// </summary>
    GameManager _pauseMenu;

    private CharacterController2D.CharacterCollisionState2D _flags;
    private CharacterController2D _characterController;
    private float _slopeAngle;
    private BoxCollider2D _boxCollider;
    /// <summary>
    /// The full standing height, captured before any crouch changes the collider. Crouching halves
    /// this value and standing restores it.
    /// </summary>
    private Vector2 _originalBoxColliderSize;
    /// <summary>
    /// Probe points rebuilt from the current position and collider size before each raycast.
    /// </summary>
    private Vector3 _frontTopCorner;
    private Vector3 _backTopCorner;
    private Vector3 _frontBottomCorner;
    private Vector3 _backBottomCorner;

    public Animator _animator;
    public GlobalTypes.GroundType _groundType;
    /// <summary>
    /// The first one-way platform stood on. DisableOneWayPlatform turns its edge collider off for a
    /// second and then forgets it.
    /// </summary>
    private GameObject _tempOneWayPlatform;
    /// <summary>
    /// The first moving platform stood on. The player stays parented to it until ClearGroundType
    /// runs.
    /// </summary>
    private GameObject _tempMovingPlatform;
    /// <summary>
    /// Per-frame offset read from the MovingPlatform component. It is zeroed only in the grounded
    /// block, so in the air it keeps the last value read.
    /// </summary>
    private Vector3 _movingPlatformVelocity = Vector3.zero;
    /// <summary>
    /// Effector data from the last effector trigger entered; leaving an effector resets both to
    /// none and zero.
    /// </summary>
    private Vector3 _currentEffectorAdjustment = Vector3.zero;
    private GlobalTypes.EffectorType _currentEffectorType;

    /// <summary>
    /// Running flags of the slash and recoil timers. While any is set, the matching aim flag stays
    /// false and DuckingAndCreeping does nothing.
    /// </summary>
    public bool isSlashing;
    public bool isRecoilGun;
    public bool isRecoilShootGun;
    public bool isRecoilRifle;
    /// <summary>
    /// Builds the input asset here rather than in Start, because OnEnable needs it before Start
    /// runs.
    /// </summary>
    private void Awake()
    {
        controls = new InputMaster();   
    }

    /// <summary>
    /// Caches components, hides all weapon objects, and starts the player facing right with ducking
    /// allowed.
    /// </summary>
    void Start()
    {
        _playerStatus = GetComponent<PlayerStatus>();
        _characterController = GetComponent<CharacterController2D>();
        _boxCollider = GetComponent<BoxCollider2D>();
        // Must be read before any crouch, because crouching sizes the collider from this value.
        _originalBoxColliderSize = _boxCollider.size;
        _pauseMenu = FindObjectOfType<GameManager>();
        activateKnife.SetActive(false);
        activateHandGun.SetActive(false);
        activateShootGun.SetActive(false);
        activateRifleGun.SetActive(false);


        isFacingRight = true;
        canDuck = true;
    }

    /// <summary>
    /// The order each frame is: aim, grounded input and state handling, vertical velocity, platform
    /// and effector changes, the move, ground detection, and the Animator. Ground state is read
    /// after the move, so the next frame's grounded block uses it.
    /// </summary>
    void Update()
    {
        // Runs before the grounded block; that block then overwrites _moveDirection when canTurn
        // is true.
        Aim();

        if (isGrounded)
        {
            // isInvulnerable is held by PlayerStatus. Here it stops walking and running and
            // chooses a damage reaction from the current pose.
            if (_playerStatus.isInvulnerable)
            {
                isRunning = false;
                isWalking = false;
                // Each damage coroutine starts only while its own flag is clear, so one runs at a
                // time while isInvulnerable holds.
                if (!isDucking && !isCreeping && !isIdleCreeping && !isDamaged)
                {
                    // Standing damage freezes the player for 3 seconds through Invulnerable.
                    StartCoroutine("Invulnerable");
                }
                // In a rocket and not aiming, the rocket damage reaction runs. Otherwise a
                // crouched pose starts the ducking damage reaction.
                if(isRocket && !aimHandGun && !aimingKnife)
                {
                    if (!isRocketDamaged)
                    {
                        StartCoroutine("InvulnerableRocket");
                    }
                } else if ((isDucking || isCreeping || isIdleCreeping) && !isDamagedDuck) 
                {
                    StartCoroutine("InvulnerableDucking");
                }
            }
            // Like the damage coroutines, the 10 second timer starts only while none is running.
            if (_playerStatus.isDead && !isDeadPlayer && !isDeadCrawlPlayer)
            {
                // Dying while standing plays the 10 second standing death. Dying while ducked,
                // creeping or in ducking damage plays the crawl death.
                if(!isDucking && !isCreeping && !isIdleCreeping && !isDamagedDuck)
                {
                    StartCoroutine("isDeadTimer");
                } else
                {
                    StartCoroutine("isDeadCrawlTimer");
                }
                
            }
            // While PlayerStatus reports a rocket death, the rocket flags are cleared every frame.
            // DeathRocketTimer starts once, guarded by isDeadInsideRocket.
            if (_playerStatus.isDeadRocket) 
            {
                isRocketDamaged = false;
                isRocket = false;
                if (!isDeadInsideRocket)
                {
                    StartCoroutine("DeathRocketTimer");
                }
            }
            if (canTurn)
            {
                // The raw stick vector, normally in the range -1 to 1 per axis; it is scaled by a
                // speed below.
                _moveDirection = controls.Player.Movement.ReadValue<Vector2>();
            }
            if (canDuck) 
            {
                canDuck = true;
            }
            if (playerStop)
            {
                canDuck = false;
                canTurn = false;
                _moveDirection.x = _moveDirection.x * 0f;
                _moveDirection.y = _moveDirection.y * 0f;
            }            
            if (playerFreeze) 
            {
                canDuck = false;
                canTurn = false;
                _moveDirection.x = _moveDirection.x * 0f;
                _moveDirection.y = _moveDirection.y * 0f;
            }
            if (creditFreeze)
            {
                // creditFreeze is checked last, and its else branch restores turning and ducking
                // only when the other two freezes are also clear.
                canDuck = false;
                canTurn = false;
                _moveDirection.x = _moveDirection.x * 0f;
                _moveDirection.y = _moveDirection.y * 0f;
            } else if (!playerFreeze && !playerStop)
            {
                canDuck = true;
                canTurn = true;
            }
            // Creeping takes creepSpeed alone; the else branch below applies walkSpeed only when not
            // creeping.
            if (isCreeping)
            {
                _moveDirection.x *= creepSpeed;
            }
            // Running needs the run input and a stick push of at least 0.10 either way. At x =
            // 0.05 with run held, isRunning becomes false and x stays unscaled at 0.05.
            if (controls.Player.Run.ReadValue<float>() > 0 && !isCreeping)
            {
                if (_moveDirection.x >= 0.10f)
                {
                    isRunning = true;
                    _moveDirection.x *= runSpeed;
                }
                else if (-_moveDirection.x >= 0.10f)
                {
                    isRunning = true;
                    _moveDirection.x *= runSpeed;
                }
                else
                {
                    isRunning = false;
                }
            }
            else
            {
                // Any frame without run input counts as walking, even with no stick input.
                isWalking = true;
                isRunning = false;
                if (!isCreeping)
                {
                    _moveDirection.x *= walkSpeed;
                }
            }
            // A rocket, or rocket damage while not ducking, zeroes movement and stops turning for
            // that frame.
            if (isRocket || (isRocketDamaged && !isDucking))
            {
                canTurn = false;
                _moveDirection.x = _moveDirection.x * 0f;
                _moveDirection.y = _moveDirection.y * 0f;
            }

            if (canClimbStairs) 
            {
                // Each interaction zone starts a timed position move plus a UI timer. Stairs and
                // ladders use the 5.5 second UI timer and boxes and doors the 3 second one, so the
                // UI flag outlasts each move.
                if(controls.Player.ActionButton.triggered && !_pauseMenu.GameIsPaused)
                {
                    StartCoroutine(MoveUpStairs());
                    StartCoroutine(UIisActiveatedLong());
                    // Stairs up move toward +x, so the player is turned to face right; going down
                    // faces left.
                    FlipToRight();
                }
            }
            if (canClimbStairsDown)
            {
                if (controls.Player.ActionButton.triggered && !_pauseMenu.GameIsPaused)
                {
                    StartCoroutine(MoveDownStairs());
                    StartCoroutine(UIisActiveatedLong());
                    FlipToLeft();
                }
            }
            if (canClimbBox) 
            {
                if (controls.Player.ActionButton.triggered && !_pauseMenu.GameIsPaused)
                {
                    StartCoroutine(MoveUpBox());
                    StartCoroutine(UIisActiveated());
                }
            }
            if (canClimbBoxDown)
            {
                if (controls.Player.ActionButton.triggered && !_pauseMenu.GameIsPaused)
                {
                    StartCoroutine(MoveDownBox());
                    StartCoroutine(UIisActiveated());
                }
            }

            if (canClimbLadder)
            {
                if (controls.Player.ActionButton.triggered && !_pauseMenu.GameIsPaused)
                {
                    StartCoroutine(MoveUpLadder());
                    StartCoroutine(UIisActiveatedLong());
                }
            }

            if (canClimbLadderDown)
            {
                if (controls.Player.ActionButton.triggered && !_pauseMenu.GameIsPaused)
                {
                    StartCoroutine(MoveDownLadder());
                    StartCoroutine(UIisActiveatedLong());
                }
            }

            if (canGoRightDoor)
            {
                if (controls.Player.ActionButton.triggered && !_pauseMenu.GameIsPaused)
                {
                    StartCoroutine(MoveOutRightDoor());
                    StartCoroutine(UIisActiveated());
                }
            }

            if (canGoLeftDoor)
            {
                if (controls.Player.ActionButton.triggered && !_pauseMenu.GameIsPaused)
                {
                    StartCoroutine(MoveOutLeftDoor());
                    StartCoroutine(UIisActiveated());
                }
            }

            // Standing resets y to zero before gravity is added below, so fall speed does not
            // build up on the ground. Each frame then makes only a small downward step.
            _moveDirection.y = 0f;
            _movingPlatformVelocity = Vector3.zero;

            // Facing follows the sign of x; zero leaves the facing unchanged.
            if (_moveDirection.x < 0.0f)
            {
                transform.eulerAngles = new Vector3(0, 180, 0);
                isFacingRight = false;
            }
            else if (_moveDirection.x > 0.0f)
            {
                transform.eulerAngles = new Vector3(0, 0, 0);
                isFacingRight = true;
            }

            if (isSlopeSliding)
            {
                // The slide vector is the ground normal scaled by slopeSlideSpeed, with y negated.
                // A 50 degree slope has a normal of about (0.77, 0.64), which gives about (3.06,
                // -2.57).
                _moveDirection = new Vector3(_slopeGradient.x * slopeSlideSpeed, -_slopeGradient.y * slopeSlideSpeed, 0);
            }
            // Runs after facing and sliding, so the crouch transitions see this frame's final
            // horizontal input.
            DuckingAndCreeping();
            if (gotKnife) 
            {
                equipKnife = true;
                equipedHandGun = false;
                equipShootGun = false;
                equipRifleGun = false;
            }
            if (equipKnife) 
            {
                // The knife can be aimed only while standing, not damaged, not in a rocket and not
                // stopped; aiming zeroes horizontal movement.
                if (controls.Player.Aiming.ReadValue<float>() > 0 && equipKnife && !equipedHandGun && !equipShootGun && !equipRifleGun && !isDamaged && !isDucking && !isCreeping && !isRocket && !isRocketDamaged && !isDeadInsideRocket && !playerStop)
                {
                    canNotShoot = true;
                    canTurn = false;
                    activateKnife.SetActive(true);
                    // During a slash the aim flag is held false, so the Animator shows the slash.
                    // The fire check below also cannot start a second slash until isSlashingTimer
                    // sets the flag back.
                    if (!isSlashing) 
                    {
                        aimingKnife = true;
                    }
                    else if (isSlashing)
                    {
                        aimingKnife = false;
                    }
                    aimHandGun = false;
                    aimingShootGun = false;
                    aimingRifle = false;
                    _moveDirection.x = _moveDirection.x * 0f;
                } else 
                {
                    canNotShoot = false;
                    canTurn = true;
                    activateKnife.SetActive(false);
                    // Releasing the input during a slash leaves aimingKnife for isSlashingTimer to
                    // restore; the next frame without input clears it.
                    if (!isSlashing)
                    {
                        aimingKnife = false;
                    }
                    aimHandGun = false;
                    aimingShootGun = false;
                    aimingRifle = false;
                }     
            }
            if (aimingKnife) 
            {
                if (controls.Player.Fire.triggered)
                {
                    // Started by name so the coroutine runs on this component; the slash lasts 0.3
                    // seconds.
                    StartCoroutine("isSlashingTimer");
                }
            }

            
            if (gotHandGun) 
            {
                equipKnife = false;
                equipedHandGun = true;
                equipShootGun = false;
                equipRifleGun = false;
            }
            // Unlike the knife, the pose checks for the handgun sit on the outer condition. A
            // crouched or stopped player therefore skips this whole block, hide branch included.
            if (equipedHandGun && !isDucking && !isCreeping && !isRocket && !isRocketDamaged && !isDeadInsideRocket && !playerStop)
            {
                if (controls.Player.Aiming.ReadValue<float>() > 0 && !equipKnife && equipedHandGun && !equipShootGun && !equipRifleGun && !isDamaged)
                {
                    canNotShoot = true;
                    canTurn = false;
                    activateHandGun.SetActive(true);
                    aimingKnife = false; 
                    if (!isRecoilGun) 
                    {
                        aimHandGun = true;
                    }
                    else if(isRecoilGun)
                    {
                        aimHandGun = false;
                    }
                    aimingShootGun = false;
                    aimingRifle = false;
                    _moveDirection.x = _moveDirection.x * 0f;
                }
                else
                {
                    canNotShoot = false;
                    canTurn = true;
                    activateHandGun.SetActive(false);
                    aimingKnife = false;
                    if (!isRecoilGun)
                    {
                        aimHandGun = false;
                    }
                    aimingShootGun = false;
                    aimingRifle = false;
                }
            }
            if (aimHandGun)
            {
                if (controls.Player.Fire.triggered)
                {
                    // Each fire press while aiming starts a 0.2 second recoil, during which
                    // aimHandGun stays false and blocks another shot.
                    StartCoroutine("isRecoilGunTimer");
                }
            }
            if (gotShootGun)
            {
                equipKnife = false;
                equipedHandGun = false;  
                equipShootGun = true;
                equipRifleGun = false;
            }
            // Same pattern as the handgun: the pose gates the block, held input aims, and release
            // hides the weapon object.
            if (equipShootGun && !isDucking && !isCreeping && !isCreeping && !isRocket && !isRocketDamaged && !isDeadInsideRocket && !playerStop)
            {
                if (controls.Player.Aiming.ReadValue<float>() > 0 && !equipKnife && !equipedHandGun && equipShootGun && !equipRifleGun  && !isDamaged)
                {
                    canNotShoot = true;
                    canTurn = false;
                    activateShootGun.SetActive(true);
                    aimingKnife = false;
                    aimHandGun = false;
                    if (!isRecoilShootGun)
                    {
                        aimingShootGun = true;
                    }
                    else if (isRecoilShootGun)
                    {
                        aimingShootGun = false;
                    }
                    aimingRifle = false;
                    _moveDirection.x = _moveDirection.x * 0f;
                }
                else
                {
                    canNotShoot = false;
                    canTurn = true;
                    activateShootGun.SetActive(false);
                    aimingKnife = false;
                    aimHandGun = false;
                    if (!isRecoilShootGun)
                    {
                        aimingShootGun = false;
                    }
                    aimingRifle = false;
                }
            }
            if (aimingShootGun)
            {
                if (controls.Player.Fire.triggered)
                {
                    // ShootGun recoil lasts 0.6 seconds before the next shot can be fired.
                    StartCoroutine("isRecoilShootGunTimer");
                }
            }  
            if (gotRifle)
            {
                equipKnife = false;
                equipedHandGun = false;  
                equipShootGun = false;
                equipRifleGun = true;
            }
            // Rifle block, using the same pattern with its own recoil flag.
            if (equipRifleGun && !isDucking && !isCreeping && !isCreeping && !isRocket && !isRocketDamaged && !isDeadInsideRocket && !playerStop)
            {
                if (controls.Player.Aiming.ReadValue<float>() > 0 && !equipKnife && !equipedHandGun && !equipShootGun && equipRifleGun && !isDamaged)
                {
                    canNotShoot = true;
                    canTurn = false;
                    activateRifleGun.SetActive(true);
                    aimingKnife = false;
                    aimHandGun = false;
                    aimingShootGun = false;
                    if (!isRecoilRifle)
                    {
                        aimingRifle = true;
                    }
                    else if  (isRecoilRifle)
                    {
                        aimingRifle = false;
                    }
                    _moveDirection.x = _moveDirection.x * 0f;

                }
                else
                {
                    canNotShoot = false;
                    canTurn = true;
                    activateRifleGun.SetActive(false);
                    aimingKnife = false;
                    aimHandGun = false;
                    aimingShootGun = false;
                    if (!isRecoilRifle)
                    {
                        aimingRifle = false;
                    }
                }
            }
            if (aimingRifle)
            {
                if (controls.Player.Fire.triggered)
                {
                    // Rifle recoil lasts 0.3 seconds.
                    StartCoroutine("isRecoilRifleTimer");
                }
            }
            //End_WEAPONS
        }
        // Reads the legacy Input Manager "Vertical" axis, not the InputMaster asset. When it is
        // pushed up and vertical speed is under 0.2, y restarts from zero. With gravity 20 and
        // deltaTime 0.016, y becomes -0.016 - 0.32 = -0.336.
        if (Input.GetAxis("Vertical") > 0.5f && _characterController.velocity.y < 0.2f)
        {
            _moveDirection.y = 0;
            _moveDirection.y -= Time.deltaTime;
            _moveDirection.y -= gravity * Time.deltaTime;
        }
        else if (isDucking)
        {
            // Crouched or not, y otherwise keeps gaining fall speed at gravity * deltaTime per
            // frame.
            _moveDirection.y -= gravity * Time.deltaTime;
        }
        else
        {
            _moveDirection.y -= gravity * Time.deltaTime;
        }

        if (_tempMovingPlatform && _groundType.Equals(GlobalTypes.GroundType.MovingPlatform))
        {
            // The platform's frame offset is read only while standing on a moving platform that
            // GetGroundType has recorded.
            _movingPlatformVelocity = _tempMovingPlatform.GetComponent<MovingPlatform>().difference;
        }

        if (!isGrounded)
        {
            // In the air, the platform offset is added only when the player pushes the same way
            // the platform moved. For example, x = 2 with a platform offset of 0.05 gives 2.05;
            // pushing the opposite way adds nothing.
            if (_moveDirection.x > 0.0f && _movingPlatformVelocity.x > 0.0f)
            {
                _moveDirection.x += _movingPlatformVelocity.x;
            }
            else if (_moveDirection.x < 0.0f && _movingPlatformVelocity.x < 0.0f)
            {
                _moveDirection.x += _movingPlatformVelocity.x;
            }
        }

        if (!_currentEffectorType.Equals(GlobalTypes.EffectorType.None))
        {
            EffectorAdjustment();
        }

        // The only call that moves the player through collision; the velocity becomes a
        // displacement here.
        _characterController.move(_moveDirection * Time.deltaTime);
        _flags = _characterController.collisionState;

        // Hitting a ceiling adds another frame of gravity, so upward speed falls away twice as
        // fast.
        if (_flags.above)
        {
            _moveDirection.y -= gravity * Time.deltaTime;
        }

        isGrounded = _flags.below;

        if (isGrounded)
        {
            // Checking the ground before the Animator update keeps the slope slide and platform
            // parenting current for the next frame.
            GetGroundType();
        }
        else if (!isGrounded && !_flags.wasGroundedLastFrame)
        {
            // Ground state is cleared only after two airborne frames in a row, so a single missed
            // contact frame keeps the platform parent.
            ClearGroundType();
        }

        // Runs last so the Animator sees every flag and velocity change made this frame.
        UpdateAnimator();
    }

    /// <summary>
    /// Subscribed to Movement.performed in OnEnable. It sets x to walkSpeed whatever the stick
    /// value, and the grounded block overwrites x the next time canTurn allows a read.
    /// </summary>
    void Move()
    {
        Vector2 value = controls.Player.Movement.ReadValue<Vector2>();
        _moveDirection.x = walkSpeed;
    }
    /// <summary>
    /// Sets horizontal velocity to zero; the stick value it reads is not applied.
    /// </summary>
    void MoveOff()
    {
        Vector2 value = controls.Player.Movement.ReadValue<Vector2>();
        _moveDirection.x = 0f;

    }
    /// <summary>
    /// Places aimPoint 2 units in front of the player and 0.8 units up, then adds the aim stick.
    /// Facing right at (10, 0) with stick (0.5, 0.5) gives (12.5, 1.3); facing left gives (8.5,
    /// 1.3).
    /// </summary>
    void Aim()
    {
        Vector2 value = controls.Player.Aim.ReadValue<Vector2>();
        if (isFacingRight)
        {
            if (value.x != 0 && value.y != 0)
            {
                isAiming = true;
            }
            else
            {
                isAiming = false;
            }

            // Re-applies the current facing each frame, so the rotation matches isFacingRight.
            FlipToRight();

            aimPoint.transform.position = new Vector3(transform.position.x + value.x + 2f, transform.position.y + value.y + 0.8f, aimPoint.transform.position.z);

        } else if (!isFacingRight)
        {
            if (value.x != 0 && value.y != 0)
            {
                isAiming = true;
            }
            else
            {
                isAiming = false;
            }

            // Facing left zeroes horizontal velocity here, before the grounded block reads new
            // stick input.
            _moveDirection.x = _moveDirection.x * 0f;
            FlipToLeft();

            aimPoint.transform.position = new Vector3(transform.position.x + value.x - 2f, transform.position.y + value.y + 0.8f, aimPoint.transform.position.z);

        }
        
    }
    /// <summary>
    /// Enables every action in the asset so that ReadValue and triggered report input.
    /// </summary>
    void OnEnable()
    {
        controls.Enable();
        controls.Player.Movement.performed += ctx => 
        {
            Move();
        };
    }
    /// <summary>
    /// Disables the asset's actions while this component is inactive.
    /// </summary>
    void OnDisable()
    {
        controls.Disable();
        controls.Player.Movement.performed -= ctx =>
        {
            MoveOff();
        };
    }
    
    /// <summary>
    /// Crouch state machine: stand, duck, creep and idle creep. Each frame it makes at most one
    /// change, because every change returns. It does nothing while any weapon is aimed or in
    /// recoil, during a slash, in a rocket, or while canDuck is false.
    /// </summary>
    void DuckingAndCreeping()
    {
        // The ceiling probes start at 2.5 parts of the width from the centre and cast 2 units up.
        // Standing up is allowed only when both miss.
        _frontTopCorner = new Vector3(transform.position.x + _boxCollider.size.x / 2.5f, transform.position.y + _boxCollider.size.y / 2f, 0);
        _backTopCorner = new Vector3(transform.position.x - _boxCollider.size.x / 2.5f, transform.position.y + _boxCollider.size.y / 2f, 0);

        RaycastHit2D frontCornerHit = Physics2D.Raycast(_frontTopCorner, Vector2.up, 2f, layerMask);
        RaycastHit2D backCornerHit = Physics2D.Raycast(_backTopCorner, Vector2.up, 2f, layerMask);

        if (!aimingKnife && !aimHandGun && !aimingShootGun && !aimingRifle && !isRocket && !isRecoilGun && !isRecoilRifle && !isRecoilShootGun && !isSlashing && canDuck) 
        {
            // Ducking starts only from a standstill and only on the frame the down input fires.
            if (controls.Player.MovementDown.triggered && _moveDirection.x == 0f && !isIdleCreeping && !isDamaged)
            {
                if (!isDucking && !isCreeping && !isDamagedDuck && !isIdleCreeping) 
                {
                    // Halves the collider height and drops the transform by a quarter of the
                    // standing height. With a standing height of 2, the size becomes 1 and the
                    // drop is 0.5, which keeps the bottom edge at the same level when the collider
                    // is centred on the transform.
                    _boxCollider.size = new Vector2(_boxCollider.size.x, _originalBoxColliderSize.y / 2);
                    transform.position = new Vector3(transform.position.x, transform.position.y - _originalBoxColliderSize.y / 4, 0);
                    // The controller's ray spacing depends on the collider size, so it must be
                    // recalculated after each resize.
                    _characterController.recalculateDistanceBetweenRays();
                }
                isDucking = true;
                isCreeping = false;
                isIdleCreeping = false;
                return;
            }
            // Moving while ducked switches to creeping, and the collider stays at half height.
            if (isDucking && !isIdleCreeping && !isDamagedDuck)
            {
                if (_moveDirection.x < 0.0f || _moveDirection.x > 0.0f)
                {
                    if (!isDucking && !isCreeping && !isIdleCreeping)
                    {
                        _boxCollider.size = new Vector2(_boxCollider.size.x, _originalBoxColliderSize.y / 2);
                        transform.position = new Vector3(transform.position.x, transform.position.y - _originalBoxColliderSize.y / 4, 0);
                        _characterController.recalculateDistanceBetweenRays();
                    }
                    isDucking = false;
                    isCreeping = true;
                    isIdleCreeping = false;
                    return;
                }
            }
            // Moving from idle creep switches back to creeping.
            if (!isDucking && isIdleCreeping && !isDamagedDuck)
            {
                if (_moveDirection.x < 0.0f || _moveDirection.x > 0.0f)
                {
                    if (!isDucking && !isCreeping && !isIdleCreeping)
                    {
                        _boxCollider.size = new Vector2(_boxCollider.size.x, _originalBoxColliderSize.y / 2);
                        transform.position = new Vector3(transform.position.x, transform.position.y - _originalBoxColliderSize.y / 4, 0);
                        _characterController.recalculateDistanceBetweenRays();
                    }
                    isDucking = false;
                    isCreeping = true;
                    isIdleCreeping = false;
                    isDamagedDuck = false;
                    return;
                }
            }
            // Stopping while creeping switches to idle creep.
            if (isCreeping && !isDucking && !isIdleCreeping && !isDamagedDuck && _moveDirection.x == 0f)
            {
                if (!isDucking && !isCreeping && !isIdleCreeping)
                {
                    _boxCollider.size = new Vector2(_boxCollider.size.x, _originalBoxColliderSize.y / 2);
                    transform.position = new Vector3(transform.position.x, transform.position.y - _originalBoxColliderSize.y / 4, 0);
                    _characterController.recalculateDistanceBetweenRays();
                }
                isDucking = false;
                isCreeping = false;
                isIdleCreeping = true;
                return;
            }
            // Standing up from idle creep needs clear headroom and the up input. The collider
            // returns to full height and the player is raised by a quarter of that height, undoing
            // the crouch offset.
            if (!frontCornerHit.collider && !backCornerHit && isIdleCreeping && !isDucking && !isCreeping && !isDamagedDuck && _moveDirection.x == 0f)
            {
                if (controls.Player.MovementUp.triggered)
                {
                    if (!isDucking && !isCreeping && isIdleCreeping)
                    {
                        _boxCollider.size = new Vector2(_boxCollider.size.x, _originalBoxColliderSize.y);
                        transform.position = new Vector3(transform.position.x, transform.position.y + _originalBoxColliderSize.y / 4, 0);
                        _characterController.recalculateDistanceBetweenRays();
                    }
                    isDucking = false;
                    isCreeping = false;
                    isIdleCreeping = false;
                    // FreezeTimer holds the player still for 1.2 seconds after standing.
                    StartCoroutine("FreezeTimer");
                    Debug.Log("STAND FROM CREEP");
                    return;
                }
            }
            // Standing from a duck works the same way, without the creep checks and without
            // returning early.
            if (!frontCornerHit.collider && !backCornerHit && isDucking && !isDamagedDuck)
            {
                if (controls.Player.MovementUp.triggered)
                {
                    _boxCollider.size = new Vector2(_boxCollider.size.x, _originalBoxColliderSize.y);
                    transform.position = new Vector3(transform.position.x, transform.position.y + _originalBoxColliderSize.y / 4, 0);
                    _characterController.recalculateDistanceBetweenRays();
                    isDucking = false;
                    isCreeping = false;
                    isIdleCreeping = false;
                    StartCoroutine("FreezeTimer");
                    Debug.Log("STAND FROM DUCK");
                }
            }
        } 

    }
    
    /// <summary>
    /// Turns off the remembered one-way platform's edge collider for one second, then turns it back
    /// on and forgets the platform. This makes the player fall through it.
    /// </summary>
    IEnumerator DisableOneWayPlatform()
    {
        if (_tempOneWayPlatform)
        {
            _tempOneWayPlatform.GetComponent<EdgeCollider2D>().enabled = false;
        }
        
        yield return new WaitForSeconds(1f);

        if (_tempOneWayPlatform)
        {
            _tempOneWayPlatform.GetComponent<EdgeCollider2D>().enabled = true;
            _tempOneWayPlatform = null;
        }
    }
    /// <summary>
    /// The last effector entered replaces any earlier one. A Respawning trigger moves the player to
    /// the world origin.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        Effector effector = collider.gameObject.GetComponent<Effector>();

        if (effector)
        {
            _currentEffectorType = effector.effectorType;
            _currentEffectorAdjustment = effector.effectorAdjustment;
        }
        if (collider.tag == "Scare") 
        {
            StartCoroutine("ScaredTimer");
        }
        if (collider.tag == "KillBox") 
        {
            isInsideMallBox = true;
        }
        if (collider.tag == "Respawning")
        {
            transform.position = new Vector3(0f, 0f, 0f);
        }
    }
    /// <summary>
    /// Runs on every physics step while overlapping, so the zone flags stay set for as long as the
    /// player is inside.
    /// </summary>
    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "KillBox")
        {
            isInsideMallBox = true;
        }
        if (collider.tag == "Rocket" && !isDucking)
        {
            // Entering a rocket turns the player right and freezes them; leaving clears isRocket
            // but not the freeze.
            FlipToRight();
            isRocket = true;
            isDucking = false;
            playerFreeze = true;
        }
        // Stay and Exit start the 10 second DeathMallTimer only while none is running.
        if (collider.tag == "Killself" && !isDucking)
        {
            if (!isSuicideInMall)
            {
                // DeathMallTimer clears playerFreeze after 10 seconds, but this branch sets it
                // again on every step while the player stays in the zone.
                StartCoroutine("DeathMallTimer");
            }
            isDucking = false;
            playerFreeze = true;
        }
        if (collider.tag == "StairsUp") 
        {
            canClimbStairs = true;
        }
        if (collider.tag == "StairsDown")
        {
            canClimbStairsDown = true;
        }
        if (collider.tag == "BoxUp") 
        {
            canClimbBox = true;
        }
        if (collider.tag == "BoxDown") 
        {
            canClimbBoxDown = true;
        }
        if (collider.tag == "DoorRight") 
        {
            canGoRightDoor = true;
        }
        if (collider.tag == "DoorLeft") 
        {
            canGoLeftDoor = true;
        }
        if (collider.tag == "LadderUp") 
        {
            canClimbLadder = true;
        }
        if (collider.tag == "LadderDown") 
        {
            canClimbLadderDown = true;
        }
        // In a Hiding zone the player is hidden only while creeping or idle creeping. Collisions
        // with layer 15 are ignored while hidden and restored otherwise.
        if (collider.tag == "Hiding") 
        {
            if (isIdleCreeping || isCreeping) 
            {
                isHiding = true;
                Physics2D.IgnoreLayerCollision(this.gameObject.layer, 15, true);
            } else if (!isIdleCreeping || !isCreeping) 
            {
                isHiding = false;
                Physics2D.IgnoreLayerCollision(this.gameObject.layer, 15, false);
            }
            
        }
        if (collider.tag == "HideHint")
        {
            // A HideHint zone sets the ladder-down flag, and leaving it clears that flag.
            canClimbLadderDown = true;
        }
    }
    /// <summary>
    /// Clears the flags that the trigger callbacks set while overlapping. Tags that have no flag to
    /// clear are ignored.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collider)
    {
        // Only leaving an effector zone clears the current effector.
        if (collider.gameObject.GetComponent<Effector>())
        {
            _currentEffectorType = GlobalTypes.EffectorType.None;
            _currentEffectorAdjustment = Vector3.zero;
        }
        if (collider.tag == "Killself" && !isDucking)
        {
            if (!isSuicideInMall)
            {
                StartCoroutine("DeathMallTimer");
            }
            isDucking = false;
            playerFreeze = true;
        }
        if (collider.tag == "KillBox") 
        {
            isInsideMallBox = false;
        }
        // Leaving a rocket clears only isRocket; playerFreeze stays set until a timer clears it.
        if(collider.tag == "Rocket")
        {
            isRocket = false;
        }
        if (collider.tag == "StairsUp")
        {
            canClimbStairs = false;
        }
        if (collider.tag == "StairsDown")
        {
            canClimbStairsDown = false;
        }
        if (collider.tag == "BoxUp")
        {
            canClimbBox = false;
        }
        if (collider.tag == "BoxDown")
        {
            canClimbBoxDown = false;
        }
        if (collider.tag == "DoorRight")
        {
            canGoRightDoor = false;
        }
        if (collider.tag == "DoorLeft")
        {
            canGoLeftDoor = false;
        }
        if (collider.tag == "LadderUp")
        {
            canClimbLadder = false;
        }
        if (collider.tag == "LadderDown" || collider.tag == "HideHint")
        {
            canClimbLadderDown = false;
        }
        // Leaving the hiding zone ends hiding and restores collisions with layer 15 in every
        // crouch state.
        if (collider.tag == "Hiding")
        {
            if (isIdleCreeping || isCreeping)
            {
                isHiding = false;
                Physics2D.IgnoreLayerCollision(this.gameObject.layer, 15, false);
            }
            else if (!isIdleCreeping || !isCreeping)
            {
                isHiding = false;
                Physics2D.IgnoreLayerCollision(this.gameObject.layer, 15, false);
            }

        }
    }
    
    /// <summary>
    /// Finds what the player stands on with a 2 unit ray down from the centre. If that misses, it
    /// tries the two bottom corners at the full half-width.
    /// </summary>
    void GetGroundType()
    {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, -Vector3.up, 2f, layerMask);

        if (!hit.collider)
        {
            _frontBottomCorner = new Vector3(transform.position.x + _boxCollider.size.x / 2, transform.position.y, 0);
            _backBottomCorner = new Vector3(transform.position.x - _boxCollider.size.x / 2, transform.position.y, 0);

            RaycastHit2D frontCornerHit = Physics2D.Raycast(_frontBottomCorner, -Vector2.up, 2f, layerMask);
            RaycastHit2D backCornerHit = Physics2D.Raycast(_backBottomCorner, -Vector2.up, 2f, layerMask);

            // A corner hit is used only when exactly one corner hits. If both or neither hit, the
            // empty centre result stays and nothing below is updated.
            if (frontCornerHit.collider && !backCornerHit.collider)
            {
                hit = frontCornerHit;
            }
            else if (!frontCornerHit.collider && backCornerHit.collider)
            {
                hit = backCornerHit;
            }
        }

        if (hit)
        {
            // The angle between the ground normal and straight up is the slope. A normal of (0.77,
            // 0.64) gives about 50 degrees, which slides whenever slopeLimit is below that.
            _slopeAngle = Vector2.Angle(hit.normal, Vector2.up);
            _slopeGradient = hit.normal;

            if (_slopeAngle > _characterController.slopeLimit)
            {
                isSlopeSliding = true;
            }
            else
            {
                isSlopeSliding = false;
            }

            // The ground type comes from the hit object's layer name. A layer that is not listed
            // leaves _groundType unchanged.
            string layerName = LayerMask.LayerToName(hit.transform.gameObject.layer);

            if (layerName == "OneWayPlatform")
            {
                _groundType = GlobalTypes.GroundType.OneWayPlatform;

                // Only the first one-way platform is kept, until DisableOneWayPlatform clears it.
                if (!_tempOneWayPlatform)
                {
                    _tempOneWayPlatform = hit.transform.gameObject;
                }
            }
            else if (layerName == "LevelGeometry")
            {
                _groundType = GlobalTypes.GroundType.LevelGeometry;
            }
            else if (layerName == "MovingPlatform")
            {
                _groundType = GlobalTypes.GroundType.MovingPlatform;

                // The player is parented to a moving platform once and stays with it until
                // ClearGroundType unparents it.
                if (!_tempMovingPlatform)
                {
                    _tempMovingPlatform = hit.transform.gameObject;
                    transform.SetParent(hit.transform);
                }
            }
            else if (layerName == "CollapsablePlatform")
            {
                // A collapsable platform is told to collapse on every grounded frame spent on it,
                // and the player is parented to it each time.
                _groundType = GlobalTypes.GroundType.CollapsablePlatform;
                hit.transform.gameObject.GetComponent<CollapsablePlatform>().CollapsePlatform();
                transform.SetParent(hit.transform);
            }
        }
    }

    /// <summary>
    /// Called after two airborne frames. It resets the ground type, forgets the moving platform and
    /// unparents the player; the one-way platform reference is kept.
    /// </summary>
    void ClearGroundType()
    {
        _groundType = GlobalTypes.GroundType.None;

        if (_tempMovingPlatform)
        {
            _tempMovingPlatform = null;
        }

        transform.SetParent(null);
    }

    /// <summary>
    /// Tractor beams set vertical speed outright, float zones add their vector, and ladders move by
    /// the effector's y value along the "Vertical" axis.
    /// </summary>
    void EffectorAdjustment()
    {
        if (_currentEffectorType.Equals(GlobalTypes.EffectorType.TractorBeam))
        {
            _moveDirection.y = _currentEffectorAdjustment.y;
        }
        else if (_currentEffectorType.Equals(GlobalTypes.EffectorType.FloatZone))
        {
            _moveDirection = _moveDirection + _currentEffectorAdjustment;
        }
        else if (_currentEffectorType.Equals(GlobalTypes.EffectorType.Ladder))
        {
            // On a ladder, vertical speed is zero unless the axis is pushed, so gravity applied
            // earlier this frame is undone.
            _moveDirection.y = 0f;

            if (Input.GetAxis("Vertical") > 0)
            {
                _moveDirection.y = _currentEffectorAdjustment.y;
            }
            else if (Input.GetAxis("Vertical") < 0)
            {
                _moveDirection.y = -_currentEffectorAdjustment.y;
            }

            // Pressing Jump leaves the ladder effector. Re-entering the trigger sets it again.
            if (Input.GetButtonDown("Jump"))
            {
                _currentEffectorType = GlobalTypes.EffectorType.None;
            }
        }
    }
    
    /// <summary>
    /// Every Animator parameter is written each frame. movementX is the absolute speed, because
    /// facing is handled by the transform rotation.
    /// </summary>
    void UpdateAnimator()
    {
        _animator.SetFloat("movementX", Mathf.Abs(_moveDirection.x));
        _animator.SetFloat("movementY", _moveDirection.y);
        _animator.SetBool("isRunning", isRunning);

        _animator.SetBool("isKnife", aimingKnife);
        _animator.SetBool("isHandGun", aimHandGun);
        _animator.SetBool("isShootGun", aimingShootGun);
        _animator.SetBool("isRifleGun", aimingRifle);
        _animator.SetBool("isGrounded", isGrounded);
        _animator.SetBool("isDucking", isDucking);
        _animator.SetBool("isCreeping", isCreeping);
        _animator.SetBool("isScared", isScared);
        _animator.SetBool("isRocket", isRocket);
        _animator.SetBool("isIdleCreeping", isIdleCreeping);
        _animator.SetBool("isRocketDamaged", isRocketDamaged);
        _animator.SetBool("isDeadInsideRocket", isDeadInsideRocket);
        _animator.SetBool("isSuicideInMall", isSuicideInMall);
        _animator.SetBool("isDamaged", isDamaged);
        _animator.SetBool("isDamagedDuck", isDamagedDuck);
        _animator.SetBool("isDeadPlayer", isDeadPlayer);
        _animator.SetBool("isDeadCrawlPlayer", isDeadCrawlPlayer);
        _animator.SetBool("isSlopeSliding", isSlopeSliding);
        _animator.SetBool("isSlashing", isSlashing);
        _animator.SetBool("isRecoilGun", isRecoilGun);
        _animator.SetBool("isRecoilShootGun", isRecoilShootGun);
        _animator.SetBool("isRecoilRifle", isRecoilRifle);
    }

    //Flipping
    public void FlipToLeft() 
    {
        // A 180 degree turn about y mirrors the player; Aim and the movement code read
        // isFacingRight to choose sides.
        transform.eulerAngles = new Vector3(0, 180, 0);
        isFacingRight = false;

    }
    /// <summary>
    /// Called by Aim every frame while facing right, and by the stairs and rocket code to force a
    /// right-facing pose.
    /// </summary>
    public void FlipToRight()
    {
        transform.eulerAngles = new Vector3(0, 0, 0);
        isFacingRight = true;
    }
    //End Flipping
    
    // ELEVATOR 

    public void GoElevatorUp() 
    {
        // Starts a 2.2 second move 12.6 units up.
        StartCoroutine(MoveUpElevator());
    }

    public void GoElevatorDown()
    {
        // Starts a 2.2 second move 12.6 units down.
        StartCoroutine(MoveDownElevator());
    }

    // END ELEVATOR

    IEnumerator MoveUpStairs()
    {
        // Moves by (5.9, 6.3) over 4 seconds, setting the position directly each frame. At 2
        // seconds, t is 0.5 and the offset is (2.95, 3.15); Lerp clamps the last step's t to 1.
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(5.90f, 6.30f, 0f);

        while (currentTime < 4.0f)
        {
            
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 4.0f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
        }
    }

    /// <summary>
    /// Reverses MoveUpStairs with the same 4 second timing.
    /// </summary>
    IEnumerator MoveDownStairs()
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(-5.90f, -6.30f, 0f);

        while (currentTime < 4.0f)
        {
            
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 4.0f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
        }
    }

    /// <summary>
    /// Climbs a box by (3.6, 3.5) over 2 seconds.
    /// </summary>
    IEnumerator MoveUpBox()
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(3.60f, 3.50f, 0f);

        while (currentTime < 2.0f)
        {
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 2.0f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
        }
    }

    /// <summary>
    /// Steps down a box by (-3.6, -3.5) over 2 seconds.
    /// </summary>
    IEnumerator MoveDownBox()
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(-3.60f, -3.50f, 0f);

        while (currentTime < 2.0f)
        {
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 2.0f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
        }
    }

    /// <summary>
    /// Walks 2.4 units right through a door over 2 seconds.
    /// </summary>
    IEnumerator MoveOutRightDoor()
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(2.40f, 0f, 0f);

        while (currentTime < 2.0f)
        {
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 2.0f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
        }
    }

    /// <summary>
    /// Walks 2.4 units left through a door over 2 seconds.
    /// </summary>
    IEnumerator MoveOutLeftDoor()
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(-2.40f, 0f, 0f);

        while (currentTime < 2.0f)
        {
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 2.0f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
        }
    }

    /// <summary>
    /// Climbs a ladder 6.4 units straight up over 4 seconds.
    /// </summary>
    IEnumerator MoveUpLadder()
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(0f, 6.40f, 0f);

        while (currentTime < 4.0f)
        {
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 4.0f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
        }
    }

    /// <summary>
    /// Descends a ladder 6.4 units over 4 seconds.
    /// </summary>
    IEnumerator MoveDownLadder()
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(0f, -6.40f, 0f);

        while (currentTime < 4.0f)
        {
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 4.0f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
        }
    }
    
    /// <summary>
    /// animationUI is true while each frame runs and false again after each yield resumes, so it
    /// ends false once the loop finishes.
    /// </summary>
    IEnumerator MoveUpElevator() 
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(0f, 12.60f, 0f);

        while (currentTime < 2.2f)
        {
            animationUI = true;
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 2.2f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
            animationUI = false;
        }
    }

    /// <summary>
    /// Same timing as the upward elevator, moving 12.6 units down.
    /// </summary>
    IEnumerator MoveDownElevator()
    {
        float currentTime = 0.0f;
        Vector3 originalPosition = _characterController.transform.position;
        Vector3 destinationPosition = _characterController.transform.position + new Vector3(0f, -12.60f, 0f);

        while (currentTime < 2.2f)
        {
            animationUI = true;
            currentTime = currentTime + Time.deltaTime;
            float t = currentTime / 2.2f;

            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, t);

            yield return null;
            animationUI = false;
        }
    }
    //End Elevator

    IEnumerator UIisActiveated() 
    { 
        // Holds the UI flag and blocks ducking for 3 seconds, longer than the 2 second box and
        // door moves.
        animationUI = true;
        canDuck = false;
        Debug.Log("UIShort");
        yield return new WaitForSeconds(3);
        Debug.Log("UIShortFinished");
        canDuck = true;
        animationUI = false;
    }

    /// <summary>
    /// Same as the short UI timer but 5.5 seconds long, covering the 4 second stairs and ladder
    /// moves.
    /// </summary>
    IEnumerator UIisActiveatedLong()
    {
        animationUI = true;
        canDuck = false;
        Debug.Log("UILONGER");
        yield return new WaitForSeconds(5.5f);
        Debug.Log("UILONGERFInshed");
        canDuck = true;
        animationUI = false;
    }

    /// <summary>
    /// Short freeze after standing up. It clears playerFreeze at the end even if another timer set
    /// it meanwhile.
    /// </summary>
    IEnumerator FreezeTimer()
    {
        playerFreeze = true;
        yield return new WaitForSeconds(1.2f);
        playerFreeze = false;
    }

    /// <summary>
    /// Marks the suicide state for 10 seconds, then releases the freeze and clears the mall flags.
    /// </summary>
    IEnumerator DeathMallTimer()
    {
        isSuicideInMall = true;
        yield return new WaitForSeconds(10f);
        playerFreeze = false;
        isSuicideInMall = false;
        isInsideMallBox = false;
    }
    /// <summary>
    /// Holds the rocket death for 10 seconds, then releases the freeze and leaves the rocket state.
    /// </summary>
    IEnumerator DeathRocketTimer() 
    {
        isDeadInsideRocket = true;
        Debug.Log("CHECK4");
        yield return new WaitForSeconds(10f);
        Debug.Log("CHECK5");
        isDeadInsideRocket = false;
        playerFreeze = false;
        isRocket = false;
    }

    /// <summary>
    /// A Scare trigger freezes the player for 0.8 seconds and sets the scared Animator state.
    /// </summary>
    IEnumerator ScaredTimer()
    {
        isScared = true;
        playerFreeze = true;
        yield return new WaitForSeconds(0.80f);
        playerFreeze = false;
        isScared = false;
    }

    /// <summary>
    /// Standing damage: freezes the player for 3 seconds, and isDamaged stops the reaction from
    /// restarting.
    /// </summary>
    IEnumerator Invulnerable()
    {
        playerFreeze = true;
        isDamaged = true;
        yield return new WaitForSeconds(3.00f);
        playerFreeze = false;
        isDamaged = false;
    }

    /// <summary>
    /// Crouched damage: a 3 second freeze guarded by isDamagedDuck.
    /// </summary>
    IEnumerator InvulnerableDucking()
    {
        playerFreeze = true;
        isDamagedDuck = true;
        yield return new WaitForSeconds(3.00f);
        playerFreeze = false;
        isDamagedDuck = false;
    }

    /// <summary>
    /// Swaps the rocket state for the damaged rocket state for 2.3 seconds. Update keeps movement
    /// at zero the whole time.
    /// </summary>
    IEnumerator InvulnerableRocket()
    {
        FlipToRight();
        isRocket = false;
        isRocketDamaged = true;
        yield return new WaitForSeconds(2.30f);
        isRocketDamaged = false;
        isRocket = true;
    }

    /// <summary>
    /// Standing death: playerStop holds the player for 10 seconds, and isDeadPlayer stops Update
    /// from starting it again.
    /// </summary>
    IEnumerator isDeadTimer() 
    {
        playerStop = true;
        isDeadPlayer = true;
        yield return new WaitForSeconds(10f);
        playerStop = false;
        isDeadPlayer = false;
    }

    /// <summary>
    /// Crawl death: same 10 second stop, guarded by isDeadCrawlPlayer.
    /// </summary>
    IEnumerator isDeadCrawlTimer()
    {
        playerStop = true;
        isDeadCrawlPlayer = true;
        yield return new WaitForSeconds(10f);
        isDeadCrawlPlayer = false;
        playerStop = false;
    }

    IEnumerator isSlashingTimer() 
    { 
        //input knife acting timer start
        isSlashing = true;
        // While isSlashing is set, the knife cannot re-aim and crouching is blocked.
        yield return new WaitForSeconds(0.3f);
        isSlashing = false;
        //input knife acting timer stop
        aimingKnife = true;
    }

    /// <summary>
    /// Handgun recoil: 0.2 seconds, then the aim flag comes back so the next shot is allowed.
    /// </summary>
    IEnumerator isRecoilGunTimer()
    {
        isRecoilGun = true;
        yield return new WaitForSeconds(0.2f);
        isRecoilGun = false;
        aimHandGun = true;
    }

    /// <summary>
    /// ShootGun recoil: 0.6 seconds, then aiming resumes.
    /// </summary>
    IEnumerator isRecoilShootGunTimer()
    {
        isRecoilShootGun = true;
        yield return new WaitForSeconds(0.6f);
        isRecoilShootGun = false;
        aimingShootGun = true;
    }

    /// <summary>
    /// Rifle recoil: 0.3 seconds, then aiming resumes.
    /// </summary>
    IEnumerator isRecoilRifleTimer()
    {
        isRecoilRifle = true;
        yield return new WaitForSeconds(0.3f);
        isRecoilRifle = false;
        aimingRifle = true;
    }
}
