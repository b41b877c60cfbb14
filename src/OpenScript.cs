/*
 * Shows a prompt while the player is in this object's 2D trigger and, on an action press, opens
 * it: it plays a sound, sets the animator's OpenMode flag, reveals itemInside after a short delay
 * and records the opening. The trigger callbacks set waitForPress and Update consumes it, clearing
 * it as it opens. saveThis adds this object's name to the GameManager's savedItems array and
 * stores whether the item was showing at that moment. When the nintendoSwitch flag is set it saves
 * through SaveManager, and otherwise through PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OpenScript : MonoBehaviour
{
    public Animator lockerAnimator;
    public GameObject itemInside;
    private AudioManager am;
    private BoxCollider2D _boxCollider;
    /// <summary>
    /// Once openMode is true, the trigger callbacks stop showing the prompt and stop re-arming
    /// waitForPress. isSaved keeps saveThis from recording twice. smallLocker picks the valve sound
    /// over the slide-door sound.
    /// </summary>
    public bool openMode, waitForPress, isSaved, smallLocker;
    public GameManager gm;

    private Image UItexture;

    /// <summary>
    /// When false, the trigger callbacks leave waitForPress unset, so Update does not open the
    /// locker on a press; OpenDoor still opens it directly.
    /// </summary>
    public bool requireButtonPress = true;

    public InputMaster controls;

    private void Awake()
    {
        // Created in Awake because Awake runs before OnEnable, which enables these controls;
        // creating them in Start would be too late.
        controls = new InputMaster();
    }

    void Start()
    {
        _boxCollider = gameObject.GetComponent<BoxCollider2D>();
        // Start finds these objects by name, so "GameManager", "AudioManager" and "UIGlass" must
        // exist in the scene for the lookups to succeed.
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        UItexture = GameObject.Find("UIGlass").GetComponent<Image>();
        // PinCode looks up the same UIGlass image, so both scripts switch one shared prompt on and
        // off.
        UItexture.enabled = false;
    }

    void Update()
    {
        // Both branches run the same steps; the nintendoSwitch flag only changes which store
        // saveThis writes to.
        if (gm.nintendoSwitch == true)
        {
            if (waitForPress == true)
            {
                // triggered is true only in the frame the action fires, so one press opens the
                // locker once. A press while the game is paused is ignored.
                if (controls.Player.ActionButton.triggered && !gm.GameIsPaused)
                {
                    if (smallLocker == true)
                    {
                        am.openValve();
                    }
                    else
                    {
                        am.openSlideDoor();
                    }
                    openMode = true;
                    waitForPress = false;
                    // StartCoroutine runs LateCall only up to its first yield, so itemInside
                    // appears about 0.1 s later. saveThis below therefore sees the item as it was
                    // before the press, and for a hidden item it writes 1.
                    StartCoroutine(LateCall());
                    lockerAnimator.SetBool("OpenMode", true);
                    saveThis();
                }
            }
        }
        else if (gm.nintendoSwitch == false)
        {
            if(waitForPress == true)
            {
                if (controls.Player.ActionButton.triggered && !gm.GameIsPaused)
                {
                    if (smallLocker == true)
                    {
                        am.openValve();
                    }
                    else
                    {
                        am.openSlideDoor();
                    }
                    openMode = true;
                    waitForPress = false;
                    StartCoroutine(LateCall());
                    lockerAnimator.SetBool("OpenMode", true);
                    saveThis();
                }
            }
        }
    }

    private IEnumerator LateCall()
    {
        yield return new WaitForSeconds(.1f);
        itemInside.SetActive(true);
    }

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player" && openMode == false)
        {
            // The prompt is hidden while paused or once this locker is saved. The stay callback
            // repeats this check every physics step, so unpausing inside the trigger brings the
            // prompt back.
            if (gm.GameIsPaused == true)
            {
                UItexture.enabled = false;
            }
            else if (isSaved)
            {
                UItexture.enabled = false;
            }
            else
            {
                UItexture.enabled = true;
            }

            if(requireButtonPress == true)
            {
                waitForPress = true;
            }

        }
    }

    /// <summary>
    /// Runs the same checks as the stay callback, so the prompt appears on first contact.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player" && openMode == false)
        {
            if (gm.GameIsPaused == true)
            {
                UItexture.enabled = false;
            }
            else if (isSaved)
            {
                UItexture.enabled = false;
            }
            else
            {
                UItexture.enabled = true;
            }

            if (requireButtonPress == true)
            {
                waitForPress = true;
            }

        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            // Disarming the press here means an action pressed after leaving does not open the
            // locker.
            waitForPress = false;
            UItexture.enabled = false;
        }
    }

    /// <summary>
    /// Unlike a press, this reveals the item at once and plays no sound; it also leaves openMode
    /// unchanged and does not call saveThis.
    /// </summary>
    public void OpenDoor()
    {
        itemInside.SetActive(true);
        lockerAnimator.SetBool("OpenMode", true);
    }

    public void saveThis()
    {
        if (gm.nintendoSwitch == true)
        {
            // The isSaved guard stops a second call from adding this name to savedItems again and
            // from advancing savedCounter past it.
            if (!isSaved)
            {
                gm.savedItems[gm.savedCounter] = this.name;
                gm.savedCounter++;
                isSaved = true;

                if (itemInside.activeSelf)
                {
                    // The stored value is inverted: 0 means itemInside was active at save time,
                    // and 1 means it was inactive.
                    SaveManager.SetInt(name + "itemInside", 0);
                }
                else
                {
                    SaveManager.SetInt(name + "itemInside", 1);
                }
            }
        }
        else if(gm.nintendoSwitch == false)
        {
            if (!isSaved)
            {
                gm.savedItems[gm.savedCounter] = this.name;
                gm.savedCounter++;
                isSaved = true;

                if (itemInside.activeSelf)
                {
                    PlayerPrefs.SetInt(name + "itemInside", 0);
                }
                else
                {
                    PlayerPrefs.SetInt(name + "itemInside", 1);
                }
            }
        }

    }
}
