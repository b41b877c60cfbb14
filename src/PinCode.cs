/*
 * Runs a valve puzzle: an action press inside this object's trigger opens a four-digit pin pad,
 * with three reward buttons alongside it. Digit buttons append to playerCode and count
 * totalDigits. At four digits, Update either opens the valve art and calls saveThis, or resets the
 * pad. Each reward pick raises a GameManager counter chosen by the itemCombo flags, then saves
 * which rewards are gone as a three-digit number under name+"ItemsTemp". Start restores that
 * number and the opened state, through SaveManager when the nintendoSwitch flag is set and through
 * PlayerPrefs otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class PinCode : MonoBehaviour
{
    public GameObject vavleStartButton;
    /// <summary>
    /// Focus targets for the three reward buttons, picked by ValveRewards1 to 3.
    /// </summary>
    public GameObject valveItemButton1;
    public GameObject valveItemButton2;
    public GameObject valveItemButton3;
    private AudioManager am;
    /// <summary>
    /// Set by OpenDoor or by a correct code. While true, Update locks all nine digit buttons every
    /// frame and keeps moving focus among the reward buttons.
    /// </summary>
    public bool thisValveIsHacked;

    /// <summary>
    /// Compared as a string once four digits are in. Pressing a digit only greys its colors, so a
    /// code like "1111" means pressing button1 four times.
    /// </summary>
    public string correctCode = "1111";

    public string playerCode;

    /// <summary>
    /// Counts digit presses, not distinct digits. Update acts when it reaches 4 and sets it back to
    /// 0 on a mismatch.
    /// </summary>
    public int totalDigits;

    public GameObject pinCodeHUD;

    public GameObject smallClosedValve, smallOpenValve, bigClosedValve, bigOpenValve;

    // -----------------

    public bool itemCombo1;
    public bool itemCombo2;
    public bool itemCombo3;
    public bool itemCombo4;
    public bool itemCombo5;
    public bool itemCombo6;
    public bool itemCombo7;
    public bool itemCombo8;
    public bool itemCombo9;

    public Button item1;
    public Button item2;
    public Button item3;

    //------------------

    private BoxCollider2D _boxCollider;
    private PlayerController _player;
    public bool isBeingDisabled;
    /// <summary>
    /// isActive mirrors whether pinCodeHUD is shown. Update reads isActive and isBeingDisabled on
    /// thePinCode to decide what an action press does.
    /// </summary>
    public bool isActive;
    public bool openMode, waitForPress;
    public bool requireButtonPress = true;
    private Image UItexture;
    /// <summary>
    /// The PinCode whose HUD Update opens on an action press and closes on CloseButton.
    /// </summary>
    public PinCode thePinCode;

    public Button buttonUI1, buttonUI2, buttonUI3, buttonUI4, buttonUI5, buttonUI6, buttonUI7, buttonUI8, buttonUI9;

    /// <summary>
    /// One ColorBlock shared by every color method. Each method sets the same six fields before
    /// assigning it, so no values carry over between calls.
    /// </summary>
    private ColorBlock theColor;
 
    public bool isSaved;
    /// <summary>
    /// These pick flags live only in memory. After a reload, the reward buttons' interactable
    /// state, restored in Start, is what marks the taken items.
    /// </summary>
    private bool _item1Takem, _item2Takem, _item3Takem;
    /// <summary>
    /// Lets the first Update write the scene flag once, then skips that write on later frames.
    /// </summary>
    private bool _sceneFlagSet;
    public GameManager gm;

    /// <summary>
    /// Built by saveItems as three "0" or "1" characters, reward 1 first.
    /// </summary>
    public string saveItemsCode;

    public InputMaster controls;

    private void Awake()
    {
        // Created in Awake so the controls already exist when OnEnable enables them.
        controls = new InputMaster();
    }

    void Start()
    {
        // Only the small valve pair is reset here. The big pair keeps its scene state until
        // OpenDoor or a correct code switches it.
        smallClosedValve.SetActive(true);
        smallOpenValve.SetActive(false);
        _boxCollider = gameObject.GetComponent<BoxCollider2D>();
        _player = FindObjectOfType<PlayerController>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        UItexture = GameObject.Find("UIGlass").GetComponent<Image>();
        UItexture.enabled = false;

        // Shows or hides the HUD to match isActive at start, so the flag and the HUD agree from
        // the first frame.
        if (isActive)
        {
            EnablePinCode();
        }
        else
        {
            DisablePinCode();
        }

        if (gm.nintendoSwitch == true)
        {
            // The first time the active scene is loaded (the scene-name flag is 0), ItemsTemp is
            // seeded from the "Items" key. After that it keeps its own progress. The flag is set
            // in the first Update, once every valve in the scene has seeded.
            if (SaveManager.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, 0) == 0)
            {
                // The seeding comes before the opened check and the item checks, so those checks
                // read the freshly copied value.
                SaveManager.SetInt(name + "ItemsTemp", SaveManager.GetInt(this.name + "Items", 0));
            }

            // If player saved it, open it
            if (SaveManager.GetInt(this.name, 0) == 1)
            {
                // OpenDoor sets thisValveIsHacked, so a valve restored as opened goes through the
                // disable branch below.
                OpenDoor();
            }

            // Each digit of ItemsTemp stands for one reward: hundreds for item1, tens for item2,
            // ones for item3. For example, 101 gives 101/100 = 1, 101/10%10 = 0 and 101%10 = 1, so
            // items 1 and 3 are turned off.
            if (thisValveIsHacked == true)
            {
                // Disable items 
                if (SaveManager.GetInt(this.name + "ItemsTemp", 0) / 100 == 1)
                {
                    item1.interactable = false;
                }
                if (SaveManager.GetInt(this.name + "ItemsTemp", 0) / 10 % 10 == 1)
                {
                    item2.interactable = false;
                }
                if (SaveManager.GetInt(this.name + "ItemsTemp", 0) % 10 == 1)
                {
                    item3.interactable = false;
                }
            }
            else if (thisValveIsHacked == false)
            {
                // Enable items 
                if (SaveManager.GetInt(this.name + "ItemsTemp", 0) / 100 == 1)
                {
                    // On a valve that is not hacked, each reward button whose digit is 1 becomes
                    // interactable; a digit of 0 leaves that button as it was.
                    item1.interactable = true;
                }
                if (SaveManager.GetInt(this.name + "ItemsTemp", 0) / 10 % 10 == 1)
                {
                    item2.interactable = true;
                }
                if (SaveManager.GetInt(this.name + "ItemsTemp", 0) % 10 == 1)
                {
                    item3.interactable = true;
                }
            }
        }
        else if (gm.nintendoSwitch == false)
        {
            // PlayerPrefs.GetInt with no default returns 0 for a missing key, so this path reads
            // the same defaults as the SaveManager path with its explicit 0s.
            if(PlayerPrefs.GetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name) == 0)
            {
                PlayerPrefs.SetInt(name + "ItemsTemp", PlayerPrefs.GetInt(this.name + "Items"));
            }

            // If player saved it, open it
            if (PlayerPrefs.GetInt(this.name) == 1)
            {
                OpenDoor();
            }

            if (thisValveIsHacked == true)
            {
                // Disable items 
                if (PlayerPrefs.GetInt(this.name + "ItemsTemp") / 100 == 1)
                {
                    item1.interactable = false;
                }
                if (PlayerPrefs.GetInt(this.name + "ItemsTemp") / 10 % 10 == 1)
                {
                    item2.interactable = false;
                }
                if (PlayerPrefs.GetInt(this.name + "ItemsTemp") % 10 == 1)
                {
                    item3.interactable = false;
                }
            }
            else if (thisValveIsHacked == false)
            {
                // Enable items 
                if (PlayerPrefs.GetInt(this.name + "ItemsTemp") / 100 == 1)
                {
                    item1.interactable = true;
                }
                if (PlayerPrefs.GetInt(this.name + "ItemsTemp") / 10 % 10 == 1)
                {
                    item2.interactable = true;
                }
                if (PlayerPrefs.GetInt(this.name + "ItemsTemp") % 10 == 1)
                {
                    item3.interactable = true;
                }
            }

        }
    }

    /// <summary>
    /// Moves UI focus to vavleStartButton by clearing the EventSystem selection and then selecting
    /// it; the ValveRewards methods do the same for the reward buttons.
    /// </summary>
    public void ValvePinNumbers()
    {
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(vavleStartButton);
    }

    public void ValveRewards1()
    {
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(valveItemButton1);
    }

    public void ValveRewards2()
    {
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(valveItemButton2);
    }

    public void ValveRewards3()
    {
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(valveItemButton3);
    }

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

    /// <summary>
    /// Shows both open valve sprites and marks the valve hacked, which makes Update lock the digit
    /// pad from the next frame; it saves nothing.
    /// </summary>
    public void OpenDoor()
    {
        smallClosedValve.SetActive(false);
        smallOpenValve.SetActive(true);
        
        bigClosedValve.SetActive(false);
        bigOpenValve.SetActive(true);

        thisValveIsHacked = true;
    }

    public void saveThis()
    {
        // Update calls this every frame while a correct code stays entered. The isSaved guard
        // makes the savedItems entry, the turn-key sound and the PuzzleBrainCounter increment
        // happen once.
        if (!isSaved)
        {
            gm.savedItems[gm.savedCounter] = this.name;
            gm.savedCounter++;
            isSaved = true;

            am.turnKeySound();
            GameManager.Instance.PuzzleBrainCounter++;
            Debug.Log("hacked valve trophy collected");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Every valve's Start runs before the first Update, so setting the scene flag here lets
        // each valve in the scene seed its ItemsTemp, not only the first to start.
        if (_sceneFlagSet == false)
        {
            _sceneFlagSet = true;
            if (gm.nintendoSwitch == true)
            {
                SaveManager.SetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, 1);
            }
            else
            {
                PlayerPrefs.SetInt(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name, 1);
            }
        }

        // This runs every frame while the valve is hacked, so any digit button re-enabled
        // elsewhere is locked again on the next frame.
        if(thisValveIsHacked == true)
        {
            // Items are locked
            buttonUI1.interactable = false;
            buttonUI2.interactable = false;
            buttonUI3.interactable = false;
            buttonUI4.interactable = false;
            buttonUI5.interactable = false;
            buttonUI6.interactable = false;
            buttonUI7.interactable = false;
            buttonUI8.interactable = false;
            buttonUI9.interactable = false;
        }
        
        // Focus is chosen again every frame, and each later call overrides the earlier ones, so
        // the last matching call wins. With only item1 taken, focus ends on reward button 2; with
        // items 1 and 2 taken, it ends on button 3.
        if(thisValveIsHacked == true && isActive == true)
        {
            ValveRewards1();
            if(_item1Takem == true)
            {
                ValveRewards2();
            }
            if (_item2Takem == true)
            {
                ValveRewards3();
            }
            if(_item3Takem == true)
            {
                ValveRewards1();
            }


            // bugfix: if statements for last valveButton remaining selected
         
            if( item1.interactable == false)
            {
                // These interactable checks also cover rewards taken in an earlier session, whose
                // _item flags start false after a reload.
                ValveRewards2();
            }

            if (item2.interactable == false)
            {
                ValveRewards3();
            }
        }

        // totalDigits stays at 4 after a correct code, so this branch repeats every frame;
        // saveThis's guard keeps the reward from being counted twice.
        if(totalDigits == 4)
        {
            // pin code is correct
            if (playerCode == correctCode && isActive == true)
            {
                // open this
                smallClosedValve.SetActive(false);
                smallOpenValve.SetActive(true);

                bigClosedValve.SetActive(false);
                bigOpenValve.SetActive(true);
               

                thisValveIsHacked = true;

                saveThis();


            }
            else
            {
                // reset
                playerCode = "";
                // For example, with correctCode "1111", pressing 1, 2, 3, 4 gives "1234", which
                // fails here and clears the pad. A correct code entered while isActive is false is
                // cleared the same way.
                totalDigits = 0;
                
                buttonUI1.interactable = true;
                buttonUI2.interactable = true;
                buttonUI3.interactable = true;
                buttonUI4.interactable = true;
                buttonUI5.interactable = true;
                buttonUI6.interactable = true;
                buttonUI7.interactable = true;
                buttonUI8.interactable = true;
                buttonUI9.interactable = true;
                // Restores the white, full-strength colors that the digit presses greyed.
                ButtonTransitionColors();
            }
            
        }

        if(waitForPress == true)
        {
            // A press while the referenced pad is already active does nothing. If its
            // isBeingDisabled is set, the press only clears that flag, so the next press opens the
            // pad.
            if (controls.Player.ActionButton.triggered && gm.GameIsPaused == false )
            {
                // player interacts with lockers any time
                if (thePinCode.isActive)
                {
                }
                else
                {
                    if (thePinCode.isBeingDisabled == false)
                    {
                        waitForPress = false;
                        openMode = true;
                        thePinCode.EnablePinCode();
                        ValvePinNumbers();
                        ButtonTransitionColors();
                        // While the pad is open, pausing is blocked and the player is stopped; the
                        // CloseButton branch below restores both.
                        gm.canPause = false;
                        _player.playerStop = true;
                    }
                    else
                    {
                        thePinCode.isBeingDisabled = false;
                    }

                }
                // Returning after any action press skips the CloseButton check for the rest of
                // that frame.
                return;
            }
        }
        

        // CloseButton only acts after an action press here has set openMode.
        if (controls.Player.CloseButton.triggered && openMode == true)
        {
            openMode = false;
            thePinCode.DisablePinCode();
            gm.canPause = true;
            _player.playerStop = false;
        }
        
    }

    /// <summary>
    /// Resets all nine digit buttons to white with a multiplier of 1, undoing the grey look left by
    /// button1 to button9.
    /// </summary>
    public void ButtonTransitionColors()
    {
        theColor.normalColor = Color.white;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = 1f;

        buttonUI1.colors = theColor;
        buttonUI2.colors = theColor;
        buttonUI3.colors = theColor;
        buttonUI4.colors = theColor;
        buttonUI5.colors = theColor;
        buttonUI6.colors = theColor;
        buttonUI7.colors = theColor;
        buttonUI8.colors = theColor;
        buttonUI9.colors = theColor;
    }

    public void EnablePinCode()
    {
        pinCodeHUD.SetActive(true);
        isActive = true;
    }

    void DisablePinCode()
    {
        pinCodeHUD.SetActive(false);
        isActive = false;
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player" && openMode == false)
        {
            // Unlike OpenScript, this does not check isSaved, so the prompt also shows on a solved
            // valve while the player is inside and openMode is false.
            if (gm.GameIsPaused == true)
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

    void OnTriggerEnter2D(Collider2D collider)
    {
        // Runs the same checks as the stay callback, so the prompt and the armed press are ready
        // on first contact.
        if (collider.tag == "Player" && openMode == false)
        {
            if (gm.GameIsPaused == true)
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

    void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            UItexture.enabled = false;
            // Disarming here means an action pressed after leaving does not open the pad.
            waitForPress = false;

            // Leaving the trigger clears the typed digits and their count.
            playerCode = "";
            totalDigits = 0;
        }
    }

    // Pin code UI buttons

    public void button1()
    {
        // Each digit button appends its digit, counts it, plays a key sound and greys its own
        // colors at half strength. The code is checked later, in Update, not here.
        playerCode = playerCode + "1";
        totalDigits++;
      

        am.keyBoard1();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI1.colors = theColor;
    }

    public void button2()
    {
        playerCode = playerCode + "2";
        totalDigits++;
        am.keyBoard2();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI2.colors = theColor;
    }

    public void button3()
    {
        playerCode = playerCode + "3";
        totalDigits++;

        am.keyBoard1();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI3.colors = theColor;
    }

    public void button4()
    {
        playerCode = playerCode + "4";
        totalDigits++;
        am.keyBoard3();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI4.colors = theColor;
    }

    public void button5()
    {
        playerCode = playerCode + "5";
        totalDigits++;
        am.keyBoard2();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI5.colors = theColor;
    }

    public void button6()
    {
        playerCode = playerCode + "6";
        totalDigits++;
        am.keyBoard1();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI6.colors = theColor;
    }

    public void button7()
    {
        playerCode = playerCode + "7";
        totalDigits++;
        am.keyBoard3();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI7.colors = theColor;
    }

    public void button8()
    {
        playerCode = playerCode + "8";
        totalDigits++;
        am.keyBoard2();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI8.colors = theColor;
    }

    public void button9()
    {
        playerCode = playerCode + "9";
        totalDigits++;
        am.keyBoard3();

        theColor.normalColor = Color.grey;
        theColor.highlightedColor = Color.grey;
        theColor.pressedColor = Color.grey;
        theColor.selectedColor = Color.grey;
        theColor.disabledColor = Color.grey;
        theColor.colorMultiplier = .5f;
        buttonUI9.colors = theColor;
    }

    // Valve items

    public void pickItem1()
    {
        // The else-if chain tests combos 1 to 7 in order, so the lowest-numbered flag that is set
        // picks the counter. If none of them is set, no counter changes, but the item is still
        // marked taken and saved. For example, itemCombo2 raises Puzzle2Counter here,
        // RedMaterialCounter in pickItem2 and BronzeMaterialCounter in pickItem3.
        if(itemCombo1 == true)
        {
            GameManager.Instance.LevelCardCounter++;
        }
        else if (itemCombo2 == true)
        {
            GameManager.Instance.Puzzle2Counter++;
        }
        else if (itemCombo3 == true)
        {
            GameManager.Instance.WeaponMaterialCounter++;
        }
        else if (itemCombo4 == true)
        {
            GameManager.Instance.Puzzle3Counter++;
        }
        else if (itemCombo5 == true)
        {
            GameManager.Instance.WeaponMaterialCounter++;
        }
        else if (itemCombo6 == true)
        {
            GameManager.Instance.Puzzle5Counter++;
        }
        else if (itemCombo7 == true)
        {
            GameManager.Instance.Puzzle6Counter++;
        }

        _item1Takem = true;
        
        // saveItems reads the buttons' interactable state, so turning this button off has to come
        // before the save.
        item1.interactable = false;
        saveItems();
        

        // Moves focus on to another reward; with only item1 taken, this ends on reward button 2.
        if (_item1Takem == true)
        {
            ValveRewards2();
        }
        if(_item2Takem == true)
        {
            ValveRewards3();
        }
        if(_item3Takem == true)
        {
            ValveRewards1();
        }
    }


    public void pickItem2()
    {
        if (itemCombo1 == true)
        {
            GameManager.Instance.WeaponMaterialCounter++;
        }
        else if (itemCombo2 == true)
        {
            GameManager.Instance.RedMaterialCounter++;
        }
        else if (itemCombo3 == true)
        {
            GameManager.Instance.BlackMaterialCounter++;
        }
        else if (itemCombo4 == true)
        {
            GameManager.Instance.USBCounter++;
        }
        else if (itemCombo5 == true)
        {
            GameManager.Instance.NeedleCounter++;
        }
        else if (itemCombo6 == true)
        {
            GameManager.Instance.SilencerCounter++;
        }
        else if (itemCombo7 == true)
        {
            GameManager.Instance.YellowMaterialCounter++;
        }

        _item2Takem = true;
        
        // As in pickItem1, the button is turned off before saveItems so the save records this
        // pick.
        item2.interactable = false;
        saveItems();

        // With items 1 and 2 taken, these calls end on ValveRewards3.
        if (_item1Takem == true)
        {
            ValveRewards2();
        }
        if (_item2Takem == true)
        {
            ValveRewards3();
        }
        if (_item3Takem == true)
        {
            ValveRewards1();
        }
    }

    public void pickItem3()
    {
        if (itemCombo1 == true)
        {
            GameManager.Instance.BlackMaterialCounter++;
        }
        else if (itemCombo2 == true)
        {
            GameManager.Instance.BronzeMaterialCounter++;
        }
        else if (itemCombo3 == true)
        {
            GameManager.Instance.ShootGunBulletCounter++;
        }
        else if (itemCombo4 == true)
        {
            GameManager.Instance.GreenMaterialCounter++;
        }
        else if (itemCombo5 == true)
        {
            GameManager.Instance.LevelCardCounter++;
        }
        else if (itemCombo6 == true)
        {
            GameManager.Instance.HandGunBulletCounter++;
        }
        else if (itemCombo7 == true)
        {
            GameManager.Instance.BronzeMaterialCounter++;
        }

        _item3Takem = true;
        
        item3.interactable = false;
        saveItems();

        // With all three taken, ValveRewards2, then 3, then 1 run, leaving focus on reward button
        // 1.
        if (_item1Takem == true)
        {
            ValveRewards2();
        }
        if (_item2Takem == true)
        {
            ValveRewards3();
        }
        if (_item3Takem == true)
        {
            ValveRewards1();
        }
    }

    /// <summary>
    /// Encodes the three reward buttons as digits, item1 first, so "101" parses to 101. Leading
    /// zeros disappear, so "001" becomes 1, which Start still reads as item3 only because 1/100 = 0
    /// and 1/10%10 = 0.
    /// </summary>
    public void saveItems()
    {
        if (gm.nintendoSwitch == true)
        {

            if (item1.interactable == false)
            {
                saveItemsCode = "1";
            }
            else
            {
                saveItemsCode = "0";
            }

            if (item2.interactable == false)
            {
                saveItemsCode = saveItemsCode + "1";
            }
            else
            {
                saveItemsCode = saveItemsCode + "0";
            }

            if (item3.interactable == false)
            {
                saveItemsCode = saveItemsCode + "1";
            }
            else
            {
                saveItemsCode = saveItemsCode + "0";
            }

            // Only ItemsTemp is written here; the name+"Items" key that Start seeds from is left
            // unchanged.
            SaveManager.SetInt(name + "ItemsTemp", int.Parse(saveItemsCode));
        }
        else if (gm.nintendoSwitch == false)
        {
            if (item1.interactable == false)
            {
                saveItemsCode = "1";
            }
            else
            {
                saveItemsCode = "0";
            }

            if (item2.interactable == false)
            {
                saveItemsCode = saveItemsCode + "1";
            }
            else
            {
                saveItemsCode = saveItemsCode + "0";
            }

            if (item3.interactable == false)
            {
                saveItemsCode = saveItemsCode + "1";
            }
            else
            {
                saveItemsCode = saveItemsCode + "0";
            }

            PlayerPrefs.SetInt(name + "ItemsTemp", int.Parse(saveItemsCode));
        }

    }

    public void sessionSave()
    {
    }
}
