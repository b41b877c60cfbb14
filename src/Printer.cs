/*
 * Runs an in-world crafting station. When the player stands in its 2D trigger and presses the
 * action button, it stops the player, blocks pausing and opens a menu whose buttons spend stored
 * material counts to add weapons or ammo to GameManager counters and to use up USB stock. Every
 * frame, Update reads those counts from SaveManager on Switch or from PlayerPrefs elsewhere, using
 * the same key names, and caches whether each purchase is affordable. The Print methods act only
 * on those cached flags. Each successful print subtracts its prices, rewrites HUD text found by
 * object name and plays a timed animator flag with a sound.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// Start expects scene objects named GameManager, UIGlass and AudioManager, plus a PlayerController
/// and at least one Printer. GameObject.Find returns null for a missing or inactive object, so the
/// GetComponent call on it would throw.
/// </summary>
public class Printer : MonoBehaviour
{
    /// <summary>
    /// When false, the trigger callbacks never set waitForPress, so the action button cannot open
    /// this printer's menu; the UIGlass prompt is still shown.
    /// </summary>
    public bool requireButtonPress = true;
    public GameObject startMenuButton;
    /// <summary>
    /// Found in Start; its playerStop flag is set while the menu is open and cleared when it
    /// closes.
    /// </summary>
    PlayerController _player;
    /// <summary>
    /// The UIGlass image, hidden in Start and shown only while the player overlaps the trigger.
    /// </summary>
    Image UItexture;
    public GameObject usbStickUI;
    AudioManager am;
    /// <summary>
    /// Reused ColorBlock struct that Update fills every frame and copies into saveButton.colors.
    /// Members it never sets, such as fadeDuration, keep the struct's zero default.
    /// </summary>
    ColorBlock theColor;

    /// <summary>
    /// True from the press that opens the menu until CloseButton closes it; while true, the trigger
    /// callbacks stop re-arming waitForPress.
    /// </summary>
    public bool openMode;
    /// <summary>
    /// Armed by the trigger callbacks and cleared on exit or when the menu opens; Update only
    /// listens for the action button while it is set.
    /// </summary>
    public bool waitForPress;
    public bool destroyWhenActivated;
    /// <summary>
    /// When set, the next action press on an inactive printer clears it instead of opening the
    /// menu, so it swallows exactly one press.
    /// </summary>
    public bool isBeingDisabled;
    /// <summary>
    /// Mirrors whether the printer GameObject is shown; it changes only through EnablePrinter and
    /// DisablePrinter and is read through thePrinter in Update to decide whether a press can open
    /// the menu.
    /// </summary>
    public bool isActive;
    /// <summary>
    /// Affordability flags recomputed in every Update from the stored counts; the Print methods
    /// trust these cached values rather than rereading storage.
    /// </summary>
    bool _printHandBullet;
    bool _printShotBullet;
    bool _printRifleBullet;
    bool _printGun;
    bool _printShotGun;
    bool _printRifle;
    /// <summary>
    /// Set by Update from usbMaterialTemp: true at 1 or more, false at 0 or below. SaveTheGame
    /// plays the error sound instead of spending when it is false.
    /// </summary>
    public bool _savePrint;


    /// <summary>
    /// Overwritten in Start with the Printer that FindObjectOfType returns, so any inspector value
    /// is replaced. Update checks and toggles the menu through this reference, which is this
    /// instance only when it is the one found.
    /// </summary>
    public Printer thePrinter;
    GameManager _gm;

    /// <summary>
    /// The GameObject that EnablePrinter activates and DisablePrinter deactivates.
    /// </summary>
    public GameObject printer;
    /// <summary>
    /// Receives the six print bool parameters; each parameter name string used in the waiters must
    /// exist on its controller.
    /// </summary>
    public Animator _animator;

    //prints
    public bool printHandGunBullets;
    public bool printShootgunBullets;

    public Button printHandGunBulletX12;
    public Button printShootgunBullet;
    public Button printRifleBullet;
    public Button printHandGun;
    public Button printShootGun;
    public Button printRifle;
    /// <summary>
    /// Update rewrites this button's interactable state and colours every frame from the USB count.
    /// </summary>
    public Button saveButton;

    //Coin Amount Required
    public int redMaterialPrice;
    /// <summary>
    /// redMaterialPrice, yellowMaterialPrice and greenMaterialPrice are the colour costs of the
    /// handgun, shotgun and rifle ammo batches respectively, and each batch also costs bronzePrice.
    /// </summary>
    public int yellowMaterialPrice;
    public int greenMaterialPrice;
    public int bronzePrice;
    public int blackPrice;
    /// <summary>
    /// handGunPrice, shootGunPrice and rifleGunPrice are amounts of weaponMaterialTemp; the
    /// matching BlackPrice and BronzePrice fields are amounts of blackMaterialTemp and
    /// bronzeMaterialTemp.
    /// </summary>
    public int handGunPrice;
    public int handGunBlackPrice;
    public int shootGunPrice;
    public int shootGunBlackPrice;
    public int shootGunBronzePrice;
    public int rifleGunPrice;
    public int rifleGunBlackPrice;
    public int rifleGunBronzePrice;

    /// <summary>
    /// Created in Awake, then enabled and disabled together with this component.
    /// </summary>
    public InputMaster controls;

    void Awake()
    {
        // Awake runs before OnEnable, so controls already exists when OnEnable calls Enable on it.
        controls = new InputMaster();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Applies the inspector isActive value before the lookups below; EnablePrinter and
        // DisablePrinter only touch printer and isActive, so they need nothing found later in
        // Start.
        if(isActive)
        {
            EnablePrinter();
        }
        else DisablePrinter();

        thePrinter = FindObjectOfType<Printer>();
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        _player = FindObjectOfType<PlayerController>();
        UItexture = GameObject.Find("UIGlass").GetComponent<Image>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        // The prompt starts hidden; the trigger callbacks show it.
        UItexture.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Records that the action button was processed this frame, so the close check below is
        // skipped on that same frame and one frame can never both open and close the menu.
        bool actionHandled = false;
        if (waitForPress)
        {
                // Presses are ignored while the game is paused.
                if(controls.Player.ActionButton.triggered && !_gm.GameIsPaused)
                {
                    actionHandled = true;
                    // A press opens the menu only when the printer is inactive and not flagged
                    // isBeingDisabled; pressing while it is already active does nothing here.
                    if(thePrinter.isActive == false)
                    {
                        if(thePrinter.isBeingDisabled == false)
                        {
                            // Opening blocks pausing, stops the player, clears waitForPress so
                            // further presses are ignored and moves UI focus to startMenuButton;
                            // the close branch below undoes the first two.
                            _gm.canPause = false;
                            _player.playerStop = true;
                            waitForPress = false;
                            openMode = true;
                            thePrinter.EnablePrinter();
                            startSaveMenu();
                        }
                        else
                        {
                            // The flag is spent on this press, so the next qualifying press can
                            // open the menu.
                            thePrinter.isBeingDisabled = false;
                        }
                    }
                    // A single-use printer whose menu did not open on this press destroys its own
                    // GameObject at once; one whose menu opened is destroyed when it closes below.
                    if(destroyWhenActivated == true && openMode == false)
                    {
                        thePrinter.isBeingDisabled = false;
                        Destroy(this.gameObject);
                    }
                }
        }

        // Closing needs this instance's openMode to be true; for a single-use printer, closing
        // also destroys this GameObject.
        if(!actionHandled && controls.Player.CloseButton.triggered && openMode == true)
        {
            _gm.canPause = true;
            _player.playerStop = false;
            openMode = false;
            thePrinter.DisablePrinter();
            if(destroyWhenActivated == true)
            {
                Destroy(this.gameObject);
            }
        }
        // The save button follows the USB count every frame. At 0 or below, for example after
        // SaveTheGame spends the last one, it turns red and non-interactable and the USB icon
        // hides. At 1 or more it turns green with white as the selected tint. The same key is read
        // from SaveManager on Switch and from PlayerPrefs elsewhere.
        if(_gm.nintendoSwitch == true && SaveManager.GetInt("usbMaterialTemp") <= 0)
        {
            saveButton.interactable = false;
            _savePrint = false;
            usbStickUI.gameObject.SetActive(false);
            theColor.normalColor = Color.red;
            theColor.highlightedColor = Color.red;
            theColor.pressedColor = Color.red;
            theColor.selectedColor = Color.red;
            theColor.disabledColor = Color.red;
            theColor.colorMultiplier = 1f;
            saveButton.colors = theColor;
        }
        else if(_gm.nintendoSwitch == false && PlayerPrefs.GetInt("usbMaterialTemp") <= 0)
        {
            saveButton.interactable = false;
            _savePrint = false;
            usbStickUI.gameObject.SetActive(false);
            theColor.normalColor = Color.red;
            theColor.highlightedColor = Color.red;
            theColor.pressedColor = Color.red;
            theColor.selectedColor = Color.red;
            theColor.disabledColor = Color.red;
            theColor.colorMultiplier = 1f;
            saveButton.colors = theColor;
        }
        if(_gm.nintendoSwitch == true && SaveManager.GetInt("usbMaterialTemp") >= 1)
        {
            saveButton.interactable = true;
            _savePrint = true;
            usbStickUI.gameObject.SetActive(true);
            theColor.normalColor = Color.green;
            theColor.highlightedColor = Color.green;
            theColor.pressedColor = Color.green;
            theColor.selectedColor = Color.white;
            theColor.disabledColor = Color.green;
            theColor.colorMultiplier = 1f;
            saveButton.colors = theColor;
        }
        else if(_gm.nintendoSwitch == false && PlayerPrefs.GetInt("usbMaterialTemp") >= 1)
        {
            saveButton.interactable = true;
            _savePrint = true;
            usbStickUI.gameObject.SetActive(true);
            theColor.normalColor = Color.green;
            theColor.highlightedColor = Color.green;
            theColor.pressedColor = Color.green;
            theColor.selectedColor = Color.white;
            theColor.disabledColor = Color.green;
            theColor.colorMultiplier = 1f;
            saveButton.colors = theColor;
        }

        // Each ammo flag is first cleared when both counts are non-negative, then set when both
        // reach their prices. With redMaterialTemp 5, bronzeMaterialTemp 2, redMaterialPrice 3 and
        // bronzePrice 1, _printHandBullet ends true; with redMaterialTemp 2 it ends false. If a
        // count is negative, the clearing step is skipped and the flag keeps its previous frame's
        // value unless the second test sets it.
        if(_gm.nintendoSwitch == true)
        {
            if((SaveManager.GetInt("redMaterialTemp") >= 0) && (SaveManager.GetInt("bronzeMaterialTemp") >= 0))
            {
                _printHandBullet = false;
            }
            if((SaveManager.GetInt("redMaterialTemp") >= redMaterialPrice) && (SaveManager.GetInt("bronzeMaterialTemp") >= bronzePrice))
            {
                _printHandBullet = true;
            }

            if((SaveManager.GetInt("yellowMaterialTemp") >= 0) && (SaveManager.GetInt("bronzeMaterialTemp") >= 0))
            {
                _printShotBullet = false;
            }
            if((SaveManager.GetInt("yellowMaterialTemp") >= yellowMaterialPrice) && (SaveManager.GetInt("bronzeMaterialTemp") >= bronzePrice))
            {
                _printShotBullet = true;
            }

            if((SaveManager.GetInt("greenMaterialTemp") >= 0) && (SaveManager.GetInt("bronzeMaterialTemp") >= 0))
            {
                _printRifleBullet = false;
            }
            if((SaveManager.GetInt("greenMaterialTemp") >= greenMaterialPrice) && (SaveManager.GetInt("bronzeMaterialTemp") >= bronzePrice))
            {
                _printRifleBullet = true;
            }
        }
        else if(_gm.nintendoSwitch == false)
        {
            if((PlayerPrefs.GetInt("redMaterialTemp") >= 0) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= 0))
            {
                _printHandBullet = false;
            }
            if((PlayerPrefs.GetInt("redMaterialTemp") >= redMaterialPrice) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= bronzePrice))
            {
                _printHandBullet = true;
            }

            if((PlayerPrefs.GetInt("yellowMaterialTemp") >= 0) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= 0))
            {
                _printShotBullet = false;
            }
            if((PlayerPrefs.GetInt("yellowMaterialTemp") >= yellowMaterialPrice) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= bronzePrice))
            {
                _printShotBullet = true;
            }

            if((PlayerPrefs.GetInt("greenMaterialTemp") >= 0) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= 0))
            {
                _printRifleBullet = false;
            }
            if((PlayerPrefs.GetInt("greenMaterialTemp") >= greenMaterialPrice) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= bronzePrice))
            {
                _printRifleBullet = true;
            }
        }

        // Weapon flags add one more test: even when the item is affordable, a stored value of
        // exactly 1 in handGunMaterialTemp, shootGunMaterialTemp or rifleMaterialTemp forces the
        // flag false, while any other value leaves it true. The handgun needs black and weapon
        // counts; the shotgun and rifle also need bronze.
        if(_gm.nintendoSwitch == true)
        {
            if((SaveManager.GetInt("blackMaterialTemp") >= 0) && (SaveManager.GetInt("weaponMaterialTemp") >= 0))
            {
                _printGun = false;
            }
            if((SaveManager.GetInt("blackMaterialTemp") >= handGunBlackPrice) && (SaveManager.GetInt("weaponMaterialTemp") >= handGunPrice))
            {
                _printGun = true;

                if(SaveManager.GetInt("handGunMaterialTemp") == 1)
                {
                    _printGun = false;
                }
            }

            if((SaveManager.GetInt("blackMaterialTemp") >= 0) && (SaveManager.GetInt("bronzeMaterialTemp") >= 0) && (SaveManager.GetInt("weaponMaterialTemp") >= 0))
            {
                _printShotGun = false;
            }
            if((SaveManager.GetInt("blackMaterialTemp") >= shootGunBlackPrice) && (SaveManager.GetInt("bronzeMaterialTemp") >= shootGunBronzePrice) && (SaveManager.GetInt("weaponMaterialTemp") >= shootGunPrice))
            {
                _printShotGun = true;

                if(SaveManager.GetInt("shootGunMaterialTemp") == 1)
                {
                    _printShotGun = false;
                }
            }
            if((SaveManager.GetInt("blackMaterialTemp") >= 0) && (SaveManager.GetInt("bronzeMaterialTemp") >= 0) && (SaveManager.GetInt("weaponMaterialTemp") >= 0))
            {
                _printRifle = false;
            }
            if((SaveManager.GetInt("blackMaterialTemp") >= rifleGunBlackPrice) && (SaveManager.GetInt("bronzeMaterialTemp") >= rifleGunBronzePrice) && (SaveManager.GetInt("weaponMaterialTemp") >= rifleGunPrice))
            {
                _printRifle = true;

                if(SaveManager.GetInt("rifleMaterialTemp") == 1)
                {
                    _printRifle = false;
                }
            }
        }
        else if(_gm.nintendoSwitch == false)
        {
            if((PlayerPrefs.GetInt("blackMaterialTemp") >= 0) && (PlayerPrefs.GetInt("weaponMaterialTemp") >= 0))
            {
                _printGun = false;
            }
            if((PlayerPrefs.GetInt("blackMaterialTemp") >= handGunBlackPrice) && (PlayerPrefs.GetInt("weaponMaterialTemp") >= handGunPrice))
            {
                _printGun = true;
                if(PlayerPrefs.GetInt("handGunMaterialTemp") == 1)
                {
                    _printGun = false;
                }
            }

            if((PlayerPrefs.GetInt("blackMaterialTemp") >= 0) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= 0) && (PlayerPrefs.GetInt("weaponMaterialTemp") >= 0))
            {
                _printShotGun = false;
            }
            if((PlayerPrefs.GetInt("blackMaterialTemp") >= shootGunBlackPrice) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= shootGunBronzePrice) && (PlayerPrefs.GetInt("weaponMaterialTemp") >= shootGunPrice))
            {
                _printShotGun = true;
                if(PlayerPrefs.GetInt("shootGunMaterialTemp") == 1)
                {
                    _printShotGun = false;
                }
            }
            if((PlayerPrefs.GetInt("blackMaterialTemp") >= 0) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= 0) && (PlayerPrefs.GetInt("weaponMaterialTemp") >= 0))
            {
                _printRifle = false;
            }
            if((PlayerPrefs.GetInt("blackMaterialTemp") >= rifleGunBlackPrice) && (PlayerPrefs.GetInt("bronzeMaterialTemp") >= rifleGunBronzePrice) && (PlayerPrefs.GetInt("weaponMaterialTemp") >= rifleGunPrice))
            {
                _printRifle = true;
                if(PlayerPrefs.GetInt("rifleMaterialTemp") == 1)
                {
                    _printRifle = false;
                }
            }
        }
    }
    /// <summary>
    /// Input actions only fire while enabled, so they follow this component's enabled state.
    /// </summary>
    void OnEnable()
    {
        controls.Enable();
    }
    void OnDisable()
    {
        controls.Disable();
    }


    /// <summary>
    /// Gives keyboard or gamepad navigation a starting selection when the menu opens.
    /// </summary>
    public void startSaveMenu()
    {
        EventSystem.current.SetSelectedGameObject(startMenuButton);
    }

    /// <summary>
    /// Button handler. When the cached _printGun flag is true, it subtracts handGunBlackPrice from
    /// blackMaterialTemp and handGunPrice from weaponMaterialTemp, refreshes the SpinnerTxtBlack
    /// and WeaponText labels, adds one to HandGunCounter and WeaponMasterCounter, sets
    /// silencerReady and starts the print animation. Otherwise it plays the error sound. With
    /// blackMaterialTemp 4 and handGunBlackPrice 3, the label then reads 1.
    /// </summary>
    public void PrintHandGun()
    {
        if(_gm.nintendoSwitch == true)
        {
            if(_printGun == true)
            {
                // The label is set from a reread of the value just stored. GameObject.Find only
                // finds active objects, so the HUD labels must be active when a print runs.
                SaveManager.SetInt("blackMaterialTemp", (SaveManager.GetInt("blackMaterialTemp") - handGunBlackPrice));
                GameObject.Find("SpinnerTxtBlack").GetComponent<Text>().text = SaveManager.GetInt("blackMaterialTemp").ToString();
                SaveManager.SetInt("weaponMaterialTemp", (SaveManager.GetInt("weaponMaterialTemp") - handGunPrice));
                GameObject.Find("WeaponText").GetComponent<Text>().text = SaveManager.GetInt("weaponMaterialTemp").ToString();
                GameManager.Instance.HandGunCounter = GameManager.Instance.HandGunCounter + 1;
                GameManager.Instance.silencerReady = true;
                // StartCoroutine with a string is resolved only at runtime, so the name must match
                // the coroutine method exactly.
                StartCoroutine("printHandGunWaiter");
                GameManager.Instance.WeaponMasterCounter = GameManager.Instance.WeaponMasterCounter + 1;
            }
            else
            {
                am.errorSound();
            }
        }
        else if(_gm.nintendoSwitch == false)
        {
            if(_printGun == true)
            {
                PlayerPrefs.SetInt("blackMaterialTemp", (PlayerPrefs.GetInt("blackMaterialTemp") - handGunBlackPrice));
                GameObject.Find("SpinnerTxtBlack").GetComponent<Text>().text = PlayerPrefs.GetInt("blackMaterialTemp").ToString();
                PlayerPrefs.SetInt("weaponMaterialTemp", (PlayerPrefs.GetInt("weaponMaterialTemp") - handGunPrice));
                GameObject.Find("WeaponText").GetComponent<Text>().text = PlayerPrefs.GetInt("weaponMaterialTemp").ToString();
                GameManager.Instance.HandGunCounter = GameManager.Instance.HandGunCounter + 1;
                GameManager.Instance.silencerReady = true;
                StartCoroutine("printHandGunWaiter");
                GameManager.Instance.WeaponMasterCounter = GameManager.Instance.WeaponMasterCounter + 1;
            }
            else
            {
                am.errorSound();
            }
        }

    }
    /// <summary>
    /// Like PrintHandGun, but it also charges shootGunBronzePrice from bronzeMaterialTemp and
    /// refreshes SpinnerTxtBronze, so that label must be active too; it does not touch
    /// silencerReady.
    /// </summary>
    public void PrintShootGun()
    {
        if(_gm.nintendoSwitch == true)
        {
            if(_printShotGun == true)
            {
                SaveManager.SetInt("blackMaterialTemp", (SaveManager.GetInt("blackMaterialTemp") - shootGunBlackPrice));
                GameObject.Find("SpinnerTxtBlack").GetComponent<Text>().text = SaveManager.GetInt("blackMaterialTemp").ToString();
                SaveManager.SetInt("bronzeMaterialTemp", (SaveManager.GetInt("bronzeMaterialTemp") - shootGunBronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = SaveManager.GetInt("bronzeMaterialTemp").ToString();
                SaveManager.SetInt("weaponMaterialTemp", (SaveManager.GetInt("weaponMaterialTemp") - shootGunPrice));
                GameObject.Find("WeaponText").GetComponent<Text>().text = SaveManager.GetInt("weaponMaterialTemp").ToString();
                GameManager.Instance.ShootGunCounter = GameManager.Instance.ShootGunCounter + 1;
                StartCoroutine("printShootGunWaiter");
                GameManager.Instance.WeaponMasterCounter = GameManager.Instance.WeaponMasterCounter + 1;
            }
            else
            {
                am.errorSound();
            }
        }
        else if(_gm.nintendoSwitch == false)
        {
            if(_printShotGun == true)
            {
                PlayerPrefs.SetInt("blackMaterialTemp", (PlayerPrefs.GetInt("blackMaterialTemp") - shootGunBlackPrice));
                GameObject.Find("SpinnerTxtBlack").GetComponent<Text>().text = PlayerPrefs.GetInt("blackMaterialTemp").ToString();
                PlayerPrefs.SetInt("bronzeMaterialTemp", (PlayerPrefs.GetInt("bronzeMaterialTemp") - shootGunBronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = PlayerPrefs.GetInt("bronzeMaterialTemp").ToString();
                PlayerPrefs.SetInt("weaponMaterialTemp", (PlayerPrefs.GetInt("weaponMaterialTemp") - shootGunPrice));
                GameObject.Find("WeaponText").GetComponent<Text>().text = PlayerPrefs.GetInt("weaponMaterialTemp").ToString();
                GameManager.Instance.ShootGunCounter = GameManager.Instance.ShootGunCounter + 1;
                StartCoroutine("printShootGunWaiter");
                GameManager.Instance.WeaponMasterCounter = GameManager.Instance.WeaponMasterCounter + 1;
            }
            else
            {
                am.errorSound();
            }
        }
    }
    /// <summary>
    /// Same shape as PrintShootGun with the rifle prices, RifleCounter and the Rifle3DPrint
    /// animation.
    /// </summary>
    public void PrintRifle()
    {
        if(_gm.nintendoSwitch == true)
        {
            if(_printRifle == true)
            {
                SaveManager.SetInt("blackMaterialTemp", (SaveManager.GetInt("blackMaterialTemp") - rifleGunBlackPrice));
                GameObject.Find("SpinnerTxtBlack").GetComponent<Text>().text = SaveManager.GetInt("blackMaterialTemp").ToString();
                SaveManager.SetInt("bronzeMaterialTemp", (SaveManager.GetInt("bronzeMaterialTemp") - rifleGunBronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = SaveManager.GetInt("bronzeMaterialTemp").ToString();
                SaveManager.SetInt("weaponMaterialTemp", (SaveManager.GetInt("weaponMaterialTemp") - rifleGunPrice));
                GameObject.Find("WeaponText").GetComponent<Text>().text = SaveManager.GetInt("weaponMaterialTemp").ToString();
                GameManager.Instance.RifleCounter = GameManager.Instance.RifleCounter + 1;
                StartCoroutine("printRifleWaiter");
                GameManager.Instance.WeaponMasterCounter = GameManager.Instance.WeaponMasterCounter + 1;
            }
            else
            {
                am.errorSound();
            }
        }
        else if(_gm.nintendoSwitch == false)
        {
            if(_printRifle == true)
            {
                PlayerPrefs.SetInt("blackMaterialTemp", (PlayerPrefs.GetInt("blackMaterialTemp") - rifleGunBlackPrice));
                GameObject.Find("SpinnerTxtBlack").GetComponent<Text>().text = PlayerPrefs.GetInt("blackMaterialTemp").ToString();
                PlayerPrefs.SetInt("bronzeMaterialTemp", (PlayerPrefs.GetInt("bronzeMaterialTemp") - rifleGunBronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = PlayerPrefs.GetInt("bronzeMaterialTemp").ToString();
                PlayerPrefs.SetInt("weaponMaterialTemp", (PlayerPrefs.GetInt("weaponMaterialTemp") - rifleGunPrice));
                GameObject.Find("WeaponText").GetComponent<Text>().text = PlayerPrefs.GetInt("weaponMaterialTemp").ToString();
                GameManager.Instance.RifleCounter = GameManager.Instance.RifleCounter + 1;
                StartCoroutine("printRifleWaiter");
                GameManager.Instance.WeaponMasterCounter = GameManager.Instance.WeaponMasterCounter + 1;
            }
            else
            {
                am.errorSound();
            }
        }
    }

    /// <summary>
    /// Charges redMaterialPrice red and bronzePrice bronze, then adds 6 to HandGunBulletCounter
    /// through six single increments; a counter at 10 ends at 16. WeaponMasterCounter is not
    /// changed by ammo prints.
    /// </summary>
    public void PrintHangGunBulletX12()
    {
        if(_gm.nintendoSwitch == true)
        {
            if(_printHandBullet == true)
            {
                SaveManager.SetInt("redMaterialTemp", (SaveManager.GetInt("redMaterialTemp") - redMaterialPrice));
                GameObject.Find("SpinnerTxtRed").GetComponent<Text>().text = SaveManager.GetInt("redMaterialTemp").ToString();
                SaveManager.SetInt("bronzeMaterialTemp", (SaveManager.GetInt("bronzeMaterialTemp") - bronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = SaveManager.GetInt("bronzeMaterialTemp").ToString();
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                StartCoroutine("printHandGunBulletsWaiter");
            }
            else
            {
                am.errorSound();
            }
        }
        else if(_gm.nintendoSwitch == false)
        {
            if(_printHandBullet == true)
            {
                PlayerPrefs.SetInt("redMaterialTemp", (PlayerPrefs.GetInt("redMaterialTemp") - redMaterialPrice));
                GameObject.Find("SpinnerTxtRed").GetComponent<Text>().text = PlayerPrefs.GetInt("redMaterialTemp").ToString();
                PlayerPrefs.SetInt("bronzeMaterialTemp", (PlayerPrefs.GetInt("bronzeMaterialTemp") - bronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = PlayerPrefs.GetInt("bronzeMaterialTemp").ToString();
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                GameManager.Instance.HandGunBulletCounter = GameManager.Instance.HandGunBulletCounter + 1;
                StartCoroutine("printHandGunBulletsWaiter");
            }
            else
            {
                am.errorSound();
            }
        }
    }
    /// <summary>
    /// Charges yellowMaterialPrice yellow and bronzePrice bronze, then adds 4 to
    /// ShootGunBulletCounter through four increments.
    /// </summary>
    public void PrintShootGunBullets()
    {
        if(_gm.nintendoSwitch == true)
        {
            if(_printShotBullet == true)
            {
                SaveManager.SetInt("yellowMaterialTemp", (SaveManager.GetInt("yellowMaterialTemp") - yellowMaterialPrice));
                GameObject.Find("SpinnerTxtYellow").GetComponent<Text>().text = SaveManager.GetInt("yellowMaterialTemp").ToString();
                SaveManager.SetInt("bronzeMaterialTemp", (SaveManager.GetInt("bronzeMaterialTemp") - bronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = SaveManager.GetInt("bronzeMaterialTemp").ToString();
                GameManager.Instance.ShootGunBulletCounter = GameManager.Instance.ShootGunBulletCounter + 1;
                GameManager.Instance.ShootGunBulletCounter = GameManager.Instance.ShootGunBulletCounter + 1;
                GameManager.Instance.ShootGunBulletCounter = GameManager.Instance.ShootGunBulletCounter + 1;
                GameManager.Instance.ShootGunBulletCounter = GameManager.Instance.ShootGunBulletCounter + 1;
                StartCoroutine("printShootGunBulletsWaiter");
            }
            else
            {
                am.errorSound();
            }
        }
        else if(_gm.nintendoSwitch == false)
        {
            if(_printShotBullet == true)
            {
                PlayerPrefs.SetInt("yellowMaterialTemp", (PlayerPrefs.GetInt("yellowMaterialTemp") - yellowMaterialPrice));
                GameObject.Find("SpinnerTxtYellow").GetComponent<Text>().text = PlayerPrefs.GetInt("yellowMaterialTemp").ToString();
                PlayerPrefs.SetInt("bronzeMaterialTemp", (PlayerPrefs.GetInt("bronzeMaterialTemp") - bronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = PlayerPrefs.GetInt("bronzeMaterialTemp").ToString();
                GameManager.Instance.ShootGunBulletCounter = GameManager.Instance.ShootGunBulletCounter + 1;
                GameManager.Instance.ShootGunBulletCounter = GameManager.Instance.ShootGunBulletCounter + 1;
                GameManager.Instance.ShootGunBulletCounter = GameManager.Instance.ShootGunBulletCounter + 1;
                GameManager.Instance.ShootGunBulletCounter = GameManager.Instance.ShootGunBulletCounter + 1;
                StartCoroutine("printShootGunBulletsWaiter");
            }
            else
            {
                am.errorSound();
            }
        }
    }
    /// <summary>
    /// Charges greenMaterialPrice green and bronzePrice bronze, then adds 8 to RifleBulletCounter
    /// through eight increments; a counter at 0 becomes 8.
    /// </summary>
    public void PrintRifleBullets()
    {
        if(_gm.nintendoSwitch == true)
        {
            if(_printRifleBullet == true)
            {
                SaveManager.SetInt("greenMaterialTemp", (SaveManager.GetInt("greenMaterialTemp") - greenMaterialPrice));
                GameObject.Find("SpinnerTxtGreen").GetComponent<Text>().text = SaveManager.GetInt("greenMaterialTemp").ToString();
                SaveManager.SetInt("bronzeMaterialTemp", (SaveManager.GetInt("bronzeMaterialTemp") - bronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = SaveManager.GetInt("bronzeMaterialTemp").ToString();
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                StartCoroutine("printRifleBulletsWaiter");
            }
            else
            {
            am.errorSound();
            }
        }
        else if(_gm.nintendoSwitch == false)
        {
            if(_printRifleBullet == true)
            {
                PlayerPrefs.SetInt("greenMaterialTemp", (PlayerPrefs.GetInt("greenMaterialTemp") - greenMaterialPrice));
                GameObject.Find("SpinnerTxtGreen").GetComponent<Text>().text = PlayerPrefs.GetInt("greenMaterialTemp").ToString();
                PlayerPrefs.SetInt("bronzeMaterialTemp", (PlayerPrefs.GetInt("bronzeMaterialTemp") - bronzePrice));
                GameObject.Find("SpinnerTxtBronze").GetComponent<Text>().text = PlayerPrefs.GetInt("bronzeMaterialTemp").ToString();
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                GameManager.Instance.RifleBulletCounter = GameManager.Instance.RifleBulletCounter + 1;
                StartCoroutine("printRifleBulletsWaiter");
            }
            else
            {
            am.errorSound();
            }
        }
    }

    /// <summary>
    /// Uses the _savePrint flag that Update derived from usbMaterialTemp. When it is set, this
    /// plays the save sound, spends one USB (for example 3 becomes 2) and shows the new count in
    /// UsbText; otherwise it plays the error sound. Once the count reaches 0, the next Update turns
    /// the save button red and non-interactable.
    /// </summary>
    public void SaveTheGame()
    {
        if(_savePrint)
        {
            if(_gm.nintendoSwitch == true)
            {
                am.printerSoundSave();
                SaveManager.SetInt("usbMaterialTemp", (SaveManager.GetInt("usbMaterialTemp") - 1));
                GameObject.Find("UsbText").GetComponent<Text>().text = SaveManager.GetInt("usbMaterialTemp").ToString();
            }
            else if(_gm.nintendoSwitch == false)
            {
                am.printerSoundSave();
                PlayerPrefs.SetInt("usbMaterialTemp", (PlayerPrefs.GetInt("usbMaterialTemp") - 1));
                GameObject.Find("UsbText").GetComponent<Text>().text = PlayerPrefs.GetInt("usbMaterialTemp").ToString();
            }
        }
        else
        {
            am.errorSound();
        }
    }

    /// <summary>
    /// Runs every physics step while the player overlaps, so after the menu closes with the player
    /// still inside, the prompt and waitForPress return without leaving and re-entering.
    /// </summary>
    void OnTriggerStay2D(Collider2D collider)
    {
        if(collider.tag == "Player" && (openMode == false))
        {  
            UItexture.enabled = true;
            if(requireButtonPress)
            {
                waitForPress = true;
            } 
        }
    }
    /// <summary>
    /// Arms the prompt on entry unless the menu is open; the tag must equal "Player" exactly.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collider)
    {
        if(collider.tag == "Player" && (openMode == false))
        {  
            UItexture.enabled = true;
            if(requireButtonPress)
            {
                waitForPress = true;
            } 
        }
    }
    /// <summary>
    /// Leaving always disarms and hides the prompt, even while the menu is open; the menu itself
    /// stays open until CloseButton.
    /// </summary>
    void OnTriggerExit2D(Collider2D collider)
    {
        if(collider.tag == "Player")
        {
            waitForPress = false;
            UItexture.enabled = false;
        }
    }
    /// <summary>
    /// Update's open check reads isActive, so it must change together with the printer object.
    /// </summary>
    public void EnablePrinter()
    {
        printer.SetActive(true);
        isActive = true;
    }

    public void DisablePrinter()
    {
        printer.SetActive(false);
        isActive = false;
    }
    /// <summary>
    /// Each waiter plays the print sound, holds an animator bool true for 2 seconds of scaled game
    /// time, then clears it. With Time.timeScale at 0, the wait does not advance.
    /// </summary>
    IEnumerator printHandGunBulletsWaiter()
    {
        printerSound();
        _animator.SetBool("HangGunBullet3DPrint", true);
        yield return new WaitForSeconds(2);
        _animator.SetBool("HangGunBullet3DPrint", false);
    }
    IEnumerator printShootGunBulletsWaiter()
    {
        printerSound();
        _animator.SetBool("ShootGunBullet3DPrint", true);
        yield return new WaitForSeconds(2);
        _animator.SetBool("ShootGunBullet3DPrint", false);
    }
    IEnumerator printRifleBulletsWaiter()
    {
        printerSound();
        _animator.SetBool("RifleBullet3DPrint", true);
        yield return new WaitForSeconds(2);
        _animator.SetBool("RifleBullet3DPrint", false);
    }
    IEnumerator printHandGunWaiter()
    {
        printerSound();
        _animator.SetBool("HandGun3DPrint", true);
        yield return new WaitForSeconds(2);
        _animator.SetBool("HandGun3DPrint", false);
    }
    IEnumerator printShootGunWaiter()
    {
        printerSound();
        _animator.SetBool("ShootGun3DPrint", true);
        yield return new WaitForSeconds(2);
        _animator.SetBool("ShootGun3DPrint", false);

    }
    IEnumerator printRifleWaiter()
    {
        printerSound();
        _animator.SetBool("Rifle3DPrint", true);
        yield return new WaitForSeconds(2);
        _animator.SetBool("Rifle3DPrint", false);
    }

    /// <summary>
    /// Shared by all six waiters.
    /// </summary>
    public void printerSound()
    {
        am.printerSoundPrint();
    }


    /// <summary>
    /// Forward to AudioManager's keyBoard1 and keyBoard2 sounds, one sound per call.
    /// </summary>
    public void buttonPress1()
    {
        am.keyBoard1();
    }
    public void buttonPress2()
    {
        am.keyBoard2();
    }
}
