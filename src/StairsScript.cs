/*
 * Runs a trigger zone where the player climbs stairs, ladders or boxes or walks through a door.
 * Contact shows a matching prompt image, the Action button starts a timed coroutine that sets an
 * animator bool and freezes the player, and the Close button leaves the open state. Each instance
 * picks its movement through inspector booleans, and door instances also enable or disable their
 * collider every frame from the GameManager's level cards. Each instance looks up a StairsScript
 * with FindObjectOfType and treats that object's isActive as a lock, so while one climb holds it,
 * Action and Close presses on instances sharing it are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class StairsScript : MonoBehaviour
{
    /// <summary>
    /// When false, the trigger handlers never arm waitForPress, so the prompt still shows but the
    /// Action button cannot start anything here.
    /// </summary>
    public bool requireButtonPress = true;

    /// <summary>
    /// Movement kinds; if several are set, Update starts only the first in the order these fields
    /// are declared, walkUpStairs first and walkOutDoorLeft last.
    /// </summary>
    public bool walkUpStairs;
    public bool walkDownStairs;
    public bool climbLadderUp;
    public bool climbLadderDown;
    public bool climbBoxUp;
    public bool climbBoxDown;
    public bool walkOutDoorRight;
    public bool walkOutDoorLeft;
    /// <summary>
    /// Card requirements, read only when a door direction is set; doorlevelCard0 needs no card, the
    /// others compare with the GameManager's matching levelCard. The checks run in ascending order
    /// and each overwrites the last, so the highest set requirement decides.
    /// </summary>
    public bool doorlevelCard0;
    public bool doorlevelCard1;
    public bool doorlevelCard2;
    public bool doorlevelCard3;
    public bool doorlevelCard4;
    public bool doorlevelCard5;
    /// <summary>
    /// Public, but Start replaces any inspector value with this object's own BoxCollider2D.
    /// </summary>
    public BoxCollider2D _boxColliderDoor;
    public GameObject _levelPopUpWarning;
    AudioManager am;
    public PlayerController playerUI;
    
    private GameObject _player;
    public Animator _animator;
    public GameObject climbingObject;
    /// <summary>
    /// Read and cleared through theStairsScript; while true on that instance, one Action press is
    /// spent clearing it instead of starting a climb.
    /// </summary>
    public bool isBeingDisabled;

    /// <summary>
    /// The lock: every climb coroutine sets it on theStairsScript before its wait and clears it
    /// afterwards; Start also applies the inspector value.
    /// </summary>
    public bool isActive;
    /// <summary>
    /// True from the Action press until the climb coroutine ends or Close is pressed; while true,
    /// the trigger handlers neither show prompts nor re-arm waitForPress.
    /// </summary>
    public bool openMode;
    /// <summary>
    /// Armed by the trigger handlers while the player overlaps the zone; cleared on exit or when a
    /// climb starts.
    /// </summary>
    public bool waitForPress;
    public StairsScript theStairsScript;
    private GameManager _gm;
    /// <summary>
    /// Prompt images shared by name: UIStairs for stairs, UILadder for ladders, UIClimb for boxes
    /// and UIDoor for doors.
    /// </summary>
    private Image UItexture;
    private Image UItexture2;
    private Image UItexture3;
    private Image UItexture4;

    public InputMaster controls;
    /// <summary>
    /// Created here so OnEnable, which runs next, has an asset to enable.
    /// </summary>
    void Awake()
    {
        controls = new InputMaster();
    }
    void Start()
    {

        // Start throws if any of the objects found by name (AudioManager, UIStairs, UILadder,
        // UIClimb, UIDoor) is missing.
        _gm = FindObjectOfType<GameManager>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        // Overwrites any inspector value; the result may be this instance or another, and its
        // isActive and isBeingDisabled serve as the lock for every instance that finds it.
        theStairsScript = FindObjectOfType<StairsScript>();
        // Zero scale keeps the climbing object invisible until an Action press scales it to 1.7.
        climbingObject.transform.localScale = new Vector3(0,0,0);
        UItexture = GameObject.Find("UIStairs").GetComponent<Image>();
        UItexture2 = GameObject.Find("UILadder").GetComponent<Image>();
        UItexture3 = GameObject.Find("UIClimb").GetComponent<Image>();
        UItexture4 = GameObject.Find("UIDoor").GetComponent<Image>();
        _boxColliderDoor = gameObject.GetComponent<BoxCollider2D>();
        playerUI = FindObjectOfType<PlayerController>();

        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        if (!_player)
        {
            _player = GameObject.FindGameObjectWithTag("Player");
        }
        if (isActive)
        {
            EnableElevator();
        }
        else
        {
            DisableElevator();
        }
    }
    void Update()
    {
        // Written every frame: while the PlayerController reports animationUI the collider is
        // solid, otherwise a trigger, so other writes to isTrigger do not last.
        if (playerUI.animationUI)
            _boxColliderDoor.isTrigger = false;
        else
            _boxColliderDoor.isTrigger = true;
        // Example: with doorlevelCard1 and doorlevelCard3 set and only levelCard1 owned, card 1
        // enables the collider, then card 3 disables it and shows the warning, which is the state
        // the frame ends in.
        if (walkOutDoorRight)
        {
            if (doorlevelCard0)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard1 && _gm.levelCard1)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard1 && !_gm.levelCard1)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            }
            
            if (doorlevelCard2 && _gm.levelCard2)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard2 && !_gm.levelCard2)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            }
            
            if (doorlevelCard3 && _gm.levelCard3)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard3 && !_gm.levelCard3)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            }
            
            if (doorlevelCard4 && _gm.levelCard4)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard4 && !_gm.levelCard4)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            } 
            
            if (doorlevelCard5 && _gm.levelCard5)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard5 && !_gm.levelCard5)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            }
        }
        // Same card checks for a left-hand door.
        if (walkOutDoorLeft)
        {
            if (doorlevelCard0)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard1 && _gm.levelCard1)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard1 && !_gm.levelCard1)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            }
            
            if (doorlevelCard2 && _gm.levelCard2)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard2 && !_gm.levelCard2)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            }
            
            if (doorlevelCard3 && _gm.levelCard3)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard3 && !_gm.levelCard3)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            }
            
            if (doorlevelCard4 && _gm.levelCard4)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard4 && !_gm.levelCard4)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            } 
            
            if (doorlevelCard5 && _gm.levelCard5)
            {
                _boxColliderDoor.enabled = true;
                _levelPopUpWarning.SetActive(false);
            }
            if (doorlevelCard5 && !_gm.levelCard5)
            {
                _boxColliderDoor.enabled = false;
                _levelPopUpWarning.SetActive(true);
            }
        }
        // Action presses are ignored while the game is paused.
        if (waitForPress)
        {
            if (controls.Player.ActionButton.triggered && _gm.GameIsPaused == false)
            {
                // A set lock means a climb is running, so the press is swallowed without effect.
                if (theStairsScript.isActive == false)
                {
                    if (theStairsScript.isBeingDisabled == false)
                    {
                        waitForPress = false;
                        openMode = true;
                        // Pausing stays blocked until the coroutine ends or Close is pressed.
                        _gm.canPause = false;

                        // The coroutine resets this scale to zero when it ends. If no movement
                        // flag is set, no coroutine starts and only Close clears openMode and
                        // restores canPause.
                        climbingObject.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);

                        if (walkUpStairs == true)
                        {
                            StartCoroutine(ClimbingUpStairs());
                        }
                        else if (walkDownStairs == true)
                        {
                            StartCoroutine(ClimbingDownStairs());
                        }
                        else if (climbLadderUp == true)
                        {
                            StartCoroutine(ClimbingLadderUp());
                        }
                        else if (climbLadderDown == true)
                        {
                            StartCoroutine(ClimbingLadderDown());
                        }
                        else if (climbBoxUp == true)
                        {
                            StartCoroutine(ClimbingBoxUp());
                        }
                        else if (climbBoxDown == true)
                        {
                            StartCoroutine(ClimbingBoxDown());
                        } else if (walkOutDoorRight == true)
                        {
                            StartCoroutine(WalkOutDoorRight());
                        }
                        else if (walkOutDoorLeft == true)
                        {
                            StartCoroutine(WalkOutDoorLeft());
                        }
                    }
                    else if (theStairsScript.isBeingDisabled == true)
                    {
                        // Only the flag is cleared; waitForPress stays armed, so the next press
                        // can start a climb.
                        theStairsScript.isBeingDisabled = false;
                    }
                }
                // Returning means a frame with an Action press never also handles Close.
                return;
            }
        }

        // Cancelling clears openMode and the shared active flag. It is ignored while a climb
        // coroutine runs (the shared isActive is set), since that coroutine resets the animator
        // and player state when its wait ends.
        if (controls.Player.CloseButton.triggered && openMode == true && theStairsScript.isActive == false)
        {
            _gm.canPause = true;
            openMode = false;
            theStairsScript.DisableElevator();
        }
    }
    void OnEnable()
    {
        controls.Enable();
    }

    void OnDisable()
    {
        controls.Disable();
    }
    /// <summary>
    /// Called by every climb coroutine on theStairsScript, so the lock it sets can belong to
    /// another instance.
    /// </summary>
    public void EnableElevator()
    {
        isActive = true;
    }
    public void DisableElevator()
    {
        isActive = false;
    }
    /// <summary>
    /// Fires every physics step while the player overlaps, so the prompt and waitForPress come back
    /// after a climb ends with the player still inside, and the prompt follows pausing and
    /// unpausing.
    /// </summary>
    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (openMode == false)
            {
                if (walkUpStairs == true|| walkDownStairs == true)
                {
                    if (_gm.GameIsPaused == false)
                    {
                        UItexture.enabled = true;
                    }
                    else if (_gm.GameIsPaused == true)
                    {
                        UItexture.enabled = false;
                    }
                }
                if (climbLadderUp == true|| climbLadderDown == true)
                {
                    if (_gm.GameIsPaused == false)
                    {
                        UItexture2.enabled = true;
                    }
                    else if (_gm.GameIsPaused == true)
                    {
                        UItexture2.enabled = false;
                    }
                } 
                if (climbBoxUp == true|| climbBoxDown == true)
                {
                    if (_gm.GameIsPaused == false)
                    {
                        UItexture3.enabled = true;
                    }
                    else if (_gm.GameIsPaused == true)
                    {
                        UItexture3.enabled = false;
                    }
                }
                if (walkOutDoorRight || walkOutDoorLeft)
                {
                    if (_gm.GameIsPaused == false)
                    {
                        UItexture4.enabled = true;
                    }
                    else if (_gm.GameIsPaused == true)
                    {
                        UItexture4.enabled = false;
                    }
                }
                // Cleared again only on exit or when a climb starts.
                if (requireButtonPress == true)
                {
                    waitForPress = true;
                }
            }
        }
    }
    /// <summary>
    /// Same checks as OnTriggerStay2D, applied on first contact.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (openMode == false)
            {
                if (walkUpStairs == true|| walkDownStairs == true)
                {
                    if (_gm.GameIsPaused == false)
                    {
                        UItexture.enabled = true;
                    }
                    else if (_gm.GameIsPaused == true)
                    {
                        UItexture.enabled = false;
                    }
                }
                if (climbLadderUp == true|| climbLadderDown == true)
                {
                    if (_gm.GameIsPaused == false)
                    {
                        UItexture2.enabled = true;
                    }
                    else if (_gm.GameIsPaused == true)
                    {
                        UItexture2.enabled = false;
                    }
                } 
                if (climbBoxUp == true|| climbBoxDown == true)
                {
                    if (_gm.GameIsPaused == false)
                    {
                        UItexture3.enabled = true;
                    }
                    else if (_gm.GameIsPaused == true)
                    {
                        UItexture3.enabled = false;
                    }
                }
                if (walkOutDoorRight || walkOutDoorLeft)
                {
                    if (_gm.GameIsPaused == false)
                    {
                        UItexture4.enabled = true;
                    }
                    else if (_gm.GameIsPaused == true)
                    {
                        UItexture4.enabled = false;
                    }
                }
                if (requireButtonPress == true)
                {
                    waitForPress = true;
                }
            }
        }
    }
    /// <summary>
    /// Hides all four prompts and disarms the button, but leaves openMode and any running coroutine
    /// untouched.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            waitForPress = false;
            UItexture.enabled = false;
            UItexture2.enabled = false;
            UItexture3.enabled = false;
            UItexture4.enabled = false;
        }
    }
    /// <summary>
    /// Every climb coroutine follows this order: sound, animator bool, take the lock, hide all
    /// prompts, freeze the player, wait, then unfreeze, hide the climbing object, release the lock,
    /// reset the bool, leave openMode and allow pausing. Stairs and ladders wait 4.2 s; boxes and
    /// doors wait 2.3 s.
    /// </summary>
    private IEnumerator ClimbingUpStairs()
    {
        am.uiWalkUpStairs();
        _animator.SetBool("GoUp", true);
        // Taking the lock before the wait is what makes Action and Close presses ignored during
        // the animation.
        theStairsScript.EnableElevator();
        
        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        playerUI.playerStop = true;
        // playerStop holds the player for the whole wait.
        yield return new WaitForSeconds(4.2f);
        playerUI.playerStop = false;

        climbingObject.transform.localScale = new Vector3(0,0,0);
        theStairsScript.DisableElevator();
        _animator.SetBool("GoUp", false);
        openMode = false;
        _gm.canPause = true;
    }
    
    /// <summary>
    /// Plays the same walk sound as ClimbingUpStairs; only the GoDown animator bool differs.
    /// </summary>
    private IEnumerator ClimbingDownStairs()
    {
        am.uiWalkUpStairs();
        _animator.SetBool("GoDown", true);
        theStairsScript.EnableElevator();
        
        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        playerUI.playerStop = true;
        yield return new WaitForSeconds(4.2f);
        playerUI.playerStop = false;

        climbingObject.transform.localScale = new Vector3(0,0,0);
        theStairsScript.DisableElevator();
        _animator.SetBool("GoDown", false);
        openMode = false;
        _gm.canPause = true;
    }
    
    /// <summary>
    /// Ladder climbs share the uiClimbLadder sound.
    /// </summary>
    private IEnumerator ClimbingLadderUp()
    {
        am.uiClimbLadder();
        _animator.SetBool("GoUpLadder", true);
        theStairsScript.EnableElevator();
        
        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        playerUI.playerStop = true;
        yield return new WaitForSeconds(4.2f);
        playerUI.playerStop = false;

        climbingObject.transform.localScale = new Vector3(0,0,0);
        theStairsScript.DisableElevator();
        _animator.SetBool("GoUpLadder", false);
        openMode = false;
        _gm.canPause = true;
    }
    
    /// <summary>
    /// Same sequence as ClimbingLadderUp with GoDownLadder.
    /// </summary>
    private IEnumerator ClimbingLadderDown()
    {
        am.uiClimbLadder();
        _animator.SetBool("GoDownLadder", true);
        theStairsScript.EnableElevator();
        
        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        playerUI.playerStop = true;
        yield return new WaitForSeconds(4.2f);
        playerUI.playerStop = false;

        climbingObject.transform.localScale = new Vector3(0,0,0);
        theStairsScript.DisableElevator();
        _animator.SetBool("GoDownLadder", false);
        openMode = false;
        _gm.canPause = true;
    }
    
    /// <summary>
    /// Both box directions play uiClimbDownBox and wait 2.3 s.
    /// </summary>
    private IEnumerator ClimbingBoxUp()
    {
        am.uiClimbDownBox();
        _animator.SetBool("GoUpBox", true);
        theStairsScript.EnableElevator();
        
        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        playerUI.playerStop = true;
        yield return new WaitForSeconds(2.3f);
        playerUI.playerStop = false;

        climbingObject.transform.localScale = new Vector3(0,0,0);
        theStairsScript.DisableElevator();
        _animator.SetBool("GoUpBox", false);
        openMode = false;
        _gm.canPause = true;
    }
    
    /// <summary>
    /// Same sequence as ClimbingBoxUp with GoDownBox.
    /// </summary>
    private IEnumerator ClimbingBoxDown()
    {
        am.uiClimbDownBox();
        _animator.SetBool("GoDownBox", true);
        theStairsScript.EnableElevator();
        
        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        playerUI.playerStop = true;
        yield return new WaitForSeconds(2.3f);
        playerUI.playerStop = false;

        climbingObject.transform.localScale = new Vector3(0,0,0);
        theStairsScript.DisableElevator();
        _animator.SetBool("GoDownBox", false);
        openMode = false;
        _gm.canPause = true;
    }
    
    /// <summary>
    /// Same sequence with the door sound and GoRightDoor, over 2.3 s.
    /// </summary>
    private IEnumerator WalkOutDoorRight()
    {
        am.uiOpenDoor();
        _animator.SetBool("GoRightDoor", true);
        theStairsScript.EnableElevator();
        
        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        playerUI.playerStop = true;
        yield return new WaitForSeconds(2.3f);
        playerUI.playerStop = false;

        climbingObject.transform.localScale = new Vector3(0,0,0);
        theStairsScript.DisableElevator();
        _animator.SetBool("GoRightDoor", false);
        openMode = false;
        _gm.canPause = true;
    }
    
    /// <summary>
    /// Mirror of WalkOutDoorRight with GoLeftDoor.
    /// </summary>
    private IEnumerator WalkOutDoorLeft()
    {
        am.uiOpenDoor();
        _animator.SetBool("GoLeftDoor", true);
        theStairsScript.EnableElevator();
        
        UItexture.enabled = false;
        UItexture2.enabled = false;
        UItexture3.enabled = false;
        UItexture4.enabled = false;
        playerUI.playerStop = true;
        yield return new WaitForSeconds(2.3f);
        playerUI.playerStop = false;

        climbingObject.transform.localScale = new Vector3(0,0,0);
        theStairsScript.DisableElevator();
        _animator.SetBool("GoLeftDoor", false);
        openMode = false;
        _gm.canPause = true;
    }
}
