/*
 * Turns a 2D trigger zone into a conversation starter for a TextBoxManager. When the Player
 * enters, it shows a phone, speech or tablet prompt icon, may play an NPC voice clip, and arms
 * waitForPress. An Action press while the game is not paused and the box is inactive loads the
 * script for the saved language, with this object's line range and portraits. After the box raises
 * isBeingDisabled, the next press consumes that flag, and a phoneCall object then disables its own
 * collider and adds its name to gm.savedItems. Start finds the GameManager, AudioManager, UIPhone,
 * UISpeak and UITablet objects by name, so those objects must be in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActivateTextAtLine : MonoBehaviour
{
    public TextAsset theText;
    public TextAsset theTextJapanese;
    public TextAsset theTextSpanish;
    public TextAsset theTextFrence;
    public Image popupImageRight;
    public Image popupImageLeft;


    public int startLine;
    public int endLine;

    public TextBoxManager theTextBox;

    BoxCollider2D _box;
    public bool destroyWhenActivated;

    /// <summary>
    /// Only requireButtonPress gets the initializer, so it starts true and waitForPress starts
    /// false until the player enters the trigger.
    /// </summary>
    bool waitForPress, requireButtonPress = true;

    Image UItexture;
    Image UItextureTalk;
    Image UItextureTablet;

    public bool tablet;
    public bool talking, phoneCall, openMode, isSaved;

    public bool chinaGirl, alan, diana, drJ, drunkNanny, james, jillAirPort, jillOffide, nannyGlass, nannySave, teacher, youngGirl;

    public GameManager gm;
    AudioManager am;

    /// <summary>
    /// Created in Awake so the controls already exist when OnEnable enables them.
    /// </summary>
    public InputMaster controls;

    void Awake()
    {
        controls = new InputMaster();
    }

    void Start()
    {
        theTextBox = FindObjectOfType<TextBoxManager>();

        _box = gameObject.GetComponent<BoxCollider2D>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        UItexture = GameObject.Find("UIPhone").GetComponent<Image>();
        UItexture.enabled = false;
        UItextureTalk = GameObject.Find("UISpeak").GetComponent<Image>();
        UItextureTalk.enabled = false;

        UItextureTablet = GameObject.Find("UITablet").GetComponent<Image>();
        UItextureTablet.enabled = false;
        // An openMode object starts with its collider disabled, so the player can never trigger
        // it.
        if (openMode)
        {
            _box.enabled = false;
        }
        else
        {
            _box.enabled = true;
        }
        // The persistence key is this GameObject's name, so objects that share a name also share
        // the opened state. A stored value of 1 disables the collider at load.
        if (gm.nintendoSwitch)
        {
            if (SaveManager.GetInt(this.name) == 1)
            {
                OpenDoor();
            }
        }
        else if (!gm.nintendoSwitch)
        {
            if (PlayerPrefs.GetInt(this.name) == 1)
            {
                OpenDoor();
            }
        }
    }

    public void OpenDoor()
    {
        this._box.enabled = false;

    }

    /// <summary>
    /// isSaved stops the same object's name from being added twice. savedCounter is the next free
    /// slot in gm.savedItems and advances by one on each add.
    /// </summary>
    public void saveThis()
    {
        if (!isSaved)
        {
            gm.savedItems[gm.savedCounter] = this.name;
            gm.savedCounter++;
            isSaved = true;
        }

    }

    void Update()
    {
        if (waitForPress)
        {
            // The !theTextBox.isActive check stops a press from restarting a conversation that is
            // already showing.
            if (controls.Player.ActionButton.triggered && !gm.GameIsPaused && !theTextBox.isActive)
            {

                if (!theTextBox.isBeingDisabled)
                {
                    // Plain phone objects play pickUpCall and tablets play pickUpPhone. Talking
                    // objects play nothing here because their voice clip played on entering the
                    // trigger.
                    if (!talking && !tablet)
                    {
                        am.pickUpCall();
                    }
                    if (tablet)
                    {
                        am.pickUpPhone();
                    }
                    theTextBox.currentLine = startLine;
                    theTextBox.endAtLine = endLine;
                    theTextBox.theImageLeft = popupImageLeft;
                    theTextBox.theImageRight = popupImageRight;
                    UItexture.enabled = false;
                    UItextureTalk.enabled = false;
                    UItextureTablet.enabled = false;
                    // The language index comes from SaveManager when the nintendoSwitch flag is
                    // set and from PlayerPrefs otherwise. Any index outside 0 to 3 leaves the box
                    // closed.
                    if (gm.nintendoSwitch)
                    {
                        switch (SaveManager.GetInt("Language"))
                        {


                            case 0:
                                theTextBox.ReloadScript(theText);
                                theTextBox.EnableTextBox();
                                break;

                            case 1:
                                theTextBox.ReloadScript(theTextJapanese);
                                theTextBox.EnableTextBox();
                                break;


                            case 2:
                                theTextBox.ReloadScript(theTextSpanish);
                                theTextBox.EnableTextBox();
                                break;


                            case 3:
                                theTextBox.ReloadScript(theTextFrence);
                                theTextBox.EnableTextBox();
                                break;
                        }
                    }
                    if (!gm.nintendoSwitch)
                    {
                        switch (PlayerPrefs.GetInt("Language"))
                        {


                            case 0:
                                theTextBox.ReloadScript(theText);
                                theTextBox.EnableTextBox();
                                break;

                            case 1:
                                theTextBox.ReloadScript(theTextJapanese);
                                theTextBox.EnableTextBox();
                                break;


                            case 2:
                                theTextBox.ReloadScript(theTextSpanish);
                                theTextBox.EnableTextBox();
                                break;


                            case 3:
                                theTextBox.ReloadScript(theTextFrence);
                                theTextBox.EnableTextBox();
                                break;
                        }
                    }
                }

                else if (theTextBox.isBeingDisabled)
                {
                    Debug.Log("conversationDone");
                    theTextBox.isBeingDisabled = false;
                    
                    // Disabling the collider and setting openMode stops the call from being
                    // triggered again, and saveThis adds the object's name to gm.savedItems.
                    if (phoneCall)
                    {
                        _box.enabled = false;
                        openMode = true;
                        saveThis();
                    }




                }



            }

        }

    }

    /// <summary>
    /// The three checks are independent, and a later one can override an earlier one. For example,
    /// with talking false and tablet true, the first block turns on UIPhone and then the third
    /// swaps it for UITablet.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player" && !talking)
        {
            UItexture.enabled = true;
            UItextureTalk.enabled = false;
            UItextureTablet.enabled = false;
            if (requireButtonPress)
            {
                waitForPress = true;
            }


        }


        if (other.tag == "Player" && talking)
        {
            UItexture.enabled = false;
            UItextureTalk.enabled = true;
            UItextureTablet.enabled = false;
            if (requireButtonPress)
            {
                waitForPress = true;
            }



            // Each set NPC flag plays its own clip, so an object with several flags set plays
            // several clips at once.
            if (chinaGirl)
            {
                am.npcChinaGirl();
            }

            if (alan)
            {
                am.npcAllan();
            }
            if (diana)
            {
                am.npcDiana();
            }
            if (drJ)
            {
                am.npcDrJ();
            }
            if (drunkNanny)
            {
                am.npcDrunkNanny();
            }
            if (james)
            {
                am.npcJames();
            }
            if (jillAirPort)
            {
                am.npcJillAirPort();
            }
            if (jillOffide)
            {
                am.npcJillOffice();
            }
            if (nannyGlass)
            {
                am.npcNannyGlass();
            }
            if (nannySave)
            {
                am.npcNannySave();
            }
            if (teacher)
            {
                am.npcTeacher();
            }
            if (youngGirl)
            {
                am.npcYoungGirl();
            }
        }

        if (other.tag == "Player" && tablet)
        {
            UItexture.enabled = false;
            UItextureTalk.enabled = false;
            UItextureTablet.enabled = true;
            if (requireButtonPress)
            {
                waitForPress = true;
            }
        }
    }

    /// <summary>
    /// The first two conditions together cover every Player exit, so leaving always disarms the
    /// press and hides all three icons. The tablet block repeats the same reset.
    /// </summary>
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player" && !talking)
        {
            waitForPress = false;
            UItexture.enabled = false;
            UItextureTalk.enabled = false;
            UItextureTablet.enabled = false;
        }

        if (other.tag == "Player" && talking)
        {
            waitForPress = false;
            UItexture.enabled = false;
            UItextureTalk.enabled = false;
            UItextureTablet.enabled = false;

        }
        if (other.tag == "Player" && tablet)
        {
            waitForPress = false;
            UItexture.enabled = false;
            UItextureTalk.enabled = false;
            UItextureTablet.enabled = false;

        }
    }

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

}
