/*
 * An elevator panel driven by triggers and InputMaster actions. While the player is in the
 * trigger, the UIElevator prompt shows and a press is armed. ActionButton then opens the HUD on
 * theElevatorScript, stops the player, blocks pausing and focuses the first button. GoUp and
 * GoDown check their direction flag, lock both buttons and call PlayerController. After 3.4 s the
 * ride coroutine hides the HUD and gives back pausing and movement. CloseButton closes the panel
 * only while canDisableHUD is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ElevatorScript : MonoBehaviour
{
    public GameObject firstElevatorButton;
    public GameObject elevatorHUD;
    public Button goUpButton;
    public Button goDownButton;
    public bool requireButtonPress = true;
    /// <summary>
    /// goUpActive and doDownActive gate each direction; a disabled direction only plays the error
    /// sound.
    /// </summary>
    public bool goUpActive;
    public bool doDownActive;
    /// <summary>
    /// False only during a ride's 3.4 s wait, when DisableElevator leaves the HUD shown.
    /// </summary>
    public bool canDisableHUD = true;
    public GameObject playerColl;
    /// <summary>
    /// _playerController comes from playerColl and drives the ride calls; _player is found by type
    /// and is used for playerStop and animationUI.
    /// </summary>
    private PlayerController _playerController;
    private BoxCollider2D _boxCollider;
    private PlayerController _player;
    /// <summary>
    /// Read and cleared in Update: when set, it swallows one ActionButton press.
    /// </summary>
    public bool isBeingDisabled;
    public bool isActive;
    public bool openMode;
    public bool waitForPress;
    /// <summary>
    /// Every HUD open and close goes through this reference, so it must be assigned, even if it
    /// points to this component.
    /// </summary>
    public ElevatorScript theElevatorScript;
    private GameManager _gm;
    private AudioManager am;
    private UnityEngine.UI.Image UItexture;
    public InputMaster controls;

    private void Awake()
    {
        // Awake runs before OnEnable, so controls exists when it is enabled.
        controls = new InputMaster();
    }

    // Start is called before the first frame update
    void Start()
    {
        _gm = FindObjectOfType<GameManager>();
        _boxCollider = gameObject.GetComponent<BoxCollider2D>();
        _player = FindObjectOfType<PlayerController>();
        UItexture = GameObject.Find("UIElevator").GetComponent<Image>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        UItexture.enabled = false;

         // Start applies isActive. DisableElevator hides the HUD here because canDisableHUD starts
         // true.
         if (isActive) {
            EnableElevator();
        } else {
            DisableElevator();
        }

        // Unity's object truth test is false for an unassigned or destroyed object, so the player
        // is then found by its Player tag.
        if (!playerColl)
        {
            playerColl = GameObject.FindGameObjectWithTag("Player");
        }
        _playerController = playerColl.GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        // While the player's animationUI is on, the collider becomes solid. A solid collider sends
        // no trigger callbacks, so the prompt cannot be armed.
        if (_player.animationUI == true) {
            _boxCollider.isTrigger = false;
        } else {
            _boxCollider.isTrigger = true;
        }


        // for elevator
        if (waitForPress == true)
        {
            // triggered is true only in the frame the action fires, so holding the button opens
            // the panel once.
            if (controls.Player.ActionButton.triggered  && _gm.GameIsPaused == false)
            {
                // An already open HUD ignores the press. The return also skips the close check for
                // this frame.
                if(theElevatorScript.isActive == true) {
                    return;
                }
                else if(theElevatorScript.isBeingDisabled == false)
                {
                    _gm.canPause = false;
                    _player.playerStop = true;
                    waitForPress = false;
                    openMode = true;
                    theElevatorScript.EnableElevator();
                    OpenElevatorMenu();
                }
                else
                {
                    // A set isBeingDisabled consumes this press without opening the panel.
                    theElevatorScript.isBeingDisabled = false;
                }
                return;
            }
        }
        // Close returns pause and movement to the player. During a ride canDisableHUD is false, so
        // close waits for the ride's end, which returns them itself.
        if (controls.Player.CloseButton.triggered && openMode == true && canDisableHUD == true)
        {
            _gm.canPause = true;
            _player.playerStop = false;
            openMode = false;
            theElevatorScript.DisableElevator();
        }
    }

    public void OpenElevatorMenu()
    {
        // Focusing the first button gives gamepad navigation a starting selection.
        EventSystem.current.SetSelectedGameObject(firstElevatorButton);
    }

    private void OnEnable()
    {
        controls.Enable();
    }
    private void OnDisable()
    {
        controls.Disable();
    }


    public void EnableElevator()
    {
        elevatorHUD.SetActive(true);
        isActive = true;
    }

    /// <summary>
    /// This honours canDisableHUD, so it does nothing while a ride is running.
    /// </summary>
    public void DisableElevator()
    {
        if (canDisableHUD == true)
        {
            elevatorHUD.SetActive(false);
            isActive = false;
        }

    }

    /// <summary>
    /// Hides the HUD no matter what canDisableHUD holds. The ride coroutines use it while that flag
    /// is still false.
    /// </summary>
    public void DisableElevatorhud()
    {
        elevatorHUD.SetActive(false);
        isActive = false;
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player" && openMode == false)
        {
            // The prompt stays hidden while the game is paused, even with the player inside the
            // trigger.
            if (_gm.GameIsPaused == true) {
                UItexture.enabled = false;
            } else {
                UItexture.enabled = true;
            }

            if (requireButtonPress)
            {
                waitForPress = true;
            }
        }
    }
     /// <summary>
     /// Repeats the stay logic, so the prompt and the armed press start on the first contact frame.
     /// </summary>
     private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player" && openMode == false)
        {
            if (_gm.GameIsPaused == true) {
                UItexture.enabled = false;
            } else {
                UItexture.enabled = true;
            }

            if (requireButtonPress)
            {
                waitForPress = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            waitForPress = false;
            UItexture.enabled = false;
        }
    }

    public void GoUp()
    {
        if (goUpActive == true)
        {
            am.pickUp1();
            // Both buttons stay off for the 3.4 s ride so a second ride cannot start during it.
            goUpButton.interactable = false;
            goDownButton.interactable = false;
            StartCoroutine(UsingElevatorUp());
            _playerController.GoElevatorUp();

        } else if(goUpActive == false) {
            am.errorSound();
        }
    }


    public void GoDown()
    {
        if (doDownActive == true)
        {
            am.pickUp1();
            // Both buttons stay off for the 3.4 s ride so a second ride cannot start during it.
            goDownButton.interactable = false;
            goUpButton.interactable = false;
            StartCoroutine(UsingElevatorDown());
            _playerController.GoElevatorDown();
        }
        else if (doDownActive == false)
        {
            am.errorSound();
        }
    }
    

    /// <summary>
    /// The ride keeps canDisableHUD false for 3.4 s and then hides the HUD. After that it restores
    /// the buttons, pausing and movement, and clears openMode so the prompt can show again.
    /// </summary>
    IEnumerator UsingElevatorUp()
    {    
        am.uiElevator();
        canDisableHUD = false;
        yield return new WaitForSeconds(3.4f);
        // canDisableHUD is still false here, so DisableElevator would leave the HUD shown;
        // DisableElevatorhud hides it regardless.
        theElevatorScript.DisableElevatorhud();
       
        canDisableHUD = true;
        goUpButton.interactable = true;
        goDownButton.interactable = true;
        _gm.canPause = true;
        _player.playerStop = false;
        openMode = false;
    }


    /// <summary>
    /// Same sequence as the ride up.
    /// </summary>
    IEnumerator UsingElevatorDown()
    {
        am.uiElevator();
        // This blocks CloseButton and DisableElevator until the wait below ends.
        canDisableHUD = false;
        yield return new WaitForSeconds(3.4f);
        theElevatorScript.DisableElevatorhud();
        
        canDisableHUD = true;
        goDownButton.interactable = true;
        goUpButton.interactable = true;
        _gm.canPause = true;
        _player.playerStop = false;
        openMode = false;
    }
}
