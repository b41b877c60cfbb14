/*
 * Runs a level-select stop that appears once saved puzzle progress is high enough, and opens a
 * menu when the player presses the action button inside its trigger. Start hides the scene
 * objects, the prompt image and the collider. Update then reveals them from saved values, read
 * through SaveManager on Switch and PlayerPrefs elsewhere. The trigger callbacks show the prompt
 * and arm waitForPress. A press then sets playerStop, blocks pausing and shows levelMenu through
 * subwayScript, and the close button reverses these steps.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.InputSystem;

public class Subway : MonoBehaviour
{
    /// <summary>
    /// When false, standing in the trigger only shows the prompt and never arms waitForPress, so
    /// Update's press path cannot open the menu.
    /// </summary>
    public bool requireButtonPress = true;
	public GameObject startButtonSubwayRiding;
    //Private
    private PlayerController _player;
    private Image UItexture;
    public GameObject subway;
    public GameObject jill;
    public GameObject nanny;
    /// <summary>
    /// Menu state is read and changed on this reference rather than on this instance, so it may
    /// point at another Subway; its isActive and isBeingDisabled flags decide whether a press opens
    /// the menu.
    /// </summary>
    public Subway subwayScript;
    public GameManager _gm;
    private AudioManager am;
    public GameObject levelMenu;
    private BoxCollider2D _boxCollider;
    public bool isBeingDisabled;
    public bool isActive;
    /// <summary>
    /// True while the menu was opened by a press; it stops the triggers from re-arming waitForPress
    /// and is the only state in which the close button acts.
    /// </summary>
    public bool openMode;
    public bool waitForPress;
	public InputMaster controls;
	
	void Awake()
    {
        // Created in Awake because Awake runs before OnEnable, which enables it.
        controls = new InputMaster();
    }

    // Start is called before the first frame update
    void Start()
    {
        //Objects
        subway.SetActive(false);
        jill.SetActive(false);
        nanny.SetActive(false);

        //unity components
        _player = FindObjectOfType<PlayerController>();
        // These lookups must finish before the Enable/Disable calls below, which write to both
        // _player and _gm.
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        _boxCollider = gameObject.GetComponent<BoxCollider2D>();
        UItexture = GameObject.Find("UIGlass").GetComponent<Image>();

        //disable Stuff
        UItexture.enabled = false;
        _boxCollider.enabled = false;

        // isActive as set in the Inspector decides the initial menu state; the Disable branch also
        // sets canPause back to true.
        if (isActive)
        {
            EnableLevelSelectMenu();
        }
        else
        {
            DisableLevelSelectMenu();
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Switch
        if (_gm.nintendoSwitch == true)
        {
            // Reveals are never undone, so the objects stay active once a threshold holds.
            // Example: puzzle6Temp 7 with puzzle4Temp 1 shows the subway and jill but leaves nanny
            // hidden; puzzle4Temp 2 adds nanny.
            if (SaveManager.GetInt("puzzle6Temp", 0) >= 7)
            {
                _boxCollider.enabled = true;
                subway.SetActive(true);
                jill.SetActive(true);
            }
            if (SaveManager.GetInt("puzzle4Temp", 0) >= 2 && SaveManager.GetInt("puzzle6Temp", 0) >= 7)
            {
                _boxCollider.enabled = true;
                subway.SetActive(true);
                jill.SetActive(true);
                nanny.SetActive(true);
            }
        }
        else if (_gm.nintendoSwitch == false)
        {
            // Same thresholds as the Switch branch; PlayerPrefs.GetInt returns 0 for a missing
            // key, so nothing is revealed on a fresh save.
            if (PlayerPrefs.GetInt("puzzle6Temp") >= 7)
            {
                _boxCollider.enabled = true;
                subway.SetActive(true);
                jill.SetActive(true);
            }
            if (PlayerPrefs.GetInt("puzzle4Temp") >= 2 && PlayerPrefs.GetInt("puzzle6Temp") >= 7)
            {
                _boxCollider.enabled = true;
                subway.SetActive(true);
                jill.SetActive(true);
                nanny.SetActive(true);
            }
        }

        if (waitForPress)
        {
            // A press while paused is ignored and falls through to the close check.
            if (controls.Player.ActionButton.triggered && !_gm.GameIsPaused)
            {
                if (subwayScript.isActive == false)
                {
                    if (subwayScript.isBeingDisabled == false)
                    {
                        _gm.canPause = false;
                        startButtonSubSub();
                        waitForPress = false;
                        openMode = true;
                        subwayScript.EnableLevelSelectMenu();
                    }
                    else
                    {
                        // While isBeingDisabled is set, this press only clears it, so the
                        // following press opens the menu.
                        subwayScript.isBeingDisabled = false;
                    }
                }
                // Any accepted press ends the frame here, so the close check cannot run in the
                // same frame as an open.
                return;
            }
        }


        // Closing restores pausing and hides the menu; OnTriggerStay2D re-arms waitForPress if the
        // player is still inside.
        if (controls.Player.CloseButton.triggered && openMode)
        {
            _gm.canPause = true;
            openMode = false;
            subwayScript.DisableLevelSelectMenu();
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


    public void EnableLevelSelectMenu()
    {
        _player.playerStop = true;

        levelMenu.SetActive(true);
        isActive = true;
    }

    public void DisableLevelSelectMenu()
    {
        _player.playerStop = false;

        levelMenu.SetActive(false);
        isActive = false;
        _gm.canPause = true;
    }

    /// <summary>
    /// Runs every physics step while the player is inside, so the prompt follows pause changes;
    /// nothing happens here while openMode is set.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            if (openMode == false)
            {
                if (_gm.GameIsPaused)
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
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            if (openMode == false)
            {
                if (_gm.GameIsPaused)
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
    }

    /// <summary>
    /// Leaving hides the prompt and disarms the press, but it does not close a menu that is already
    /// open.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            UItexture.enabled = false;
            waitForPress = false;
        }
    }

    public void buttonPress()
    {
        am.trainComing();
    }

		/// <summary>
		/// Gives startButtonSubwayRiding the EventSystem selection so controller navigation starts
		/// on it.
		/// </summary>
		public void startButtonSubSub () {
		EventSystem.current.SetSelectedGameObject(startButtonSubwayRiding);
	}
}
