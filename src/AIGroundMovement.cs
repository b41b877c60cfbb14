/*
 * Drives a ground enemy through a state machine that Update advances once per frame, but only when
 * the previous frame's move left it standing on ground. Each state sets its own animator bools and
 * horizontal speed. Timed states are entered and left by coroutines, started from Update, from the
 * three damage methods or from a wall trigger; unless the enemy has died, they hand control back
 * to MoveTowards, Patrol or Jump when they end. After the state step, gravity is added to
 * _moveDirection and CharacterController2D moves the enemy; its collision flags then feed
 * isGrounded and the automatic turn at walls. Player flags come from PlayerController and the
 * three guns, and death records the enemy's name with the GameManager once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;
using Random = UnityEngine.Random;

/// <summary>
/// Needs a CharacterController2D and a BoxCollider2D on the same object and an Animator on it or a
/// child, all fetched in Start.
/// </summary>
public class AIGroundMovement : MonoBehaviour
{
    /// <summary>
    /// Update gives each state its own branch. Coroutines set the timed states (Stunn, KnockBack,
    /// the two grabs, and Stop during jump and waypoint pauses). MoveForward, Jump and Dash leave
    /// the animator bools as they were.
    /// </summary>
    public enum GroundMovementState {Stop, Missing, GrabAndKnockBack, GrabDuckAndKnockBack, Stunn, KnockBack, MoveForward, MoveTowards, Jump, Patrol, Dash, Attacking, Dead, PlayerDead}

    /// <summary>
    /// Read only by OnCollisionEnter2D.
    /// </summary>
    public enum CollisionBehaviour {None, Grabbing, Explode }

    public GameObject deathEffect;
    /// <summary>
    /// Set by the damage methods when health reaches 0 or less. Every coroutine checks it before
    /// choosing the next state, so none of them moves a dead enemy out of Dead.
    /// </summary>
    public bool isDead;
    /// <summary>
    /// True for 4 s after entering a Wall trigger. While it is true, MoveTowards gives way to
    /// Patrol.
    /// </summary>
    public bool hitWall;
    
    public int health = 50;
    /// <summary>
    /// Cleared for 4 s by canAttackTimer each time a grab starts. Both the switch into Attacking
    /// and the grab itself require it.
    /// </summary>
    public bool canAttack = true;
    
    public GroundMovementState groundMovementState;
    public CollisionBehaviour collisionBehaviour;
    
    /// <summary>
    /// Overwritten on every grounded frame with 0 or 0.8, depending on the player's state, so this
    /// value only lasts until the first grounded Update.
    /// </summary>
    public float moveSpeed = 3f;
    /// <summary>
    /// Also overwritten on grounded frames: it becomes 20 normally and 0 once openMode is set.
    /// </summary>
    public float gravity = 20f;
    /// <summary>
    /// With gravity 20, a jump at 6 units/s peaks after about 0.3 s, roughly 0.9 units up.
    /// </summary>
    public float jumpSpeed = 6f;
    /// <summary>
    /// Copied from the controller's below flag after each move, so the state step in Update uses
    /// the result of the previous frame's move.
    /// </summary>
    public bool isGrounded;

    /// <summary>
    /// When true, the enemy turns around if the controller reports a collision on the side it
    /// faces.
    /// </summary>
    public bool autoTurn = true;
    public bool jumpForward = true;
    /// <summary>
    /// With this false, Jump stays in Jump and sets the upward speed again on every grounded frame.
    /// </summary>
    public bool jumpAndWait = true;

    /// <summary>
    /// Visited in index order and wrapped around. Patrol indexes it directly, so it needs at least
    /// one entry before the enemy patrols.
    /// </summary>
    public Transform[] waypoints;

    private AudioManager am;
    public GameManager gm;
    /// <summary>
    /// Set by the Dead branch. While it is true, grounded frames keep gravity at 0 and the
    /// "deadalready" animator bool on.
    /// </summary>
    public bool openMode;
    /// <summary>
    /// Guards saveThis so the enemy's name is recorded at most once.
    /// </summary>
    public bool isSaved;

    /// <summary>
    /// These distances are in world units and are compared with the 2D distance to the player.
    /// heightThreshold bounds the absolute vertical gap for noticing and chasing the player.
    /// </summary>
    public float followDistance;
    public float gunSoundDistance;
    public float attackDistance;
    public float heightThreshold;
    

    private Transform _player;
    public Animator _animator;

    
    /// <summary>
    /// Collision state from the latest move. Its below, left and right flags drive isGrounded and
    /// auto-turning.
    /// </summary>
    private CharacterController2D.CharacterCollisionState2D _flags;

    private CharacterController2D _characterController;
    private BoxCollider2D _boxCollider;
    private PlayerController _playerScript;
    private HangGun _handGun;
    private ShootGun _shootGun;
    private Rifle _rifle;

    /// <summary>
    /// Velocity in units per second; Update scales it by Time.deltaTime before passing it to move.
    /// Branches that don't set x keep the previous frame's x.
    /// </summary>
    private Vector3 _moveDirection = Vector3.zero;
    /// <summary>
    /// Kept in step with the y rotation: true at 180 degrees and false at 0.
    /// </summary>
    public bool _isFacingLeft;
    
    /// <summary>
    /// Waypoint being walked to. It stays null until Patrol first fills it from _waypointCounter.
    /// </summary>
    private Transform _currentTarget;
    private int _waypointCounter;


    private void Start()
    {
        // Each named object must exist when Start runs: GameObject.Find returns null otherwise,
        // and the chained GetComponent then throws.
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        _handGun = GameObject.Find("HandGunAim").GetComponent<HangGun>();
        _shootGun = GameObject.Find("ShootGunAim").GetComponent<ShootGun>();
        _rifle = GameObject.Find("RifleGunAim").GetComponent<Rifle>();
        _playerScript = GameObject.Find("Player").GetComponent<PlayerController>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        _boxCollider = gameObject.GetComponent<BoxCollider2D>();
        _characterController = gameObject.GetComponent<CharacterController2D>();
        // Position is taken from the object tagged Player, while the flags come from the object
        // named Player.
        _player = GameObject.FindGameObjectWithTag("Player").transform;
        // Replaces any Animator assigned in the Inspector. GetComponentInChildren also searches
        // this object itself.
        _animator = GetComponentInChildren<Animator>();
    }
    // Update is called once per frame
    
    void Update()
    {
        // The whole state step is skipped while airborne. The state can change mid-air, but it
        // only takes effect on landing.
        if (isGrounded)
        {
            // The Vector3 positions convert to Vector2, so depth does not affect the distance.
            float distanceToPlayer = Vector2.Distance(transform.position, _player.position);

            // The enemy freezes while the player is stopped, unless the player is inside the
            // rocket box.
            if (_playerScript.playerStop == true && _playerScript.isInsideRocketBox == false)
            {
                moveSpeed = 0;
            }
            else
            {
                moveSpeed = 0.8f;
            }
            
            // Checked before the state chain, so a player death overrides whatever state the enemy
            // was in on this frame.
            if (_playerScript.isDeadPlayer == true || _playerScript.isDeadCrawlPlayer == true || _playerScript.isDeadInsideRocket == true)
            {
                groundMovementState = GroundMovementState.PlayerDead;
            }

            // PlayerDead sits outside the else-if chain that starts with Stop. No branch in that
            // chain matches it, so only this block runs.
            if (groundMovementState.Equals(GroundMovementState.PlayerDead))
            {
                _moveDirection = Vector3.zero;
                _animator.SetBool("victory", true);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", false);
                
            }

            if (groundMovementState.Equals(GroundMovementState.Stop))
            {
                
                _moveDirection = Vector3.zero;
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", true);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", false);

                // For example, with heightThreshold 1, a player standing 1.5 units higher is never
                // noticed, however close they are.
                if (distanceToPlayer < followDistance && _playerScript.isHiding == false && Mathf.Abs(_player.position.y - transform.position.y) < heightThreshold)
                {
                    am.zombieSoundStunn();
                    groundMovementState = GroundMovementState.MoveTowards;
                }
                
                // Any of the three bangs within gunSoundDistance triggers the chase, though still
                // only within heightThreshold.
                if ((distanceToPlayer < gunSoundDistance && (_handGun.bangsound == true || _shootGun.bangsound == true || _rifle.bangsound == true)) && Mathf.Abs(_player.position.y - transform.position.y) < heightThreshold)
                {
                    am.zombieSoundStunn();
                    groundMovementState = GroundMovementState.MoveTowards;
                }
               
            }
            
            else if (groundMovementState.Equals(GroundMovementState.Stunn))
            {
                _moveDirection = Vector3.zero;
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", true);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", false);
            }


            
            else if (groundMovementState.Equals(GroundMovementState.KnockBack))
            {
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", true);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", false);


            }
            
            
            
            else if (groundMovementState.Equals(GroundMovementState.Attacking))
            {
                _moveDirection = Vector3.zero;
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", true);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", false);

                if (canAttack)
                {

                     // The standing grab needs the player neither ducking, creeping nor idle
                     // creeping. The duck grab below covers those three.
                     if (distanceToPlayer < attackDistance && _playerScript.isHiding == false && !_playerScript.isDucking && !_playerScript.isCreeping && !_playerScript.isIdleCreeping)
                    {
                        // Each grab coroutine switches the state before its first yield, so the
                        // Attacking branch does not run again on the next frame and only one grab
                        // starts.
                        StartCoroutine("GrabAndKnockBackAnimation");
                        // A grab lasts 3.8 s (a 2.4 s hold plus a 1.4 s push). canAttack returns
                        // at 4 s, which is 0.2 s after the chase resumes.
                        StartCoroutine("canAttackTimer");
                    }

                    if (distanceToPlayer < attackDistance && _playerScript.isHiding == false && _playerScript.isHiding == false && (_playerScript.isDucking || _playerScript.isCreeping || _playerScript.isIdleCreeping))
                    {
                        StartCoroutine("GrabDuckAndKnockBackAnimation");
                        StartCoroutine("canAttackTimer");
                    }
                }


            }
            
            else if (groundMovementState.Equals(GroundMovementState.Missing))
            {
                _moveDirection = Vector3.zero;
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", true);
                _animator.SetBool("grabbing", false);
            }
            
            else if (groundMovementState.Equals(GroundMovementState.GrabAndKnockBack))
            {
                _moveDirection = Vector3.zero;
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", true);
            }
            
            else if (groundMovementState.Equals(GroundMovementState.GrabDuckAndKnockBack))
            {
                _moveDirection = Vector3.zero;
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", true);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", false);
            }

            
            else if (groundMovementState.Equals(GroundMovementState.MoveTowards))
            {
                // The chase continues only while the vertical gap stays under heightThreshold and
                // no wall trigger is recent. Otherwise the enemy returns to Patrol.
                if (Mathf.Abs(_player.position.y - transform.position.y) < heightThreshold && hitWall == false)
                {
                    _animator.SetBool("victory", false);
                    _animator.SetBool("stop", false);
                    _animator.SetBool("stunn", false);
                    _animator.SetBool("knockback", false);
                    _animator.SetBool("walk", true);
                    _animator.SetBool("explode", false);
                    _animator.SetBool("attacking", false);
                    _animator.SetBool("duckattack", false);
                    _animator.SetBool("dead", false);
                    _animator.SetBool("miss", false);
                    _animator.SetBool("grabbing", false);
                    
                    // Switching to Attacking here still lets the rest of this branch set this
                    // frame's step toward the player. Attacking clears the velocity on the next
                    // grounded frame.
                    if (distanceToPlayer < attackDistance && _playerScript.isHiding == false && canAttack)
                    {
                        Debug.Log("GrabPlayer");
                        groundMovementState = GroundMovementState.Attacking;
                    }
                        
                    
                    var direction = _player.position - transform.position;
                    
                    // Within 0.1 units horizontally, the enemy neither turns nor changes x, so it
                    // keeps the previous speed, and small offsets cause no turn.
                    if (Mathf.Abs(direction.x) > 0.1f)
                    {
                        if (direction.x > 0)
                        {
                            _moveDirection.x = moveSpeed;
                            transform.eulerAngles = new Vector3(0, 0, 0);
                            _isFacingLeft = false;
                        }
                
                        else if (direction.x < 0)
                        {
                            _moveDirection.x = -moveSpeed;
                            transform.eulerAngles = new Vector3(0, 180, 0);
                            _isFacingLeft = true;
                        }
                    }
                }
                else
                {
                    Debug.Log("Go back to Patrol");
                    groundMovementState = GroundMovementState.Patrol;
                }
            }
            
            else if (groundMovementState.Equals(GroundMovementState.MoveForward))
            {
                // Leaves the animator as the previous state set it and walks in the current facing
                // direction.
                if (_isFacingLeft)
                    _moveDirection.x = -moveSpeed;
                else
                    _moveDirection.x = moveSpeed;
            }
            
            else if (groundMovementState.Equals(GroundMovementState.Jump))
            {
                // Jump sets the upward speed every grounded frame it is in. JumpAndWait flips the
                // state to Stop at once, so only one coroutine starts per jump, then Jump returns
                // after 3 s and the cycle repeats; a dead enemy stays Dead.
                _moveDirection.y = jumpSpeed;
                
                if (jumpForward && _isFacingLeft)
                {
                    _moveDirection.x = -moveSpeed;
                }
                else if (jumpForward && !_isFacingLeft)
                {
                    _moveDirection.x = moveSpeed;
                }

                if (jumpAndWait)
                {
                    StartCoroutine(JumpAndWait());
                }
            }
            
            else if(groundMovementState.Equals(GroundMovementState.Patrol))
            {
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", true);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", false);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", false);

                // There is no height check here. If the player is out of vertical range,
                // MoveTowards sends the enemy back to Patrol on the next grounded frame.
                if (distanceToPlayer < followDistance && _playerScript.isHiding == false)
                {
                    groundMovementState = GroundMovementState.MoveTowards;
                }
                
                    
                // Unity's object-to-bool conversion is false for both null and destroyed targets,
                // so either case refills the target from the array.
                if (!_currentTarget)
                {
                    _currentTarget = waypoints[_waypointCounter];
                }
                

                // Only the horizontal offset is used, so a waypoint's height does not matter.
                var direction = _currentTarget.position - transform.position;
                
                // The enemy counts as arrived once it is within 0.1 units on x.
                if (Mathf.Abs(direction.x) > 0.1f)
                {
                    if (direction.x > 0)
                    {
                        _moveDirection.x = moveSpeed;
                        transform.eulerAngles = new Vector3(0, 0, 0);
                        _isFacingLeft = false;
                    }
                
                    else if (direction.x < 0)
                    {
                        _moveDirection.x = -moveSpeed;
                        transform.eulerAngles = new Vector3(0, 180, 0);
                        _isFacingLeft = true;
                    }
                }
                else
                {
                    // ArriveAtWaypoint forces Patrol after 2 s even if Stop has meanwhile switched
                    // to MoveTowards; a dead enemy stays Dead.
                    StartCoroutine("ArriveAtWaypoint");
                }
            }
            
            else if (groundMovementState.Equals(GroundMovementState.Dash))
            {
                // Returning skips gravity, the move and the collision update below. The enemy
                // stays fixed in place with isGrounded still true, and remains in Dash until other
                // code changes the state.
                return;
            }

            else if (groundMovementState.Equals(GroundMovementState.Dead))
            {
                
                // The openMode block below sets gravity to 0 again on every later grounded frame,
                // so the dead enemy does not fall.
                gravity = 0;
                _moveDirection.x *= 0f;
                _moveDirection.y *= 0f;
                _moveDirection = Vector3.zero; // Clear out the _moveDirection value.
                
                
                openMode = true; // disable this AI but save it for later in "OpenDoor" function
                
                _animator.SetBool("victory", false);
                _animator.SetBool("stop", false);
                _animator.SetBool("stunn", false);
                _animator.SetBool("knockback", false);
                _animator.SetBool("walk", false);
                _animator.SetBool("explode", false);
                _animator.SetBool("attacking", false);
                _animator.SetBool("duckattack", false);
                _animator.SetBool("dead", true);
                _animator.SetBool("miss", false);
                _animator.SetBool("grabbing", false);

                _boxCollider.enabled = false; //disable Collider with Walls after Death

                // Runs on every grounded frame while Dead; the isSaved check inside saveThis
                // limits the record to one entry.
                saveThis();
                
                
                    
            }

            if (openMode)
            {
                gravity = 0;
                _animator.SetBool("deadalready", true);
            }
            else
            {
                // This overwrites any gravity value set in the Inspector or by OpenDoor.
                gravity = 20;
                _animator.SetBool("deadalready", false);
            }
        }

        // Runs every frame, grounded or not, so gravity builds downward speed while airborne. For
        // example, after 0.5 s of falling with gravity 20, y is -10 units/s.
        _moveDirection.y -= gravity * Time.deltaTime;
        _characterController.move(_moveDirection * Time.deltaTime);
        _flags = _characterController.collisionState;
        // Read by the next frame's state step.
        isGrounded = _flags.below;


        // A blocked side only triggers a turn when it is the side being faced, so an enemy pressed
        // from behind keeps going.
        if (autoTurn)
        {
            if (_flags.left && _isFacingLeft)
            {
                Turn();
            }
            else if (_flags.right && !_isFacingLeft)
            {
                Turn();
            }
            
        }
    }

    /// <summary>
    /// Entering a trigger tagged Wall starts a 4 s hitWall window and puts the enemy in Patrol.
    /// Each entry starts its own timer.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Wall")
        {
            StartCoroutine("hitWallTimer");
            Debug.Log("Im hitting a fucking wall");
            groundMovementState = GroundMovementState.Patrol;
        }
    }
    
    


    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collisionBehaviour.Equals(CollisionBehaviour.None))
            return;
        if (collisionBehaviour.Equals(CollisionBehaviour.Explode)) 
            return;
        if (collisionBehaviour.Equals(CollisionBehaviour.Grabbing))
        {
        }
    }

    /// <summary>
    /// Stores the enemy's name in gm.savedItems at gm.savedCounter and advances the counter. The
    /// array needs a free slot at that index, or the write throws.
    /// </summary>
    public void saveThis()
    {
        if (isSaved == false)
        {
            gm.savedItems[gm.savedCounter] = name;
            gm.savedCounter++;
        }
        
        
        isSaved = true;
    }

    /// <summary>
    /// Has the same effect as the openMode block for one frame. Unless openMode is true, Update
    /// sets gravity back to 20 on the next grounded frame.
    /// </summary>
    public void OpenDoor()
    {
        gravity = 0;
        _animator.SetBool("deadalready", true);
    }


    /// <summary>
    /// Subtracts damage and plays the blood splatter sound. Unlike the other damage methods, it
    /// starts no stun or knockback.
    /// </summary>
    public void TakeDamageKnife(int damage)
    {
        am.bloodSplatter1();
        health -= damage;
        if (health <= 0)
        {
            isDead = true;
            GameManager.Instance.ZombieKillerCounter++;
            groundMovementState = GroundMovementState.Dead;
        }
    }
    public void TakeDamage(int damage)
    {
        // A dead enemy takes no more hits, so a kill counts once.
        if (isDead) return;
        health -= damage;
        // The stun starts before the death check. Dead is set after it in the same call, and the
        // stun timer leaves a dead enemy Dead.
        StartCoroutine("StunnAnimation");
        if (health <= 0)
        {
            isDead = true;
            GameManager.Instance.ZombieKillerCounter++;
            groundMovementState = GroundMovementState.Dead;
        }
    }
    
    /// <summary>
    /// Works like TakeDamage, but starts KnockBackAnimation instead of the stun.
    /// </summary>
    public void TakeDamageShootGun(int damage)
    {
        if (isDead) return;
        health -= damage;
        StartCoroutine("KnockBackAnimation");
        if (health <= 0)
        {
            isDead = true;
            GameManager.Instance.ZombieKillerCounter++;
            groundMovementState = GroundMovementState.Dead;
        }
    }
    
    /// <summary>
    /// Started by name next to each grab, so a repeat grab cannot begin until 4 s have passed.
    /// </summary>
    IEnumerator canAttackTimer()
    {
        Debug.Log("canAttackTimerStart");
        canAttack = false;
        
        yield return new WaitForSeconds(4);

        canAttack = true;
        Debug.Log("canAttackTimerDone");
    }
    
    /// <summary>
    /// hitWall stays true for 4 s. During that time MoveTowards hands back to Patrol on any
    /// grounded frame it runs.
    /// </summary>
    IEnumerator hitWallTimer()
    {
        Debug.Log("hitWallTimerStart");
        hitWall = true;
        
        yield return new WaitForSeconds(4);

        hitWall = false;
        Debug.Log("hitWallTimerDone");
    }
    
    /// <summary>
    /// Flips the facing rotation, _isFacingLeft and the horizontal speed. The next chase or patrol
    /// step resets rotation and speed from the target's side.
    /// </summary>
    public void Turn()
    {
        if (_isFacingLeft)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            _isFacingLeft = false;
        }
            
        else if(!_isFacingLeft)
        {
            transform.eulerAngles = new Vector3(0, 180, 0);
            _isFacingLeft = true;
        }
        
        _moveDirection.x = -_moveDirection.x;
    }
    
    /// <summary>
    /// Holds Stunn for 0.4 s, then resumes the chase unless the enemy died meanwhile.
    /// </summary>
    IEnumerator StunnAnimation()
    {
        groundMovementState = GroundMovementState.Stunn;
        
        yield return new WaitForSeconds(0.4f);

        if (!isDead) groundMovementState = GroundMovementState.MoveTowards;
    }
    /// <summary>
    /// Moves the controller's transform 1 unit toward +x over 1.4 s, whatever the facing, or about
    /// 0.71 units per second.
    /// </summary>
    IEnumerator KnockBackAnimation()
    {
        groundMovementState = GroundMovementState.KnockBack;
        
        var currentTime = 0f;
        var originalPosition = _characterController.transform.position;
        var destinationPosition = _characterController.transform.position + new Vector3(1.0f, 0, 0);
        while (currentTime < 1.4f)
        {
            currentTime += Time.deltaTime;
            // ratio can pass 1 on the last frame, but Vector3.Lerp clamps it, so the end position
            // is exactly the destination.
            var ratio = currentTime / 1.4f;
            _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, ratio);
            yield return null;
        }
        
        yield return new WaitForSeconds(0f);

        if (!isDead) groundMovementState = GroundMovementState.MoveTowards;
    }
    
    
    /// <summary>
    /// Holds the grab for 2.4 s, then slides the enemy 1.1 units away from the side it faces over
    /// 1.4 s. For example, an enemy at x 5 facing left ends at x 6.1.
    /// </summary>
    IEnumerator GrabAndKnockBackAnimation()
    {
        groundMovementState = GroundMovementState.GrabAndKnockBack;
        
        yield return new WaitForSeconds(2.4f);
        
        if (_isFacingLeft)
        {
            var currentTime = 0f;
            var originalPosition = _characterController.transform.position;
            var destinationPosition = _characterController.transform.position + new Vector3(1.1f, 0, 0);
            while (currentTime < 1.4f)
            {
                currentTime += Time.deltaTime;
                var ratio = currentTime / 1.4f;
                _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, ratio);
                yield return null;
            }
        }
        
        else if(!_isFacingLeft)
        {
            var currentTime = 0f;
            var originalPosition = _characterController.transform.position;
            var destinationPosition = _characterController.transform.position + new Vector3(-1.1f, 0, 0);
            while (currentTime < 1.4f)
            {
                currentTime += Time.deltaTime;
                var ratio = currentTime / 1.4f;
                _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, ratio);
                yield return null;
            }   
        }
        
        if (!isDead) groundMovementState = GroundMovementState.MoveTowards;
    }
    
    /// <summary>
    /// Has the same timing and push as GrabAndKnockBackAnimation, under the duck grab state and its
    /// "duckattack" animation.
    /// </summary>
    IEnumerator GrabDuckAndKnockBackAnimation()
    {
        groundMovementState = GroundMovementState.GrabDuckAndKnockBack;

        yield return new WaitForSeconds(2.4f);
        
        if (_isFacingLeft)
        {
            var currentTime = 0f;
            var originalPosition = _characterController.transform.position;
            var destinationPosition = _characterController.transform.position + new Vector3(1.1f, 0, 0);
            while (currentTime < 1.4f)
            {
                currentTime += Time.deltaTime;
                var ratio = currentTime / 1.4f;
                _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, ratio);
                yield return null;
            }
        }
        
        else if(!_isFacingLeft)
        {
            var currentTime = 0f;
            var originalPosition = _characterController.transform.position;
            var destinationPosition = _characterController.transform.position + new Vector3(-1.1f, 0, 0);
            while (currentTime < 1.4f)
            {
                currentTime += Time.deltaTime;
                var ratio = currentTime / 1.4f;
                _characterController.transform.position = Vector3.Lerp(originalPosition, destinationPosition, ratio);
                yield return null;
            }   
        }

        


        if (!isDead) groundMovementState = GroundMovementState.MoveTowards;
    }

    /// <summary>
    /// The 3 s in Stop is the pause between jumps. Stop can also start a chase if the player is
    /// seen or heard, but the state becomes Jump again when the timer ends. A dead enemy stays Dead.
    /// </summary>
    IEnumerator JumpAndWait()
    {
        groundMovementState = GroundMovementState.Stop;
        yield return new WaitForSeconds(3f);
        if (!isDead) groundMovementState = GroundMovementState.Jump;
    }
    
    /// <summary>
    /// Pauses 2 s at the waypoint, then advances and wraps around. With 3 waypoints the counter
    /// goes 2, 3, 0. Patrol follows unless the enemy died; a dead enemy stays Dead.
    /// </summary>
    IEnumerator ArriveAtWaypoint()
    {
        // Setting Stop right away means the Patrol branch stops running, so only one
        // ArriveAtWaypoint starts per arrival.
        groundMovementState = GroundMovementState.Stop;
        yield return new WaitForSeconds(2f);

        //After waiting 2 seconds, set our next target as the next waypoint.
        _waypointCounter += 1;
        if (_waypointCounter > waypoints.Length - 1)
        {
            _waypointCounter = 0;
        }
        // _currentTarget is set here, so Patrol's null check only fills it on the first visit.
        _currentTarget = waypoints[_waypointCounter];
        if (!isDead) groundMovementState = GroundMovementState.Patrol;
    }
}
