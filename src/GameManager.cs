/*
 * Holds one scene's pause-phone menu, inventory counters, weapon equipping and puzzle-prop state,
 * using Unity UI, SceneManager, the InputMaster controls and SteamUserStats. Start caches the
 * player, audio and language objects by lookup and hides the inventory images. Pickups then go
 * through the counter properties, which play a sound, reveal the matching button or image, and add
 * one to a persisted key ending in Temp. Update runs every frame and re-reads those Temp keys to
 * set the level-card flags, needle and silencer availability and the puzzle 2 and 5 props, then
 * handles pausing and shoulder-button paging between three phone panels. Each storage read and
 * write goes to SaveManager or PlayerPrefs, chosen by nintendoSwitch at the moment of the call.
 */
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;
using Steamworks;

/// <summary>
/// Most fields are UI references assigned in the Inspector. The private ones (am, the weapon
/// SpriteRenderers, UItexture, _languageCheck) are filled by name lookups in Start. Any counter
/// setter, equip method or pause call made before Start has run will dereference a null reference.
/// </summary>
public class GameManager : MonoBehaviour
{
    
    #region Debug
    
    [Header ("Debug")]
    
    public bool deBugMode;

    [Space] 
    
    public GameObject debugVersion;

    #endregion
    
    #region Controller Select

    [Header("Controller Scheme")] 
    
    public bool nintendoUI;
    public bool playstationUI;
    public bool xboxUI;
    /// <summary>
    /// Chooses the storage for every load and save in this class: true routes through SaveManager
    /// with an explicit default of 0, false through PlayerPrefs. It is read at each call, so
    /// flipping it mid-session changes which store later reads come from.
    /// </summary>
    public bool nintendoSwitch;
    
    #endregion
    
    #region Apparel Setting
    
    [Header("Apparel Setting")]
    
    public bool pantsFasionActive;
    /// <summary>
    /// The aStyle* methods keep these three outfit flags mutually exclusive; pantsFasionActive is
    /// not touched by them.
    /// </summary>
    public bool mariaFash;
    public bool bikiniFash;
    public bool nakedFash;
    
    #endregion
    
    #region GameLanguage
    
    [Header("GameLanguage")]
    
    public bool enggo;
    public bool japgo;
    public bool spago;
    public bool frago;

    #endregion

    #region Game Manager Script references
    
    /// <summary>
    /// Only gates the pause-button check in Update. Pause and Resume can still be called directly
    /// while it is false.
    /// </summary>
    public bool canPause = true;

    
    /// <summary>
    /// Recomputed every frame in Update from the active scene name, so a value set from outside
    /// lasts at most until the next Update.
    /// </summary>
    public bool inStoryMenu;

    public bool fadeOut;

    [Header("Menu System Buttons")]
    
    public GameObject profileFirstButton;
    public GameObject callFirstButton;
    public GameObject settingsFirstButton;
    
    /// <summary>
    /// DeadRestart selects this object with no pause check, unlike most of the selection helpers.
    /// </summary>
    public GameObject youAreDead;
    
    #endregion
    
    #region Canvas Menu Buttons

    [Header("Equip Menu Buttons")]
    [Space] 
    
    public GameObject needleMenuButton;
    public GameObject usbMenuBotton;
    public GameObject silenderMenuBotton;
    public GameObject bull6Button;
    public GameObject bull4Button;
    public GameObject bull12Button;
    
    [Header("Exit Button EQUIP")]

    [Space]
    
    public GameObject needleExitButton;
    public GameObject usbExitButton;
    public GameObject silenderExitButton;
    public GameObject bull6Exit;
    public GameObject bull4Exit;
    public GameObject bull12Exit;
    
    [Header("Exit Button HOLD")]
    [Space]
    
    public GameObject noButtonExit;

    [Header("Collect Menu Buttons")]
    
    [Space]
    
    public GameObject redMenuButton;
    public GameObject yellowMenuButton;
    public GameObject greenMenuButton;
    public GameObject bronzeMenuButton;
    public GameObject blackMenuButton;
    public GameObject weaponMenuButton;

    [Header("Exit Button COLLECT")]
    [Space] 
    public GameObject redExit;
    public GameObject yellowExit;
    public GameObject greenExit;
    public GameObject bronzeExit;
    public GameObject blackExit;
    public GameObject weaponExit;

    [Header("Puzzle Menu Buttons")]
    [Space]
    
    public GameObject puzzle1Button;
    public GameObject puzzle2Button;
    public GameObject puzzle3Button;
    
    public GameObject puzzle4Button;
    public GameObject puzzle5Button;
    public GameObject puzzle6Button;
    
    [Header("Exit Button Puzzle")]

    [Space]
    public GameObject puzzleExit1;
    public GameObject puzzleExit2;
    public GameObject puzzleExit3;
    
    public GameObject puzzleExit4;
    public GameObject puzzleExit5;
    public GameObject puzzleExit6;
    
    [Header("Puzzle Menu Buttons WOOD CLICK")]

    [Space]
    public GameObject woodButton1;
    public GameObject woodButton2;
    public GameObject woodButton3;
    public GameObject woodButton4;

    [Header("Reload Scene")]
    public GameObject deathScreen;
    /// <summary>
    /// Start forces this to false, overriding any Inspector value.
    /// </summary>
    public bool hardCoreMode;
    
    [Header("SIM CARD System")]
    [Space]
    
    public GameObject noSimCardImage;
    
    /// <summary>
    /// Derived every frame in Update from the stored lvlCardTemp count: levelCardN is true when the
    /// count is at least N. Within this class only levelCard1 is read, as the gate for
    /// shoulder-button paging between phone panels.
    /// </summary>
    public bool levelCard0;
    public bool levelCard1;
    public bool levelCard2;
    public bool levelCard3;
    public bool levelCard4;
    public bool levelCard5;
    
    // Game Manager Script references

    private AudioManager am;
    /// <summary>
    /// Created in Awake, which Unity runs before OnEnable, so OnEnable and OnDisable can use it
    /// without a null check.
    /// </summary>
    public InputMaster controls;
    /// <summary>
    /// Backing field for Instance; the only assignment is the lazy lookup in that getter.
    /// </summary>
    private static GameManager instance;
    /// <summary>
    /// FormerlySerializedAs makes serialized data stored under the name _Player load into this
    /// field. Start then overwrites it with a FindObjectOfType result.
    /// </summary>
    [FormerlySerializedAs("_Player")] [SerializeField]private PlayerStatus _playerStatus;
    /// <summary>
    /// Read only once, in Start, to seed the four language flags.
    /// </summary>
    private MenuSystem _languageCheck;

    #endregion
    
    #region Menu Activate
    
     [Space]
    
    public bool GameIsPaused;
    public Animator animator;

    public Toggle notificationToggle;
    public Toggle vibrationToggle;
    public Toggle ringToneToggle;
    /// <summary>
    /// Update copies this toggle's isOn onto flashLightObject's active state every frame.
    /// </summary>
    public Toggle flashLight;
    public Toggle engToggle;
    public Toggle japToggle;
    public Toggle spaToggle;
    public Toggle fraToggle;
    
    [Space]
    
    public GameObject flashLightObject;
    /// <summary>
    /// A panel is shown by moving it to local origin. ProfilePanelButton, MessagePanelButton and
    /// SettingsPanelButton park the other two panels at local y -800.
    /// </summary>
    public GameObject profilePanel;
    public bool profileMenu;
    public GameObject messagePanel;
    public bool messageMenu;
    public GameObject settingPanel;
    public bool settingMenu;
    
    #endregion
    
    #region Weapons - Equipment

    [Space]
    
    [Header("Hand Weapons Buttons")]
    
    public Button equipKnife;
    /// <summary>
    /// Start hides these corner images. Each Equip method turns on its own corner image and turns
    /// the others off.
    /// </summary>
    public Image knifeCornerSprite;
    public Button equipHandGun;
    public Image handGunCornerSprite;
    public Image silencerCornerSprite;
    public Image silencerSmallSprite;
    public Button equipShootGun;
    public Image shotGunCornerSprite;
    public Button equipRifle;
    public Image rifleCornerSprite;

    /// <summary>
    /// Gates for the Equip methods. Each is set true when its weapon counter setter runs or when
    /// LoadMats finds a positive saved count. No method in this class sets them back to false.
    /// </summary>
    public bool _canEquipKnife;
    public bool _canEquipHandGun;
    public bool _canEquipShotGun;
    public bool _canEquipRifle;
    
    #endregion
    
    #region Item Collect
    
    [Header("Item Collect Materials")]
    
    [Space]
    
    public GameObject needleImage;
    public GameObject usbImage;
    public GameObject silencerImage;
    public GameObject handGunBullImage;
    public GameObject shotGunBullmage;
    public GameObject rifleBullImage;
    
    public GameObject redMatImage;
    public GameObject yelMatImage;
    public GameObject greenMatImage;
    public GameObject bronzeMatImage;
    public GameObject blackMatImage;
    public GameObject bluePrintMatImage;

    [Header("Weapon and Granade Collect")]
    public GameObject knifeImage;
    public GameObject handGunImage;
    public GameObject shotGunImage;
    public GameObject rifleImage;
    
    [Header("Puzzle Collect")]
    
    public GameObject puzz1Image;
    public GameObject puzz2Image;
    public GameObject puzz3Image;
    
    public GameObject puzz4Image;
    public GameObject puzz5Image;
    public GameObject puzz6Image;
    #endregion
    
    #region Item Equip

    [Header("Items Equip")]
    
    [Space]

    public GameObject needleInfo;
    /// <summary>
    /// Interactable exactly while the needleMaterialTemp count is 1 or more. Update re-evaluates
    /// this every frame.
    /// </summary>
    public Button equipUseNeedle;

    public GameObject equipTheUSB;
    
    public GameObject subMenuSilencer;
    public Button equipTheSilencer;
    /// <summary>
    /// Found by name in Start. EquipTheSilencer shows it. It is hidden by NonEquipTheSilencer, by
    /// the knife, shotgun and rifle equip methods, and by Update when the silencer count is zero or
    /// less.
    /// </summary>
    private SpriteRenderer silencerSprite;
    /// <summary>
    /// Driven in Update from the player's aim and recoil flags together with silencerEquiped.
    /// </summary>
    private SpriteRenderer silencerSpriteAim;
    
    public Button nonEquipTheSilencer;

    public GameObject equipTheBulletx6;
    public GameObject equipTheBulletx4;
    public GameObject equipTheBulletx12;
    #endregion
    
    #region Puzzle Setting
    
    [Header("Puzzle Setting")]
    
            // Puzzle 1
            public GameObject puzzlebutton1;
            
            // Puzzle 2
            public GameObject puzzlebutton2;
            /// <summary>
            /// Update makes this button interactable once puzzle2Temp reaches 3 and disables it
            /// while the count is 0. At counts 1 and 2 it is left as it was.
            /// </summary>
            public Button puzzlebutton2Finished;
            
            // Puzzle 3
            public GameObject puzzlebutton3;
            
            // Puzzle 4
            public GameObject puzzlebutton4;
            
            // Puzzle 5
            public GameObject puzzlebutton5;
            /// <summary>
            /// Update sets this button interactable exactly when puzzle5Temp is at least 2, every
            /// frame.
            /// </summary>
            public Button puzzlebutton5Combine;
            public GameObject keyLAB1;
            public GameObject keyLAB2;
            /// <summary>
            /// Set by openlabKey. Once true, Update hides the lab keys that the puzzle5Temp count
            /// would otherwise show.
            /// </summary>
            public bool openLAB;
            
            // Puzzle 6
            public GameObject puzzlebutton6;
            
    #endregion
    
    #region Materials Checks MATS
    [Header("Materials Checks MATS")]
    public GameObject redMatButton;
    public GameObject yellowMatButton;
    public GameObject greenMatButton;
    public GameObject bronzeMatButton;
    public GameObject blackMatButton;
    public GameObject weaponMatButton;
    #endregion

    #region Weapons Setup
    [Space]
    [Header("Hand Weapons")]
    
    public bool knife;
    private SpriteRenderer knifeSprite;
    
    public bool handGun;
    private SpriteRenderer handGunSprite;

    /// <summary>
    /// True from a successful EquipTheSilencer until the next NonEquipTheSilencer, knife, shotgun
    /// or rifle equip, or an Update that sees a silencer count of zero or less.
    /// </summary>
    public bool silencerEquiped;
    /// <summary>
    /// Update refreshes this every frame from whether silencerMaterialTemp is at least 1.
    /// </summary>
    public bool silencerReady;
    public bool shootgun;
    private SpriteRenderer shootgunSprite;

    public bool rifle;
    private SpriteRenderer rifleSprite;
    #endregion
    
    /// <summary>
    /// Found in Start. Update dereferences it every frame, so a scene without a PlayerController
    /// makes Update throw.
    /// </summary>
    public PlayerController _player;

    #region In-Game Materials Counter
    [Space]

    [Header("In-Game Materials Counter")]
    [Space]

    
    public int storyMaterial;
    public Text trophyStoryTxt;
    
    
    public int weaponMasterMaterial; 
    public Text trophyweaponTxt;

    
    public int zombieKillerMaterial;
    public Text trophyzombieTxt;

    
    public int splatterMaterial;
    public Text trophysplatterTxt;
    
    
    public int looterMaterial;
    public Text trophylooterTxt;

    
    public int puzzleBrainMaterial;
    public Text trophypuzzleTxt;
    
    
    public int redMaterial;
    public Text SpinnerTxtRed;
    
    public int yellowMaterial;
    public Text SpinnerTxtYellow;

    
    public int greenMaterial;
    public Text SpinnerTxtGreen;

    
    public int blackMaterial;
    public Text SpinnerTxtBlack;

    
    public int bronzeMaterial;
    public Text SpinnerTxtBronze;

    
    public int weaponMaterial;
    public Text WeaponText;
    
    
    public int knifeMaterial;
    public Text knifeTxt;

    
    public int handGunMaterial;
    public Text handGunTxt;

    
    public int shootGunMaterial;
    public Text shootGunTxt;

    
    public int rifleMaterial;
    public Text rifleTxt; 
    
    
    public int handGunBullet;
    public Text handGunBulletText;
    
    
    public int shootGunBullet;
    public Text shootGunBulletText;

    public int rifleBullet;
    public Text rifleBulletText;

    
    //Puzzles
    
    public int puzzle1;
    public Text puzzleTxt1;
    
    
    public int puzzle2;
    public Text puzzleTxt2;
    /// <summary>
    /// Update shows one crystal per puzzle2Temp step reached (1, 2, 3) while openAsk is false, and
    /// hides them once openAsk is true.
    /// </summary>
    public GameObject crystal1; 
    public GameObject crystal2; 
    public GameObject crystal3; 
    
    /// <summary>
    /// Set by openModeAsk. It switches puzzle 2 from showing crystals to offering openAskTakeKey
    /// once the count reaches 3.
    /// </summary>
    public bool openAsk;
    public Button openAskTakeKey;
    
    
    public int puzzle3;
    public Text puzzleTxt3;
    
    
    public int puzzle4;
    public Text puzzleTxt4;
    
    
    public int puzzle5;
    public Text puzzleTxt5;
    
    
    public int puzzle6;
    public Text puzzleTxt6; 
    
   
    public int silencerMaterial;
    public Text silencerText;
    
    
    public int needleMaterial;
    public Text needleText;

    
    public int usbMaterial;
    public Text usbText;
    
    
    
    public int lvlCard;
    public Text lvlCardText;
    
    /// <summary>
    /// These two persist under keys without a Temp suffix, the same keys LoadMats reads back.
    /// </summary>
    public int messageJill;
    public Text jillTxt;

    public int messageNanny;
    public Text nannyTxt;
    #endregion
    
    #region Last Saved Position
    [Header("Last Saved Position")]
    [Space]
    
    public Vector3 lastSavedPos;
    /// <summary>
    /// Loaded once in Start from the lastSavedScene key of whichever store nintendoSwitch selects.
    /// </summary>
    public string lastSavedScene;

    public int playerHP;
    
    #endregion
    
    #region Save game from One Player to Inventory
    [Space]
    [Header("Save game from One Player to Inventory")]
    
    
    
    public string[] savedItems;
 
    public int savedCounter;

    #endregion
    
    #region Camera Setting
    [Space]
    [Header("Camera Setting")] 
    
    public bool profilePage;
    public bool phonecallPage;
    public bool settingsPage;
    
    #endregion
    
    /// <summary>
    /// The amount passed to PlayerStatus.AdjustHealth on each UseHealthKit call.
    /// </summary>
    public int healthKit = 10;
    
    #region Unity Methods
    
    
    /// <summary>
    /// Runs before OnEnable, so controls exists by the time OnEnable enables it.
    /// </summary>
    private void Awake()
    {
        controls = new InputMaster();
        
    }

    /// <summary>
    /// Order matters here: references are resolved first, then the inventory images and corner
    /// icons are hidden, then the language flags are seeded from the language panel.
    /// </summary>
    void Start()
    {
        // If several instances exist, each lookup takes whichever one Unity returns first.
        _player = FindObjectOfType<PlayerController>();
        _playerStatus = FindObjectOfType<PlayerStatus>();
        hardCoreMode = false;
        
        if (nintendoSwitch)
        {
            lastSavedScene = SaveManager.GetString("lastSavedScene", "");
        }
        else if (!nintendoSwitch)
        {
            lastSavedScene = PlayerPrefs.GetString("lastSavedScene");
        }
        
        
        // GameObject.Find returns null for a missing or inactive object, and the chained
        // GetComponent then throws, which stops every later step of Start. These object names must
        // therefore match active scene objects exactly.
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        _languageCheck = GameObject.Find("PanelLanguage").GetComponent<MenuSystem>();
        knifeSprite = GameObject.Find("IsidisBasinKnifeSP").GetComponent<SpriteRenderer>();
        handGunSprite = GameObject.Find("HellasBasinHandGunSP").GetComponent<SpriteRenderer>();
        silencerSprite = GameObject.Find("HellasBasinSilencerSP").GetComponent<SpriteRenderer>();
        silencerSpriteAim = GameObject.Find("HellasBasinSilencerAim").GetComponent<SpriteRenderer>();
        shootgunSprite = GameObject.Find("UtopiaShootGunSP").GetComponent<SpriteRenderer>();
        rifleSprite = GameObject.Find("ArgyreBasinRifleSP").GetComponent<SpriteRenderer>();
        UItexture = GameObject.Find("UIContinue").GetComponent<Image>();
        
        // Hiding happens here, so if LoadMats runs before Start, these calls undo the images
        // LoadMats revealed.
        needleImage.SetActive(false);
        usbImage.SetActive(false);
        silencerImage.SetActive(false);
        knifeImage.SetActive(false);
        handGunBullImage.SetActive(false);
        shotGunBullmage.SetActive(false);
        rifleBullImage.SetActive(false);
        
        redMatImage.SetActive(false);
        yelMatImage.SetActive(false);
        greenMatImage.SetActive(false);
        bronzeMatImage.SetActive(false);
        blackMatImage.SetActive(false);
        bluePrintMatImage.SetActive(false);
        
        handGunImage.SetActive(false);
        shotGunImage.SetActive(false);
        rifleImage.SetActive(false);
        
        puzz1Image.SetActive(false);
        puzz2Image.SetActive(false);
        puzz3Image.SetActive(false);
        
        puzz4Image.SetActive(false);
        puzz5Image.SetActive(false);
        puzz6Image.SetActive(false);
        
        // Corner icons start hidden; each Equip method turns on only its own icon.
        knifeCornerSprite.enabled = false;
        handGunCornerSprite.enabled = false;
        silencerCornerSprite.enabled = false;
        silencerSmallSprite.enabled = false;
        shotGunCornerSprite.enabled = false;
        rifleCornerSprite.enabled = false;
       

        // These four checks are independent ifs, so when several MenuSystem flags are true the
        // last one wins: eng and fra both true leaves only frago set. If none is true, the flags
        // keep their Inspector values.
        if (_languageCheck.eng)
        {
            enggo = true;
            japgo = false;
            spago = false;
            frago = false;
        }
        
        if (_languageCheck.jap)
        {
            enggo = false;
            japgo = true;
            spago = false;
            frago = false;
        }
        
        if (_languageCheck.spa)
        {
            enggo = false; 
            japgo = false; 
            spago = true;
            frago = false;
        }
        
        if (_languageCheck.fra)
        {
            enggo = false;
            japgo = false;
            spago = false;
            frago = true;
        }
    }

    /// <summary>
    /// Restores every counter and its text from storage, and re-reveals buttons, images or equip
    /// gates for counts above zero. It reads the plain keys (redMaterial, lvlCard and so on). The
    /// pickup setters and Update use keys with a Temp suffix; only messageJill and messageNanny
    /// share a key with their setters.
    /// </summary>
    public void LoadMats()
    {
        if (nintendoSwitch)
        {
            // Every SaveManager read passes 0 as its default. The PlayerPrefs branch gets the same
            // 0 from PlayerPrefs.GetInt for an absent key.
            lvlCard = SaveManager.GetInt("lvlCard", 0);
            lvlCardText.text = lvlCard.ToString();
            
            storyMaterial = SaveManager.GetInt("storyMaterial", 0);
            trophyStoryTxt.text = storyMaterial.ToString();

            weaponMasterMaterial = SaveManager.GetInt("weaponMasterMaterial", 0);
            trophyweaponTxt.text = weaponMasterMaterial.ToString();

            zombieKillerMaterial = SaveManager.GetInt("zombieKillerMaterial", 0);
            trophyzombieTxt.text = zombieKillerMaterial.ToString();

            splatterMaterial = SaveManager.GetInt("splatterMaterial", 0);
            trophysplatterTxt.text = splatterMaterial.ToString();

            looterMaterial = SaveManager.GetInt("looterMaterial", 0);
            trophylooterTxt.text = looterMaterial.ToString();

            puzzleBrainMaterial = SaveManager.GetInt("puzzleBrainMaterial", 0);
            trophypuzzleTxt.text = puzzleBrainMaterial.ToString();

            redMaterial = SaveManager.GetInt("redMaterial", 0);
            SpinnerTxtRed.text = redMaterial.ToString();
            // A count above zero reveals both the menu button and the inventory image. Zero or a
            // negative count leaves both unchanged.
            if (redMaterial>0) {redMatButton.SetActive(true); redMatImage.SetActive(true);}

            yellowMaterial = SaveManager.GetInt("yellowMaterial", 0);
            SpinnerTxtYellow.text = yellowMaterial.ToString();
            if (yellowMaterial>0) {yellowMatButton.SetActive(true); yelMatImage.SetActive(true);}

            greenMaterial = SaveManager.GetInt("greenMaterial", 0);
            SpinnerTxtGreen.text = greenMaterial.ToString();
            if (greenMaterial>0) {greenMatButton.SetActive(true); greenMatImage.SetActive(true);}

            blackMaterial = SaveManager.GetInt("blackMaterial", 0);
            SpinnerTxtBlack.text = blackMaterial.ToString();
            if (blackMaterial>0) {blackMatButton.SetActive(true); blackMatImage.SetActive(true);}

            bronzeMaterial = SaveManager.GetInt("bronzeMaterial", 0);
            SpinnerTxtBronze.text = bronzeMaterial.ToString();
            if (bronzeMaterial>0) {bronzeMatButton.SetActive(true); bronzeMatImage.SetActive(true);}

            weaponMaterial = SaveManager.GetInt("weaponMaterial", 0);
            WeaponText.text = weaponMaterial.ToString();
            if (weaponMaterial>0) {weaponMatButton.SetActive(true); bluePrintMatImage.SetActive(true);}
            
            needleMaterial = SaveManager.GetInt("needleMaterial", 0);
            needleText.text = needleMaterial.ToString();
            if (needleMaterial>0) {needleInfo.SetActive(true); needleImage.SetActive(true);}

            usbMaterial = SaveManager.GetInt("usbMaterial", 0);
            usbText.text = usbMaterial.ToString();
            if (usbMaterial > 0) {equipTheUSB.SetActive(true); usbImage.SetActive(true);}

            knifeMaterial = SaveManager.GetInt("knifeMaterial", 0);
            knifeTxt.text = knifeMaterial.ToString();
            // Weapons open their equip gate instead of revealing a button: a saved knife count of
            // 1 lets EquipKnife succeed.
            if (knifeMaterial > 0) {_canEquipKnife = true; knifeImage.SetActive(true);}

            handGunMaterial = SaveManager.GetInt("handGunMaterial", 0);
            handGunTxt.text = handGunMaterial.ToString();
            if (handGunMaterial > 0) {_canEquipHandGun = true; handGunImage.SetActive(true);}

            shootGunMaterial = SaveManager.GetInt("shootGunMaterial", 0);
            shootGunTxt.text = shootGunMaterial.ToString();
            if (shootGunMaterial > 0) {_canEquipShotGun = true; shotGunImage.SetActive(true); }

            rifleMaterial = SaveManager.GetInt("rifleMaterial", 0);
            rifleTxt.text = rifleMaterial.ToString();
            if (rifleMaterial > 0) {_canEquipRifle = true; rifleImage.SetActive(true);}

            handGunBullet = SaveManager.GetInt("handGunBullet", 0);
            handGunBulletText.text = handGunBullet.ToString();
            if (handGunBullet > 0) {equipTheBulletx6.SetActive(true); handGunBullImage.SetActive(true);}

            shootGunBullet = SaveManager.GetInt("shootGunBullet", 0);
            shootGunBulletText.text = shootGunBullet.ToString();
            if (shootGunBullet > 0) {equipTheBulletx4.SetActive(true); shotGunBullmage.SetActive(true);}

            rifleBullet = SaveManager.GetInt("rifleBullet", 0);
            rifleBulletText.text = rifleBullet.ToString();
            if (rifleBullet > 0) {equipTheBulletx12.SetActive(true); rifleBullImage.SetActive(true);}

            silencerMaterial = SaveManager.GetInt("silencerMaterial", 0);
            silencerText.text = silencerMaterial.ToString();
            if (silencerMaterial > 0) {subMenuSilencer.SetActive(true); silencerImage.SetActive(true);}

            puzzle1 = SaveManager.GetInt("puzzle1", 0);
            puzzleTxt1.text = puzzle1.ToString();
            if (puzzle1 > 0) {puzzlebutton1.SetActive(true); puzz1Image.SetActive(true);}

            puzzle2 = SaveManager.GetInt("puzzle2", 0);
            puzzleTxt2.text = puzzle2.ToString();
            if (puzzle2 > 0) {puzzlebutton2.SetActive(true); puzz2Image.SetActive(true);}

            puzzle3 = SaveManager.GetInt("puzzle3", 0);
            puzzleTxt3.text = puzzle3.ToString();
            if (puzzle3 > 0) {puzzlebutton3.SetActive(true); puzz3Image.SetActive(true);}

            puzzle4 = SaveManager.GetInt("puzzle4", 0);
            puzzleTxt4.text = puzzle4.ToString();
            if (puzzle4 > 0) {puzzlebutton4.SetActive(true); puzz4Image.SetActive(true);}

            puzzle5 = SaveManager.GetInt("puzzle5", 0);
            puzzleTxt5.text = puzzle5.ToString();
            if (puzzle5 > 0) {puzzlebutton5.SetActive(true); puzz5Image.SetActive(true);}

            puzzle6 = SaveManager.GetInt("puzzle6", 0);
            puzzleTxt6.text = puzzle6.ToString();
            if (puzzle6 > 0) {puzzlebutton6.SetActive(true); puzz6Image.SetActive(true);}

            // The message counters only refresh their text; no button or image depends on them.
            messageJill = SaveManager.GetInt("messageJill", 0);
            jillTxt.text = messageJill.ToString(); 

            messageNanny = SaveManager.GetInt("messageNanny", 0);
            nannyTxt.text = messageNanny.ToString();
            
            // Returning here keeps the PlayerPrefs branch from also running.
            return;
        }
        // Same restore sequence against PlayerPrefs, whose GetInt returns 0 for an absent key.
        if (!nintendoSwitch)
        {
            lvlCard = PlayerPrefs.GetInt("lvlCard");
            lvlCardText.text = lvlCard.ToString();
            
            storyMaterial = PlayerPrefs.GetInt("storyMaterial");
            trophyStoryTxt.text = storyMaterial.ToString();

            weaponMasterMaterial = PlayerPrefs.GetInt("weaponMasterMaterial");
            trophyweaponTxt.text = weaponMasterMaterial.ToString();

            zombieKillerMaterial = PlayerPrefs.GetInt("zombieKillerMaterial");
            trophyzombieTxt.text = zombieKillerMaterial.ToString();

            splatterMaterial = PlayerPrefs.GetInt("splatterMaterial");
            trophysplatterTxt.text = splatterMaterial.ToString();

            looterMaterial = PlayerPrefs.GetInt("looterMaterial");
            trophylooterTxt.text = looterMaterial.ToString();

            puzzleBrainMaterial = PlayerPrefs.GetInt("puzzleBrainMaterial");
            trophypuzzleTxt.text = puzzleBrainMaterial.ToString();

            redMaterial = PlayerPrefs.GetInt("redMaterial");
            SpinnerTxtRed.text = redMaterial.ToString();
            if (redMaterial>0) {redMatButton.SetActive(true); redMatImage.SetActive(true);}

            yellowMaterial = PlayerPrefs.GetInt("yellowMaterial");
            SpinnerTxtYellow.text = yellowMaterial.ToString();
            if (yellowMaterial>0) {yellowMatButton.SetActive(true); yelMatImage.SetActive(true);}

            greenMaterial = PlayerPrefs.GetInt("greenMaterial");
            SpinnerTxtGreen.text = greenMaterial.ToString();
            if (greenMaterial>0) {greenMatButton.SetActive(true); greenMatImage.SetActive(true);}

            blackMaterial = PlayerPrefs.GetInt("blackMaterial");
            SpinnerTxtBlack.text = blackMaterial.ToString();
            if (blackMaterial>0) {blackMatButton.SetActive(true); blackMatImage.SetActive(true);}

            bronzeMaterial = PlayerPrefs.GetInt("bronzeMaterial");
            SpinnerTxtBronze.text = bronzeMaterial.ToString();
            if (bronzeMaterial>0) {bronzeMatButton.SetActive(true); bronzeMatImage.SetActive(true);}

            weaponMaterial = PlayerPrefs.GetInt("weaponMaterial");
            WeaponText.text = weaponMaterial.ToString();
            if (weaponMaterial>0) {weaponMatButton.SetActive(true); bluePrintMatImage.SetActive(true);}
            
            needleMaterial = PlayerPrefs.GetInt("needleMaterial");
            needleText.text = needleMaterial.ToString();
            if (needleMaterial>0) {needleInfo.SetActive(true); needleImage.SetActive(true);}

            usbMaterial = PlayerPrefs.GetInt("usbMaterial");
            usbText.text = usbMaterial.ToString();
            if (usbMaterial > 0) {equipTheUSB.SetActive(true); usbImage.SetActive(true);}

            knifeMaterial = PlayerPrefs.GetInt("knifeMaterial");
            knifeTxt.text = knifeMaterial.ToString();
            if (knifeMaterial > 0) {_canEquipKnife = true; knifeImage.SetActive(true);}

            handGunMaterial = PlayerPrefs.GetInt("handGunMaterial");
            handGunTxt.text = handGunMaterial.ToString();
            if (handGunMaterial > 0) {_canEquipHandGun = true; handGunImage.SetActive(true);}

            shootGunMaterial = PlayerPrefs.GetInt("shootGunMaterial");
            shootGunTxt.text = shootGunMaterial.ToString();
            if (shootGunMaterial > 0) {_canEquipShotGun = true; shotGunImage.SetActive(true); }

            rifleMaterial = PlayerPrefs.GetInt("rifleMaterial");
            rifleTxt.text = rifleMaterial.ToString();
            if (rifleMaterial > 0) {_canEquipRifle = true; rifleImage.SetActive(true);}

            handGunBullet = PlayerPrefs.GetInt("handGunBullet");
            handGunBulletText.text = handGunBullet.ToString();
            if (handGunBullet > 0) {equipTheBulletx6.SetActive(true); handGunBullImage.SetActive(true);}

            shootGunBullet = PlayerPrefs.GetInt("shootGunBullet");
            shootGunBulletText.text = shootGunBullet.ToString();
            if (shootGunBullet > 0) {equipTheBulletx4.SetActive(true); shotGunBullmage.SetActive(true);}

            rifleBullet = PlayerPrefs.GetInt("rifleBullet");
            rifleBulletText.text = rifleBullet.ToString();
            if (rifleBullet > 0) {equipTheBulletx12.SetActive(true); rifleBullImage.SetActive(true);}

            silencerMaterial = PlayerPrefs.GetInt("silencerMaterial");
            silencerText.text = silencerMaterial.ToString();
            if (silencerMaterial > 0) {subMenuSilencer.SetActive(true); silencerImage.SetActive(true);}

            puzzle1 = PlayerPrefs.GetInt("puzzle1");
            puzzleTxt1.text = puzzle1.ToString();
            if (puzzle1 > 0) {puzzlebutton1.SetActive(true); puzz1Image.SetActive(true);}

            puzzle2 = PlayerPrefs.GetInt("puzzle2");
            puzzleTxt2.text = puzzle2.ToString();
            if (puzzle2 > 0) {puzzlebutton2.SetActive(true); puzz2Image.SetActive(true);}

            puzzle3 = PlayerPrefs.GetInt("puzzle3");
            puzzleTxt3.text = puzzle3.ToString();
            if (puzzle3 > 0) {puzzlebutton3.SetActive(true); puzz3Image.SetActive(true);}

            puzzle4 = PlayerPrefs.GetInt("puzzle4");
            puzzleTxt4.text = puzzle4.ToString();
            if (puzzle4 > 0) {puzzlebutton4.SetActive(true); puzz4Image.SetActive(true);}

            puzzle5 = PlayerPrefs.GetInt("puzzle5");
            puzzleTxt5.text = puzzle5.ToString();
            if (puzzle5 > 0) {puzzlebutton5.SetActive(true); puzz5Image.SetActive(true);}

            puzzle6 = PlayerPrefs.GetInt("puzzle6");
            puzzleTxt6.text = puzzle6.ToString();
            if (puzzle6 > 0) {puzzlebutton6.SetActive(true); puzz6Image.SetActive(true);}

            messageJill = PlayerPrefs.GetInt("messageJill");
            jillTxt.text = messageJill.ToString(); 

            messageNanny = PlayerPrefs.GetInt("messageNanny");
            nannyTxt.text = messageNanny.ToString();
        }
    }
    
    /// <summary>
    /// Each frame runs in a fixed order: debug handling, the scene-based freeze, and a full re-read
    /// of the Temp counts that drive the level-card, needle, silencer and puzzle UI. Then come the
    /// death screen, flashlight, pause input and silencer aim sprite, and, while paused, panel
    /// paging. Because storage is polled every frame, a change to those keys anywhere shows up on
    /// the next frame.
    /// </summary>
    void Update()
    {
        // debugVersion is forced on or off every frame to follow deBugMode.
        if(deBugMode) {debugVersion.SetActive(true);
            if (deBugMode)
            {
                // The achievement clears are uploaded by the StoreStats call at the end of this
                // block.
                if (controls.Player.DebugButton.triggered)
                {
                    am.aidKit();
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_0");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_1");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_2");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_3");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_4");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_5");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_6");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_7");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_8");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_9");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_10");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_11");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_12");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_13");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_14");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_15");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_16");
                    SteamUserStats.ClearAchievement("NEW_ACHIEVEMENT_1_17");
                    SteamUserStats.StoreStats();
                }
            }
            
        }
        else{debugVersion.SetActive(false);}
        
        // Scene names are matched exactly, so a renamed scene drops out of the freeze list.
        Scene startScene = SceneManager.GetActiveScene();
        string sceneName = startScene.name;
        switch (sceneName)
        {
            case ("1.3.StartMenu"):
            case ("StorySplash"):
            case ("StoryRocket"):
            case ("Credits"):
            case ("Rocket"):
                // In these scenes the player is frozen and every door, box, ladder and stairs
                // permission is cleared on every frame. Nothing set elsewhere can re-enable them
                // while such a scene is active.
                inStoryMenu = true;
                if (inStoryMenu)
                {
                    FreezePlayer();

                    _player.canGoRightDoor = false;
                    _player.canGoLeftDoor = false;
                    _player.canClimbBox = false;
                    _player.canClimbBoxDown = false;
                    _player.canClimbLadder = false;
                    _player.canClimbLadderDown = false;
                    _player.canClimbStairs = false;
                    _player.canClimbStairsDown = false;
                }
                break;

            default:
                // Any other scene clears the flag. Later in this Update that releases creditFreeze
                // and lets the pause button work.
                inStoryMenu = false;
                break;
        }
        
        // Both store branches apply identical rules; only the storage calls differ.
        if (nintendoSwitch)
        {
            // These are threshold checks, not an else-if chain. With a stored count of 3,
            // levelCard1 to levelCard3 become true, levelCard4 and levelCard5 false, and the
            // no-SIM image is scaled to zero. A count of 0 or less takes this first branch and
            // shows the image at 0.69.
            if (SaveManager.GetInt("lvlCardTemp", 0) <= 0)
            {
                levelCard0 = true;
                levelCard1 = false;
                levelCard2 = false;
                levelCard3 = false;
                levelCard4 = false;
                levelCard4 = false;
                noSimCardImage.transform.localScale = new Vector3(0.69f, 0.69f, 0.69f);
            }
            if (SaveManager.GetInt("lvlCardTemp", 0) >= 1)
            {
                levelCard1 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard1 = false;
            }
            if (SaveManager.GetInt("lvlCardTemp", 0) >= 2)
            {
                levelCard2 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard2 = false;
            }
            if (SaveManager.GetInt("lvlCardTemp", 0) >= 3)
            {
                levelCard3 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard3 = false;
            }
            if (SaveManager.GetInt("lvlCardTemp", 0) >= 4)
            {
                levelCard4 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard4 = false;
            }
            if (SaveManager.GetInt("lvlCardTemp", 0) >= 5)
            {
                levelCard5 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard5 = false;
            }
            
            // The use-needle button is enabled for a count of 1 or more and disabled otherwise.
            // UseHealthKit lowers this count.
            if (SaveManager.GetInt("needleMaterialTemp", 0) >= 1)
            {
                equipUseNeedle.interactable = true;
            }
            if (SaveManager.GetInt("needleMaterialTemp", 0) <= 0)
            {
                equipUseNeedle.interactable = false;
            }
            
            // A positive silencer count re-shows its submenu every frame. A count of zero or less
            // removes the silencer from the gun, its three sprites and its submenu, so when
            // minusSilencer reaches zero the silencer is unequipped on the next frame.
            if (SaveManager.GetInt("silencerMaterialTemp", 0) >= 1 )
            {
                silencerReady = true;
                if (silencerReady)
                {
                    subMenuSilencer.SetActive(true);
                }
            }
            if (SaveManager.GetInt("silencerMaterialTemp", 0) <= 0 )
            {
                silencerReady = false;
                silencerEquiped = false;
                subMenuSilencer.SetActive(false);
                silencerSprite.enabled = false;
                silencerCornerSprite.enabled = false;
                silencerSmallSprite.enabled = false;
            }

          
            // Puzzle 2 steps run in sequence and later ones override earlier ones. Count 0 hides
            // all crystals and disables both buttons. Counts 1 to 3 each reveal one more crystal
            // while openAsk is false, or hide it once openAsk is true. At 3 the finished button
            // becomes usable, and with openAsk set so does take-key; at 4 or more take-key is
            // disabled again. Example: a count of 3 with openAsk true hides all three crystals and
            // enables both buttons.
            if (SaveManager.GetInt("puzzle2Temp", 0) == 0)
            {
                openAskTakeKey.interactable = false;
                puzzlebutton2Finished.interactable = false;
                crystal1.gameObject.SetActive(false);
                crystal2.gameObject.SetActive(false);
                crystal3.gameObject.SetActive(false);
            }
            if (SaveManager.GetInt("puzzle2Temp", 0) >= 1)
            {
                if (openAsk)
                {
                    crystal1.gameObject.SetActive(false);
                }
                else
                {
                    crystal1.gameObject.SetActive(true);
                }
            }
            if (SaveManager.GetInt("puzzle2Temp", 0) >= 2)
            {
                if (openAsk)
                {
                    crystal2.gameObject.SetActive(false);
                }
                else
                {
                    crystal2.gameObject.SetActive(true);
                }
            }
            if (SaveManager.GetInt("puzzle2Temp", 0) >= 3)
            {
                puzzlebutton2Finished.interactable = true;
                if (openAsk)
                {
                    crystal3.gameObject.SetActive(false);
                    openAskTakeKey.interactable = true;
                }
                else
                {
                    crystal3.gameObject.SetActive(true);
                }
            }
            if (SaveManager.GetInt("puzzle2Temp", 0) >= 4)
            {
                openAskTakeKey.interactable = false;
            }

          
            // Puzzle 5 keys: count 1 shows keyLAB1 and hides keyLAB2 unless openLAB is set. Count
            // 2 also shows keyLAB2 and enables the combine button. Count 3 or more hides both keys
            // regardless of openLAB. The combine button stays disabled below 2.
            if (SaveManager.GetInt("puzzle5Temp", 0) == 0)
            {
                keyLAB1.gameObject.SetActive(false);
                keyLAB2.gameObject.SetActive(false);
            }
            if (SaveManager.GetInt("puzzle5Temp", 0) >= 1)
            {
                if (openLAB)
                {
                    keyLAB1.gameObject.SetActive(false);
                }
                else
                {
                    keyLAB1.gameObject.SetActive(true);
                    keyLAB2.gameObject.SetActive(false);
                }
            }
            if (SaveManager.GetInt("puzzle5Temp", 0) >= 2)
            {
                puzzlebutton5Combine.interactable = true;
                if (openLAB)
                {
                    keyLAB2.gameObject.SetActive(false);
                }
                else
                {
                    keyLAB2.gameObject.SetActive(true);
                }
            }
            else
            {
                puzzlebutton5Combine.interactable = false;
            }
            if (SaveManager.GetInt("puzzle5Temp", 0) >= 3)
            {
                keyLAB1.gameObject.SetActive(false);
                keyLAB2.gameObject.SetActive(false);
            }

            // At a puzzle6Temp count of 7 or more, the puzzle 6 text is moved to local x -1600;
            // below that its position is left alone.
            if (SaveManager.GetInt("puzzle6Temp", 0) >= 7)
            {
                puzzleTxt6.transform.localPosition = new Vector3(-1600,0,0);
            }
        }
        // Same rules as the SaveManager branch above, using PlayerPrefs reads that return 0 for
        // absent keys.
        if (!nintendoSwitch)
        {
            if (PlayerPrefs.GetInt("lvlCardTemp") <= 0)
            {
                levelCard0 = true;
                levelCard1 = false;
                levelCard2 = false;
                levelCard3 = false;
                levelCard4 = false;
                levelCard4 = false;
                noSimCardImage.transform.localScale = new Vector3(0.69f, 0.69f, 0.69f);
            }
            if (PlayerPrefs.GetInt("lvlCardTemp") >= 1)
            {
                levelCard1 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard1 = false;
            }
            if (PlayerPrefs.GetInt("lvlCardTemp") >= 2)
            {
                levelCard2 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard2 = false;
            }
            if (PlayerPrefs.GetInt("lvlCardTemp") >= 3)
            {
                levelCard3 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard3 = false;
            }
            if (PlayerPrefs.GetInt("lvlCardTemp") >= 4)
            {
                levelCard4 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard4 = false;
            }
            if (PlayerPrefs.GetInt("lvlCardTemp") >= 5)
            {
                levelCard5 = true;
                noSimCardImage.transform.localScale = new Vector3(0, 0, 0);
            }
            else
            {
                levelCard5 = false;
            }
            
            if (PlayerPrefs.GetInt("needleMaterialTemp") >= 1)
            {
                equipUseNeedle.interactable = true;
            }
            if (PlayerPrefs.GetInt("needleMaterialTemp") <= 0)
            {
                equipUseNeedle.interactable = false;
            }
            
            if (PlayerPrefs.GetInt("silencerMaterialTemp") >= 1 )
            {
                silencerReady = true;
                if (silencerReady)
                {
                    subMenuSilencer.SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("silencerMaterialTemp") <= 0 )
            {
                silencerReady = false;
                silencerEquiped = false;
                subMenuSilencer.SetActive(false);
                silencerSprite.enabled = false;
                silencerCornerSprite.enabled = false;
                silencerSmallSprite.enabled = false;
            }

          
            if (PlayerPrefs.GetInt("puzzle2Temp") == 0)
            {
                openAskTakeKey.interactable = false;
                puzzlebutton2Finished.interactable = false;
                crystal1.gameObject.SetActive(false);
                crystal2.gameObject.SetActive(false);
                crystal3.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("puzzle2Temp") >= 1)
            {
                if (openAsk)
                {
                    crystal1.gameObject.SetActive(false);
                }
                else
                {
                    crystal1.gameObject.SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("puzzle2Temp") >= 2)
            {
                if (openAsk)
                {
                    crystal2.gameObject.SetActive(false);
                }
                else
                {
                    crystal2.gameObject.SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("puzzle2Temp") >= 3)
            {
                puzzlebutton2Finished.interactable = true;
                if (openAsk)
                {
                    crystal3.gameObject.SetActive(false);
                    openAskTakeKey.interactable = true;
                }
                else
                {
                    crystal3.gameObject.SetActive(true);
                }
            }
            if (PlayerPrefs.GetInt("puzzle2Temp") >= 4)
            {
                openAskTakeKey.interactable = false;
            }

         
            if (PlayerPrefs.GetInt("puzzle5Temp") == 0)
            {
                keyLAB1.gameObject.SetActive(false);
                keyLAB2.gameObject.SetActive(false);
            }
            if (PlayerPrefs.GetInt("puzzle5Temp") >= 1)
            {
                if (openLAB)
                {
                    keyLAB1.gameObject.SetActive(false);
                }
                else
                {
                    keyLAB1.gameObject.SetActive(true);
                    keyLAB2.gameObject.SetActive(false);
                }
            }
            if (PlayerPrefs.GetInt("puzzle5Temp") >= 2)
            {
                puzzlebutton5Combine.interactable = true;
                if (openLAB)
                {
                    keyLAB2.gameObject.SetActive(false);
                }
                else
                {
                    keyLAB2.gameObject.SetActive(true);
                }
            }
            else
            {
                puzzlebutton5Combine.interactable = false;
            }
            if (PlayerPrefs.GetInt("puzzle5Temp") >= 3)
            {
                keyLAB1.gameObject.SetActive(false);
                keyLAB2.gameObject.SetActive(false);
            }

            if (PlayerPrefs.GetInt("puzzle6Temp") >= 7)
            {
                puzzleTxt6.transform.localPosition = new Vector3(-1600,0,0);
            }
        }
        

        // This only hides the death screen; showing it is left to DeathScreen. At a health of 9
        // the screen stays as it is.
        if (_playerStatus.health >= 10)
        {
            deathScreen.SetActive(false);
        }
        
        // The flashlight object mirrors the toggle on every frame, so enabling the object from
        // elsewhere lasts one frame unless the toggle agrees.
        if (flashLight.isOn)
        {
            flashLightObject.SetActive(true);
        }
        if (!flashLight.isOn)
        {
            flashLightObject.SetActive(false);
        }

        // Outside story scenes, a creditFreeze set by FreezePlayer is cleared again here on the
        // next frame.
        if (!inStoryMenu)
        {
            _player.creditFreeze = false;
        }

        if (canPause)
        {
            // The pause button is ignored in story scenes and while the player is in either
            // damaged state. Otherwise the same button toggles between Pause and Resume.
            if (controls.Player.PauseButton.triggered && !inStoryMenu && !_player.isDamaged && !_player.isDamagedDuck)
            {
                if (GameIsPaused)
                {
                    Resume();
                }
                else
                {
                    Pause();
                }
            }
        }


        // The aim sprite is first turned off when not aiming, then turned back on if the silencer
        // is equipped and the player is aiming or in gun recoil. Recoil with a silencer therefore
        // shows it even when aimHandGun is false.
        if (!_player.aimHandGun)
        {
            silencerSpriteAim.enabled = false;
        }
        
        if (_player.isRecoilGun && silencerEquiped)
        {
            silencerSpriteAim.enabled = true;
        }
        else if (_player.aimHandGun && silencerEquiped)
        {
            silencerSpriteAim.enabled = true;
        }

        if (GameIsPaused)
        {
            // Paging needs levelCard1, which means a lvlCardTemp count of at least 1.
            // ShoulderRight cycles profile, calls, settings, profile; ShoulderLeft goes the other
            // way.
            if (levelCard1 && profilePage)
            {
                if (controls.Player.ShoulderRight.triggered)
                {
                    profilePage = false;
                    phonecallPage = true;
                    settingsPage = false;
                    MessagePanelButton();
                    // Returning right after a switch is required. The later blocks test the new
                    // page against the same still-triggered button, so without it one press from
                    // profile would jump straight on to settings in the same frame.
                    return;
                }
            }
         
            if (levelCard1 && profilePage)
            {
                if (controls.Player.ShoulderLeft.triggered)
                {
                    profilePage = false;
                    phonecallPage = false;
                    settingsPage = true;
                    SettingsPanelButton();
                    return;
                }
            }

            if (levelCard1 && phonecallPage)
            {
                if (controls.Player.ShoulderRight.triggered)
                {
                    profilePage = false;
                    phonecallPage = false;
                    settingsPage = true;
                    SettingsPanelButton();
                    return;
                }
            }
         
            if (levelCard1 && phonecallPage)
            {
                if (controls.Player.ShoulderLeft.triggered)
                {
                    profilePage = true;
                    phonecallPage = false;
                    settingsPage = false;
                    ProfilePanelButton();
                    return;
                }
            }

          
            if (levelCard1 && settingsPage)
            {
                if (controls.Player.ShoulderRight.triggered)
                {
                    profilePage = true;
                    phonecallPage = false;
                    settingsPage = false;
                    ProfilePanelButton();
                    return;
                }
            }
         
            if (levelCard1 && settingsPage)
            {
                if (controls.Player.ShoulderLeft.triggered)
                {
                    profilePage = false;
                    phonecallPage = true;
                    settingsPage = false;
                    MessagePanelButton();
                    return;
                }
            }

            
            
            if (!settingsPage && !profilePage && !phonecallPage)
            {
                NoButtonExit();
                Debug.Log("NO BUTTON EXIT HINT");
            }
            
        }
        
    }
    
    #endregion
    
    /// <summary>
    /// Only shows the panel. If health is 10 or more, Update hides it again on the next frame.
    /// </summary>
    public void DeathScreen()
    {
        deathScreen.SetActive(true);
    }

    /// <summary>
    /// Selects the exit object only while unpaused. Resume depends on this by clearing GameIsPaused
    /// before calling it.
    /// </summary>
    public void NoButtonExit()
    {
        if (!GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(noButtonExit);
        }
    }
    
    #region Select First Button on Click

    
    
    /// <summary>
    /// Puts focus on the profile panel's first button, but only while paused. Pause and
    /// ProfilePanelButton both call it.
    /// </summary>
    public void OpenPoneMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(profileFirstButton); 
        }
    }
    
    public void OpenCallMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(callFirstButton); 
        }
    }
    
    public void OpenSettingsMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(settingsFirstButton); 
                
        }
    }

    /// <summary>
    /// The only focus helper in this class with no pause check.
    /// </summary>
    public void DeadRestart()
    {
        EventSystem.current.SetSelectedGameObject(youAreDead);
    }
    #endregion
    
    #region Equip Select Button on Click
    
    /// <summary>
    /// Each Enter* and Exit* helper moves EventSystem focus to one Inspector-assigned button, and
    /// only while GameIsPaused is true. UseHealthKit calls this helper directly.
    /// </summary>
    public void EnterNeedleMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(needleMenuButton);
        }
    }

    public void EnterUSBMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(usbMenuBotton);
        }
    }

    public void EnterSilencerMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(silenderMenuBotton);
        }
    }
    
   
    public void EnterBull6Menu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(bull6Button);
        }
    }
    
    public void EnterBull4Menu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(bull4Button);
        }
    }

    public void EnterBull12Menu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(bull12Button);
        }
    }
    #endregion
    
    #region Equip Select Button and Select Exit Button On Close on Click

    #region Equip and Exit Equip - Materials
    
    /// <summary>
    /// The material helpers follow the same paused-only pattern, each selecting its own material
    /// submenu button.
    /// </summary>
    public void EnterRed()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(redMenuButton);
        }
    }
    
    public void EnterYellow()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(yellowMenuButton);
        }
    }
    
    public void EnterGreen()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(greenMenuButton);
        }
    }
    
    public void EnterBronze()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(bronzeMenuButton);
        }
    }
    
    public void EnterBlack()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(blackMenuButton);
        }
    }

    public void EnterWeapon()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(weaponMenuButton);
        }
    }
    #endregion

    #region Equip and Exit Equip - Puzzles

    /// <summary>
    /// The puzzle helpers use the same pause guard, selecting the matching puzzle button.
    /// </summary>
    public void EnterPuzz1()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzle1Button);
        }
    }
    
    public void EnterPuzz2()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzle2Button);
        }
    }


    public void EnterPuzz3()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzle3Button);
        }
    }

    /// <summary>
    /// The wood-turn helpers use the same pause guard and each select one of the four wood buttons.
    /// </summary>
    public void AWoodTurn1()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(woodButton1);
        }
    }
    
    public void AWoodTurn2()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(woodButton2);
        }
    }
    
    public void AWoodTurn3()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(woodButton3);
        }
    }
    
    public void AWoodTurn4()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(woodButton4);
        }
    }
    
    public void EnterPuzz4()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzle4Button);
        }
    }

    public void EnterPuzz5()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzle5Button);
        }
    }
    
    public void EnterPuzz6()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzle6Button);
        }
    }
    #endregion

    #region Equip and Exit Equip - Items

    /// <summary>
    /// Exit helpers select the matching exit button while paused; calls made while unpaused are
    /// ignored.
    /// </summary>
    public void ExitNeedleMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(needleExitButton);
        }
    }

    public void ExitUSBMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(usbExitButton);
        }
    }
    
    public void ExitSilenderMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(silenderExitButton);
        }
    }
    
    public void Exit6BullMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(bull6Exit);
        }
    }

    public void Exit4BullMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(bull4Exit);
        }
    }
    
    public void Exit12BullMenu()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(bull12Exit);
        }
    }
    #endregion

    #region Exit Materials

    /// <summary>
    /// The material exit helpers use the same pause guard.
    /// </summary>
    public void ExitRed()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(redExit);
        }
    }
    
    public void ExitYellow()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(yellowExit);
        }
    }
    
    public void ExitGreen()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(greenExit);
        }
    }
    
    public void BronzeExit()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(bronzeExit);
        }
    }
    
    public void BlackExit()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(blackExit);
        }
    }

    public void WeaponExit()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(weaponExit);
        }
    }
    
    #endregion

    #region Exit Puzzles    

    /// <summary>
    /// The puzzle exit helpers use the same pause guard.
    /// </summary>
    public void ExitPuzz1()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzleExit1);
        }
    }
    
    public void ExitPuzz2()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzleExit2);
        }
    }

    public void ExitPuzz3()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzleExit3);
        }
    }
    
    public void ExitPuzz4()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzleExit4);
        }
    }


    public void ExitPuzz5()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzleExit5);
        }
    }
    
    public void ExitPuzz6()
    {
        if (GameIsPaused)
        {
            EventSystem.current.SetSelectedGameObject(puzzleExit6);
        }
    }
    

    #endregion

    #endregion
    
    #region Style Choice System

    /// <summary>
    /// Each style method sets one outfit flag and clears the other two; none of them stores the
    /// choice.
    /// </summary>
    public void aStyleMaria()
    {
        mariaFash = true;
        bikiniFash = false;
        nakedFash = false;
    }

    public void aStyleBikini()
    {
        mariaFash = false;
        bikiniFash = true;
        nakedFash = false;
    }

    public void aStyleNaked()
    {
        mariaFash = false;
        bikiniFash = false;
        nakedFash = true;
    }


    /// <summary>
    /// Each scheme method leaves exactly one of xboxUI, playstationUI and nintendoUI true;
    /// BBBKeySceme is the one that selects nintendoUI.
    /// </summary>
    public void BBBXboxSceme()
    {
        xboxUI = true;
        playstationUI = false;
        nintendoUI = false;
    }
    
    public void BBBPlaySceme()
    {
        xboxUI = false;
        playstationUI = true;
        nintendoUI = false;
    }
    
    public void BBBKeySceme()
    {
        xboxUI = false;
        playstationUI = false;
        nintendoUI = true;
    }

    /// <summary>
    /// Each language method leaves exactly one of the four flags true. Unlike Start, these ignore
    /// the MenuSystem panel.
    /// </summary>
    public void AAAEnglish()
    {
        enggo = true;
        japgo = false;
        spago = false;
        frago = false;
    }
    
    public void AAAJapanese()
    {
        enggo = false;
        japgo = true;
        spago = false;
        frago = false;
    }
    
    public void AAASpanish()
    {
        enggo = false;
        japgo = false;
        spago = true;
        frago = false;
    }
    
    public void AAAFrance()
    {
        enggo = false;
        japgo = false;
        spago = false;
        frago = true;
    }
    
    #endregion


    /// <summary>
    /// Sets creditFreeze and hides the UIContinue image found in Start. Update calls this every
    /// frame in story scenes and clears creditFreeze outside them; the image is not re-enabled
    /// here.
    /// </summary>
    public void FreezePlayer()
    {
        _player.creditFreeze = true;
        UItexture.enabled = false;
    }
    
    #region Phone Menu/Pause Special Setting
    /// <summary>
    /// Clears all three page flags before unpausing. That skips Update's paging block and leaves
    /// the next Pause to start on the profile page. Only profilePanel is moved here; the message
    /// and settings panels keep their positions.
    /// </summary>
    public void Resume()
    {
        am.pickDownPhone();
        
        _player.playerStop = false;
        
        profilePage = false;
        phonecallPage = false;
        settingsPage = false;
        GameIsPaused = false;
        
        // GameIsPaused is already false at this point, which is what lets NoButtonExit select its
        // object.
        NoButtonExit();
        //  Move to the phone Down
            profilePanel.transform.localPosition = new Vector3(0, -800f, 0f);
        
        // Mirrors Pause, which sets the same animator bool to true.
        animator.SetBool("IsOpen", false);
    }
    
    /// <summary>
    /// GameIsPaused is set before OpenPoneMenu so that the profile button selection actually
    /// happens. If profilePanel is unassigned, no page flag is set, and shoulder paging finds no
    /// page to move from.
    /// </summary>
    public void Pause()
    {
        am.pickUpPhone();
        
        _player.playerStop = true;
        
        GameIsPaused = true;
        
        animator.SetBool("IsOpen", true);

        // Must come after GameIsPaused is set true, because OpenPoneMenu does nothing while
        // unpaused.
        OpenPoneMenu();
        
        //  Move to the phone up
        if (profilePanel != null)
        {
            profilePage = true;
            profilePanel.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
    }
    #endregion
    #region New Input System Enable Disable
    
    /// <summary>
    /// The input actions are enabled and disabled together with the component.
    /// </summary>
    private void OnEnable()
    {
        controls.Enable();
    }
    
    private void OnDisable()
    {
        controls.Disable();
    }
    #endregion

    #region Phone Panels Button Controls
    #region Phone Panels
    /// <summary>
    /// Each panel button brings its panel to local origin, parks the other two at local y -800,
    /// plays the r1 sound, and moves focus to the panel's first button if paused. Update sets the
    /// page flags itself before calling these; invoking one directly leaves the flags as they were.
    /// </summary>
    public void ProfilePanelButton()
    {
        OpenPoneMenu();
        am.r1Button();
        //  Move to the phone up
        profilePanel.transform.localPosition = new Vector3(0f, 0f, 0f);
        messagePanel.transform.localPosition = new Vector3(0f, -800f, 0f);
        settingPanel.transform.localPosition = new Vector3(0f, -800f, 0f);
    }
    
    public void MessagePanelButton()
    {
        OpenCallMenu();
        am.r1Button();
        //  Move to the phone up
        profilePanel.transform.localPosition = new Vector3(0f, -800f, 0f);
        messagePanel.transform.localPosition = new Vector3(0f, 0f, 0f);
        settingPanel.transform.localPosition = new Vector3(0f, -800f, 0f);
    }
    
    public void SettingsPanelButton()
    {
        OpenSettingsMenu();
        am.r1Button();
        //  Move to the phone up
        profilePanel.transform.localPosition = new Vector3(0f, -800f, 0f);
        messagePanel.transform.localPosition = new Vector3(0f, -800f, 0f);
        settingPanel.transform.localPosition = new Vector3(0f, 0f, 0f);
    }
    #endregion
    #endregion

    
    /// <summary>
    /// Lazy lookup: the first access finds a GameManager in the scene and caches it. The cached
    /// object need not be the caller, so with several GameManagers it may point at another one.
    /// Once the cached object is destroyed, Unity's overloaded null check makes the next access
    /// search again.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<GameManager>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Found by name (UIContinue) in Start and hidden by FreezePlayer.
    /// </summary>
    private Image UItexture;

    #region Materials Set MATS
    
    // Red Level
    public int RedMaterialCounter
    {
        get => redMaterial;
        // The field takes the assigned value, but the stored redMaterialTemp count grows by
        // exactly one per assignment whatever the value, and the text finishes showing that count.
        // Example: with redMaterialTemp at 2, assigning 5 leaves redMaterial at 5, stores 3 and
        // shows 3.
        set
        {
            // The sound, button and image run on every assignment, including an assignment of 0.
            am.pickUp2();
            redMaterial = value;
            SpinnerTxtRed.text = value.ToString();
            redMatButton.SetActive(true);
            redMatImage.SetActive(true);
            SpinnerTxtRed.text = redMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("redMaterialTemp", SaveManager.GetInt("redMaterialTemp", 0) + 1 );
                SpinnerTxtRed.text = SaveManager.GetInt("redMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("redMaterialTemp", PlayerPrefs.GetInt("redMaterialTemp") + 1 );
                SpinnerTxtRed.text = PlayerPrefs.GetInt("redMaterialTemp").ToString();
            }
        }
    }
    
    // Yellow Level
    public int YellowMaterialCounter
    {
        get => yellowMaterial;
        // Same pattern as RedMaterialCounter, counting in yellowMaterialTemp and revealing
        // yelMatImage.
        set
        {
            am.pickUp2();
            yellowMaterial = value;
            SpinnerTxtYellow.text = value.ToString();
            yellowMatButton.SetActive(true);
            yelMatImage.SetActive(true);
            SpinnerTxtYellow.text = yellowMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("yellowMaterialTemp", SaveManager.GetInt("yellowMaterialTemp", 0) + 1 );
                SpinnerTxtYellow.text = SaveManager.GetInt("yellowMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("yellowMaterialTemp", PlayerPrefs.GetInt("yellowMaterialTemp") + 1 );
                SpinnerTxtYellow.text = PlayerPrefs.GetInt("yellowMaterialTemp").ToString();
            }
        }
    }

    // Green Level
    public int GreenMaterialCounter
    {
        get => greenMaterial;
        // Same pattern, counting in greenMaterialTemp.
        set
        {
            am.pickUp2();
            greenMaterial = value;
            SpinnerTxtGreen.text = value.ToString();
            greenMatButton.SetActive(true);
            greenMatImage.SetActive(true);
            SpinnerTxtGreen.text = greenMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("greenMaterialTemp", SaveManager.GetInt("greenMaterialTemp", 0) + 1 );
                SpinnerTxtGreen.text = SaveManager.GetInt("greenMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("greenMaterialTemp", PlayerPrefs.GetInt("greenMaterialTemp") + 1 );
                SpinnerTxtGreen.text = PlayerPrefs.GetInt("greenMaterialTemp").ToString();
            }
        }
    }
    
    // Black Level
    public int BlackMaterialCounter
    {
        get => blackMaterial;
        // Same pattern, counting in blackMaterialTemp.
        set
        {
            am.pickUp2();
            blackMaterial = value;
            SpinnerTxtBlack.text = value.ToString();
            blackMatButton.SetActive(true);
            blackMatImage.SetActive(true);
            SpinnerTxtBlack.text = blackMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("blackMaterialTemp", SaveManager.GetInt("blackMaterialTemp", 0) + 1 );
                SpinnerTxtBlack.text = SaveManager.GetInt("blackMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("blackMaterialTemp", PlayerPrefs.GetInt("blackMaterialTemp") + 1 );
                SpinnerTxtBlack.text = PlayerPrefs.GetInt("blackMaterialTemp").ToString();
            }
        }
    }
    // Bronze Level
    public int BronzeMaterialCounter
    {
        get => bronzeMaterial;
        // Same pattern, counting in bronzeMaterialTemp.
        set
        {
            am.pickUp2();
            bronzeMaterial = value;
            SpinnerTxtBronze.text = value.ToString();
            bronzeMatButton.SetActive(true);
            bronzeMatImage.SetActive(true);
            SpinnerTxtBronze.text = bronzeMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("bronzeMaterialTemp", SaveManager.GetInt("bronzeMaterialTemp", 0) + 1 );
                SpinnerTxtBronze.text = SaveManager.GetInt("bronzeMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("bronzeMaterialTemp", PlayerPrefs.GetInt("bronzeMaterialTemp") + 1 );
                SpinnerTxtBronze.text = PlayerPrefs.GetInt("bronzeMaterialTemp").ToString();
            }
        }
    }

    // Weapon Test

    public int WeaponMaterialCounter
    {
        get => weaponMaterial;
        // Same pattern with a different pickup sound. It counts in weaponMaterialTemp and reveals
        // the blueprint image.
        set
        {
            am.pickUp3();
            weaponMaterial = value;
            WeaponText.text = value.ToString();
            weaponMatButton.SetActive(true);
            bluePrintMatImage.SetActive(true);
            WeaponText.text = weaponMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("weaponMaterialTemp", SaveManager.GetInt("weaponMaterialTemp", 0) + 1 );
                WeaponText.text = SaveManager.GetInt("weaponMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("weaponMaterialTemp", PlayerPrefs.GetInt("weaponMaterialTemp") + 1 );
                WeaponText.text = PlayerPrefs.GetInt("weaponMaterialTemp").ToString();
            }
        }
    }
    #endregion

    #region Materials Set Collections ITEMS
    
        // Lvl Card
        public int LevelCardCounter
        {
            get => lvlCard;
            // Each assignment adds one to lvlCardTemp, which Update turns into the levelCard flags
            // on the next frame. The first assignment therefore unlocks phone paging and hides the
            // no-SIM image.
            set
            {
                am.pickUp3();
                lvlCard = value;
                lvlCardText.text = value.ToString();
                lvlCardText.text = lvlCard.ToString();
                
                if (nintendoSwitch)
                {
                    SaveManager.SetInt("lvlCardTemp", SaveManager.GetInt("lvlCardTemp", 0) + 1 );
                    lvlCardText.text = SaveManager.GetInt("lvlCardTemp", 0).ToString();
                }
                else if (!nintendoSwitch)
                {
                    PlayerPrefs.SetInt("lvlCardTemp", PlayerPrefs.GetInt("lvlCardTemp") + 1 );
                    lvlCardText.text = PlayerPrefs.GetInt("lvlCardTemp").ToString();
                }
            }
        }
    
        // Hand Gun Bullet Item PICK UP 
        public int HandGunBulletCounter
        {
            get => handGunBullet;
            // Adds one to handGunBulletTemp per assignment whatever the value. minusHandGunBullet
            // takes one from the same key, so after either call the text shows the stored count.
            set
            {
                am.pickUpPackage();
                handGunBullet = value;
                handGunBulletText.text = value.ToString();
                equipTheBulletx6.SetActive(true);
                handGunBullImage.SetActive(true);
                handGunBulletText.text = handGunBullet.ToString();
                if (nintendoSwitch)
                {
                    SaveManager.SetInt("handGunBulletTemp", SaveManager.GetInt("handGunBulletTemp", 0) + 1 );
                    handGunBulletText.text = SaveManager.GetInt("handGunBulletTemp", 0).ToString();
                }
                else if (!nintendoSwitch)
                {
                    PlayerPrefs.SetInt("handGunBulletTemp", PlayerPrefs.GetInt("handGunBulletTemp") + 1 );
                    handGunBulletText.text = PlayerPrefs.GetInt("handGunBulletTemp").ToString();
                }
            }
        }
        
        // Shoot Gun Bullet Item PICK UP 
        public int ShootGunBulletCounter
        {
            get => shootGunBullet;
            // Same pattern, counting in shootGunBulletTemp, which minusShootGunBullet lowers.
            set
            {
                am.pickUpShootgun();
                shootGunBullet = value;
                shootGunBulletText.text = value.ToString();
                equipTheBulletx4.SetActive(true);
                shotGunBullmage.SetActive(true);
                shootGunBulletText.text = shootGunBullet.ToString();
                if (nintendoSwitch)
                {
                    SaveManager.SetInt("shootGunBulletTemp", SaveManager.GetInt("shootGunBulletTemp", 0) + 1 );
                    shootGunBulletText.text = SaveManager.GetInt("shootGunBulletTemp", 0).ToString();
                }
                else if (!nintendoSwitch)
                {
                    PlayerPrefs.SetInt("shootGunBulletTemp", PlayerPrefs.GetInt("shootGunBulletTemp") + 1 );
                    shootGunBulletText.text = PlayerPrefs.GetInt("shootGunBulletTemp").ToString();
                }
            }
        }
        
        // Rifle Item PICK UP 
        public int RifleBulletCounter
        {
            get => rifleBullet;
            // Same pattern, counting in rifleBulletTemp, which minusRifleBullet lowers.
            set
            {
                am.pickUpPackage();
                rifleBullet = value;
                rifleBulletText.text = value.ToString();
                equipTheBulletx12.SetActive(true);
                rifleBullImage.SetActive(true);
                rifleBulletText.text = rifleBullet.ToString();
                if (nintendoSwitch)
                {
                    SaveManager.SetInt("rifleBulletTemp", SaveManager.GetInt("rifleBulletTemp", 0) + 1 );
                    rifleBulletText.text = SaveManager.GetInt("rifleBulletTemp", 0).ToString();
                }
                else if (!nintendoSwitch)
                {
                    PlayerPrefs.SetInt("rifleBulletTemp", PlayerPrefs.GetInt("rifleBulletTemp") + 1 );
                    rifleBulletText.text = PlayerPrefs.GetInt("rifleBulletTemp").ToString();
                }
            }
        }  
        
        // Silencer SILENCER PICK UP
        public int SilencerCounter
        {
            get => silencerMaterial;
            // Each assignment adds one to silencerMaterialTemp. From the next frame Update marks
            // the silencer ready, and EquipTheSilencer can succeed while the handgun is selected.
            set
            {
                am.pickUpBullet();
                silencerMaterial = value;
                silencerText.text = value.ToString();
                subMenuSilencer.SetActive(true);
                silencerImage.SetActive(true);
                silencerText.text = silencerMaterial.ToString();
                if (nintendoSwitch)
                {
                    SaveManager.SetInt("silencerMaterialTemp", SaveManager.GetInt("silencerMaterialTemp", 0) + 1 );
                    silencerText.text = SaveManager.GetInt("silencerMaterialTemp", 0).ToString();
                }
                else if (!nintendoSwitch)
                {
                    PlayerPrefs.SetInt("silencerMaterialTemp", PlayerPrefs.GetInt("silencerMaterialTemp") + 1 );
                    silencerText.text = PlayerPrefs.GetInt("silencerMaterialTemp").ToString();
                }
            }
        }
        
        // Needle in - NEEDLE PICK UP
        public int NeedleCounter
        {
            get => needleMaterial;
            // Adds one to needleMaterialTemp. That enables the use-needle button on the next
            // Update, and UseHealthKit spends it.
            set
            {
                am.pickUp2();
                needleMaterial = value;
                needleText.text = value.ToString();
                needleInfo.SetActive(true);
                needleImage.SetActive(true);
                needleText.text = needleMaterial.ToString();
                if (nintendoSwitch)
                {
                    SaveManager.SetInt("needleMaterialTemp", SaveManager.GetInt("needleMaterialTemp", 0) + 1 );
                    needleText.text = SaveManager.GetInt("needleMaterialTemp", 0).ToString();
                }
                else if (!nintendoSwitch)
                {
                    PlayerPrefs.SetInt("needleMaterialTemp", PlayerPrefs.GetInt("needleMaterialTemp") + 1 );
                    needleText.text = PlayerPrefs.GetInt("needleMaterialTemp").ToString();
                }
            }
        }
    
        // Antivirus USB In - USB PICK UP
        public int USBCounter
        {
            get => usbMaterial;
            // Reveals the USB equip entry and image, and adds one to usbMaterialTemp.
            set
            {
                am.pickUp3();
                usbMaterial = value;
                usbText.text = value.ToString();
                equipTheUSB.SetActive(true);
                usbImage.SetActive(true);
                usbText.text = usbMaterial.ToString();
                if (nintendoSwitch)
                {
                    SaveManager.SetInt("usbMaterialTemp", SaveManager.GetInt("usbMaterialTemp", 0) + 1 );
                    usbText.text = SaveManager.GetInt("usbMaterialTemp", 0).ToString();
                }
                else if (!nintendoSwitch)
                {
                    PlayerPrefs.SetInt("usbMaterialTemp", PlayerPrefs.GetInt("usbMaterialTemp") + 1 );
                    usbText.text = PlayerPrefs.GetInt("usbMaterialTemp").ToString();
                }
            }
        }
    
    #endregion
   
    
    #region Equip Materials  WEAPONS
    
    // Knife Material
    public int KnifeCounter
    {
        get => knifeMaterial;
        // Opens the knife equip gate before anything else, then follows the usual pattern with
        // knifeMaterialTemp. The gate opens even when the assigned value is 0.
        set
        {
            _canEquipKnife = true;
            am.equipKnife();
            knifeMaterial = value;
            knifeTxt.text = value.ToString();
            knifeImage.SetActive(true);
            knifeTxt.text = knifeMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("knifeMaterialTemp", SaveManager.GetInt("knifeMaterialTemp", 0) + 1 );
                knifeTxt.text = SaveManager.GetInt("knifeMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("knifeMaterialTemp", PlayerPrefs.GetInt("knifeMaterialTemp") + 1 );
                knifeTxt.text = PlayerPrefs.GetInt("knifeMaterialTemp").ToString();
            }
        }
    }
    
    // Hand Gun Material
    public int HandGunCounter
    {
        get => handGunMaterial;
        // Opens the handgun gate, then counts in handGunMaterialTemp.
        set
        {
            _canEquipHandGun = true;
            am.pickUpBullet();
            handGunMaterial = value;
            handGunTxt.text = value.ToString();
            handGunImage.SetActive(true);
            handGunTxt.text = handGunMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("handGunMaterialTemp", SaveManager.GetInt("handGunMaterialTemp", 0) + 1 );
                handGunTxt.text = SaveManager.GetInt("handGunMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("handGunMaterialTemp", PlayerPrefs.GetInt("handGunMaterialTemp") + 1 );
                handGunTxt.text = PlayerPrefs.GetInt("handGunMaterialTemp").ToString();
            }
        }
    }
    
    // Shoot Gun PICK UP
    public int ShootGunCounter
    {
        get => shootGunMaterial;
        // Opens the shotgun gate, then counts in shootGunMaterialTemp.
        set
        {
            _canEquipShotGun = true;
            am.pickUpShootgun();
            shootGunMaterial = value;
            shootGunTxt.text = value.ToString();
            shotGunImage.SetActive(true);
            shootGunTxt.text = shootGunMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("shootGunMaterialTemp", SaveManager.GetInt("shootGunMaterialTemp", 0) + 1 );
                shootGunTxt.text = SaveManager.GetInt("shootGunMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("shootGunMaterialTemp", PlayerPrefs.GetInt("shootGunMaterialTemp") + 1 );
                shootGunTxt.text = PlayerPrefs.GetInt("shootGunMaterialTemp").ToString();
            }
        }
    }
    
    // Rifle Material
    public int RifleCounter
    {
        get => rifleMaterial;
        // Opens the rifle gate, then counts in rifleMaterialTemp.
        set
        {
            _canEquipRifle = true;
            am.pickUpBullet();
            rifleMaterial = value;
            rifleTxt.text = value.ToString();
            rifleImage.SetActive(true);
            rifleTxt.text = rifleMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("rifleMaterialTemp", SaveManager.GetInt("rifleMaterialTemp", 0) + 1 );
                rifleTxt.text = SaveManager.GetInt("rifleMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("rifleMaterialTemp", PlayerPrefs.GetInt("rifleMaterialTemp") + 1 );
                rifleTxt.text = PlayerPrefs.GetInt("rifleMaterialTemp").ToString();
            }
        }
    }
    #endregion
    
    #region Puzzles Setup
    // Puzzle 1
    public int Puzzle1Counter 
    {
        get => puzzle1;
        // Reveals the puzzle button through Instance rather than this object. With more than one
        // GameManager, the button on the found instance is the one shown. The puzzle2 to puzzle6
        // setters do the same.
        set
        {
            am.flipCoin();
            puzzle1 = value;
            puzzleTxt1.text = value.ToString();
            Instance.puzzlebutton1.SetActive(true);
            puzz1Image.SetActive(true);
            puzzleTxt1.text = puzzle1.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("puzzle1Temp", SaveManager.GetInt("puzzle1Temp", 0) + 1 );
                puzzleTxt1.text = SaveManager.GetInt("puzzle1Temp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("puzzle1Temp", PlayerPrefs.GetInt("puzzle1Temp") + 1 );
                puzzleTxt1.text = PlayerPrefs.GetInt("puzzle1Temp").ToString();
            }
        }
    }

    // Puzzle 2
    
    public int Puzzle2Counter 
    {
        get => puzzle2;
        // Each assignment advances puzzle2Temp by one, and Update uses that count to step the
        // crystals. With openAsk false, three assignments reveal all three crystals and enable the
        // finished button.
        set
        {
            am.pickUpBullet();
            puzzle2 = value;
            puzzleTxt2.text = value.ToString();
            Instance.puzzlebutton2.SetActive(true);
            puzz2Image.SetActive(true);
            puzzleTxt2.text = puzzle2.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("puzzle2Temp", SaveManager.GetInt("puzzle2Temp", 0) + 1 );
                puzzleTxt2.text = SaveManager.GetInt("puzzle2Temp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("puzzle2Temp", PlayerPrefs.GetInt("puzzle2Temp") + 1 );
                puzzleTxt2.text = PlayerPrefs.GetInt("puzzle2Temp").ToString();
            }
        }
    }

    // Puzzle 3
    
    public int Puzzle3Counter //Puzzle3
    {
        get => puzzle3;
        // Same pattern, counting in puzzle3Temp.
        set
        {
            am.pickUp3();
            puzzle3 = value;
            puzzleTxt3.text = value.ToString();
            Instance.puzzlebutton3.SetActive(true);
            puzz3Image.SetActive(true);
            puzzleTxt3.text = puzzle3.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("puzzle3Temp", SaveManager.GetInt("puzzle3Temp", 0) + 1 );
                puzzleTxt3.text = SaveManager.GetInt("puzzle3Temp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("puzzle3Temp", PlayerPrefs.GetInt("puzzle3Temp") + 1 );
                puzzleTxt3.text = PlayerPrefs.GetInt("puzzle3Temp").ToString();
            }
        }
    }
    
    // Puzzle 4
    
    public int Puzzle4Counter //Puzzle4
    {
        get => puzzle4;
        // Same pattern, counting in puzzle4Temp.
        set
        {
            am.pickUp3();
            puzzle4 = value;
            puzzleTxt4.text = value.ToString();
            Instance.puzzlebutton4.SetActive(true);
            puzz4Image.SetActive(true);
            puzzleTxt4.text = puzzle4.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("puzzle4Temp", SaveManager.GetInt("puzzle4Temp", 0) + 1 );
                puzzleTxt4.text = SaveManager.GetInt("puzzle4Temp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("puzzle4Temp", PlayerPrefs.GetInt("puzzle4Temp") + 1 );
                puzzleTxt4.text = PlayerPrefs.GetInt("puzzle4Temp").ToString();
            }
        }
    }
    
    // Puzzle 5
    
    public int Puzzle5Counter //Puzzle5
    {
        get => puzzle5;
        // Each assignment advances puzzle5Temp. After the second, the combine button is enabled on
        // the next frame; after the third, both lab keys are hidden.
        set
        {
            am.pickUp3();
            puzzle5 = value;
            puzzleTxt5.text = value.ToString();
            Instance.puzzlebutton5.SetActive(true);
            puzz5Image.SetActive(true);
            puzzleTxt5.text = puzzle5.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("puzzle5Temp", SaveManager.GetInt("puzzle5Temp", 0) + 1 );
                puzzleTxt5.text = SaveManager.GetInt("puzzle5Temp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("puzzle5Temp", PlayerPrefs.GetInt("puzzle5Temp") + 1 );
                puzzleTxt5.text = PlayerPrefs.GetInt("puzzle5Temp").ToString();
            }
        }
    }
    
    // Puzzle 6
    
    public int Puzzle6Counter //Puzzle6
    {
        get => puzzle6;
        // Each assignment advances puzzle6Temp. From the seventh on, Update moves the puzzle 6
        // text to local x -1600.
        set
        {
            am.pickUpBullet();
            puzzle6 = value;
            puzzleTxt6.text = value.ToString();
            Instance.puzzlebutton6.SetActive(true);
            puzz6Image.SetActive(true);
            puzzleTxt6.text = puzzle6.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("puzzle6Temp", SaveManager.GetInt("puzzle6Temp", 0) + 1 );
                puzzleTxt6.text = SaveManager.GetInt("puzzle6Temp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("puzzle6Temp", PlayerPrefs.GetInt("puzzle6Temp") + 1 );
                puzzleTxt6.text = PlayerPrefs.GetInt("puzzle6Temp").ToString();
            }
        }
    }
    #endregion

    #region Trophies SetUP    
    // Story Counter
    
    public int StoryProgressCounter
    {
        get => storyMaterial;
        // The trophy counters use the same one-per-assignment storage pattern but play no sound
        // and reveal nothing.
        set
        {
            storyMaterial = value;
            trophyStoryTxt.text = value.ToString();
            trophyStoryTxt.text = storyMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("storyMaterialTemp", SaveManager.GetInt("storyMaterialTemp", 0) + 1 );
                trophyStoryTxt.text = SaveManager.GetInt("storyMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("storyMaterialTemp", PlayerPrefs.GetInt("storyMaterialTemp") + 1 );
                trophyStoryTxt.text = PlayerPrefs.GetInt("storyMaterialTemp").ToString();
            }
        }
    }

    // Get the Weapon Counter

    public int WeaponMasterCounter
    {
        get => weaponMasterMaterial;
        // Counts in weaponMasterMaterialTemp.
        set
        {
            weaponMasterMaterial = value;
            trophyweaponTxt.text = value.ToString();
            trophyweaponTxt.text = weaponMasterMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("weaponMasterMaterialTemp", SaveManager.GetInt("weaponMasterMaterialTemp", 0) + 1 );
                trophyweaponTxt.text = SaveManager.GetInt("weaponMasterMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("weaponMasterMaterialTemp", PlayerPrefs.GetInt("weaponMasterMaterialTemp") + 1 );
                trophyweaponTxt.text = PlayerPrefs.GetInt("weaponMasterMaterialTemp").ToString();
            }
        }
    }
    
    // Get Zombie Kill Counter
    
    public int ZombieKillerCounter
    {
        get => zombieKillerMaterial;
        // Counts in zombieKillerMaterialTemp.
        set
        {
            zombieKillerMaterial = value;
            trophyzombieTxt.text = value.ToString();
            trophyzombieTxt.text = zombieKillerMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("zombieKillerMaterialTemp", SaveManager.GetInt("zombieKillerMaterialTemp", 0) + 1 );
                trophyzombieTxt.text = SaveManager.GetInt("zombieKillerMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("zombieKillerMaterialTemp", PlayerPrefs.GetInt("zombieKillerMaterialTemp") + 1 );
                trophyzombieTxt.text = PlayerPrefs.GetInt("zombieKillerMaterialTemp").ToString();
            }
        }
    }

    // Get 666 kills
    
    public int SplatterCounter
    {
        get => splatterMaterial;
        // Counts in splatterMaterialTemp.
        set
        {
            splatterMaterial = value;
            trophysplatterTxt.text = value.ToString();
            trophysplatterTxt.text = splatterMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("splatterMaterialTemp", SaveManager.GetInt("splatterMaterialTemp", 0) + 1 );
                trophysplatterTxt.text = SaveManager.GetInt("splatterMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("splatterMaterialTemp", PlayerPrefs.GetInt("splatterMaterialTemp") + 1 );
                trophysplatterTxt.text = PlayerPrefs.GetInt("splatterMaterialTemp").ToString();
            }
        }
    }
    
    // Get Looter Chest
    
    public int LooterCounter
    {
        get => looterMaterial;
        // Counts in looterMaterialTemp.
        set
        {
            looterMaterial = value;
            trophylooterTxt.text = value.ToString();
            trophylooterTxt.text = looterMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("looterMaterialTemp", SaveManager.GetInt("looterMaterialTemp", 0) + 1 );
                trophylooterTxt.text = SaveManager.GetInt("looterMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("looterMaterialTemp", PlayerPrefs.GetInt("looterMaterialTemp") + 1 );
                trophylooterTxt.text = PlayerPrefs.GetInt("looterMaterialTemp").ToString();
            }
        }
    }

    // Get Puzzle brain
    public int PuzzleBrainCounter
    {
        get => puzzleBrainMaterial;
        // Counts in puzzleBrainMaterialTemp.
        set
        {
            puzzleBrainMaterial = value;
            trophypuzzleTxt.text = value.ToString();
            trophypuzzleTxt.text = puzzleBrainMaterial.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("puzzleBrainMaterialTemp", SaveManager.GetInt("puzzleBrainMaterialTemp", 0) + 1 );
                trophypuzzleTxt.text = SaveManager.GetInt("puzzleBrainMaterialTemp", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("puzzleBrainMaterialTemp", PlayerPrefs.GetInt("puzzleBrainMaterialTemp") + 1 );
                trophypuzzleTxt.text = PlayerPrefs.GetInt("puzzleBrainMaterialTemp").ToString();
            }
        }
    }
    #endregion

    #region Phone Message Select SETUP

    // Jill Text
    
    public int JillTextCounter
    {
        get => messageJill;
        // Increments the same messageJill key that LoadMats restores from, then shows the stored
        // count.
        set
        {
            messageJill = value;
            jillTxt.text = value.ToString();
            jillTxt.text = messageJill.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("messageJill", SaveManager.GetInt("messageJill", 0) + 1 );
                jillTxt.text = SaveManager.GetInt("messageJill", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("messageJill", PlayerPrefs.GetInt("messageJill") + 1 );
                jillTxt.text = PlayerPrefs.GetInt("messageJill").ToString();
            }
        }
    }

    // Nanny Text
    public int NannyTextCounter
    {
        get => messageNanny;
        // Increments the messageNanny key that LoadMats restores from.
        set
        {
            messageNanny = value;
            nannyTxt.text = value.ToString();
            nannyTxt.text = messageNanny.ToString();
            if (nintendoSwitch)
            {
                SaveManager.SetInt("messageNanny", SaveManager.GetInt("messageNanny", 0) + 1 );
                nannyTxt.text = SaveManager.GetInt("messageNanny", 0).ToString();
            }
            else if (!nintendoSwitch)
            {
                PlayerPrefs.SetInt("messageNanny", PlayerPrefs.GetInt("messageNanny") + 1 );
                nannyTxt.text = PlayerPrefs.GetInt("messageNanny").ToString();
            }
        }
    }

    #endregion
    
    #region Equip System SETUP
    #region Hand Weapons Setup
    
    /// <summary>
    /// With the gate open, switches the player flags and every weapon sprite to the knife and
    /// removes the silencer. Otherwise only the error sound plays and nothing changes. Clearing
    /// handGun is what makes EquipTheSilencer refuse until EquipGun runs again.
    /// </summary>
    public void EquipKnife()
    {
        if (_canEquipKnife)
        {
            am.equipKnife();
            knife = true;
            handGun = false;
            _player.gotKnife = true;
            _player.gotHandGun = false;
            _player.gotShootGun = false;
            _player.gotRifle = false;
            knifeSprite.enabled = true;
            handGunSprite.enabled = false;
            silencerEquiped = false;
            silencerSprite.enabled = false;
            shootgunSprite.enabled = false;
            rifleSprite.enabled = false;
            knifeCornerSprite.enabled = true;
            handGunCornerSprite.enabled = false;
            silencerCornerSprite.enabled = false;
            shotGunCornerSprite.enabled = false;
            rifleCornerSprite.enabled = false;
            
            NonEquipTheSilencer();
        }
        else 
        {
            am.errorSound();
        }
    }
    
    /// <summary>
    /// Selects the handgun for the player and sprites but leaves silencer state alone, so a
    /// silencer that is already equipped stays visible. Setting handGun true is the precondition
    /// EquipTheSilencer checks.
    /// </summary>
    public void EquipGun()
    {
        if (_canEquipHandGun)
        {
            am.equipGun();
            handGun = true;
            _player.gotKnife = false;
            _player.gotHandGun = true;
            _player.gotShootGun = false;
            _player.gotRifle = false;
            knifeSprite.enabled = false;
            handGunSprite.enabled = true;
            shootgunSprite.enabled = false;
            rifleSprite.enabled = false;
            knifeCornerSprite.enabled = false;
            handGunCornerSprite.enabled = true;
            shotGunCornerSprite.enabled = false;
            rifleCornerSprite.enabled = false;
        }
        else
        {
            am.errorSound();
        }
    }
    
    /// <summary>
    /// Succeeds only when the stored silencer count is at least 1, handGun is true, and the
    /// equipHandGun button is assigned; otherwise the error sound plays. Equipping does not spend a
    /// silencer; minusSilencer does that separately.
    /// </summary>
    public void EquipTheSilencer()
    {
        if (nintendoSwitch)
        {
            if (SaveManager.GetInt("silencerMaterialTemp", 0) >= 1 && handGun && equipHandGun != null)
            {
                am.equipSilencer();
                silencerEquiped = true;
                silencerSprite.enabled = true;
                silencerCornerSprite.enabled = true;
                silencerSmallSprite.enabled = true;
            }
            else
            {
                am.errorSound();
            }
        }
        else if (!nintendoSwitch)
        {
            if (PlayerPrefs.GetInt("silencerMaterialTemp") >= 1 && handGun && equipHandGun != null)
            {
                am.equipSilencer();
                silencerEquiped = true;
                silencerSprite.enabled = true;
                silencerCornerSprite.enabled = true;
                silencerSmallSprite.enabled = true;
            }
            else
            {
                am.errorSound();
            }
        }
        
        
    }
    
    /// <summary>
    /// Moves focus to the needle menu button (if paused), takes one needle from needleMaterialTemp
    /// and heals by healthKit. No count check happens here; Update disables equipUseNeedle when the
    /// count is zero or less. Called at 0, the stored count becomes -1.
    /// </summary>
    public void UseHealthKit()
    {
        EnterNeedleMenu();
        if (nintendoSwitch)
        {
            SaveManager.SetInt("needleMaterialTemp", SaveManager.GetInt("needleMaterialTemp", 0) - 1 );
            needleText.text = SaveManager.GetInt("needleMaterialTemp", 0).ToString();
            _playerStatus.AdjustHealth(healthKit);
        }
        else if (!nintendoSwitch)
        {
            PlayerPrefs.SetInt("needleMaterialTemp", PlayerPrefs.GetInt("needleMaterialTemp") - 1 );
            needleText.text = PlayerPrefs.GetInt("needleMaterialTemp").ToString();
            _playerStatus.AdjustHealth(healthKit);
        }
        
    }
    
    /// <summary>
    /// Hides all three silencer sprites and clears silencerEquiped without touching the stored
    /// count, so the silencer can be equipped again later.
    /// </summary>
    public void NonEquipTheSilencer()
    {
        silencerEquiped = false;
        silencerSprite.enabled = false;
        silencerCornerSprite.enabled = false;
        silencerSmallSprite.enabled = false;
    }
    
    /// <summary>
    /// Same switch as EquipKnife but to the shotgun. Clearing handGun blocks EquipTheSilencer until
    /// EquipGun runs again.
    /// </summary>
    public void EquipShootGun()
    {
        if (_canEquipShotGun)
        {
            am.equipGun();
            shootgun = true;
            handGun = false;
            _player.gotKnife = false;
            _player.gotHandGun = false;
            _player.gotShootGun = true;
            _player.gotRifle = false;
            knifeSprite.enabled = false;
            handGunSprite.enabled = false;
            silencerEquiped = false;
            silencerSprite.enabled = false;
            shootgunSprite.enabled = true;
            rifleSprite.enabled = false;
            knifeCornerSprite.enabled = false;
            handGunCornerSprite.enabled = false;
            silencerCornerSprite.enabled = false;
            shotGunCornerSprite.enabled = true;
            rifleCornerSprite.enabled = false;
            
            NonEquipTheSilencer();
        }
        else 
        {
            am.errorSound();
        }
    }

    /// <summary>
    /// Same switch to the rifle, also clearing handGun and removing the silencer.
    /// </summary>
    public void EquipRifle()
    {
        if (_canEquipRifle)
        {
            am.equipGun();
            rifle = true;
            handGun = false;
            _player.gotKnife = false;
            _player.gotHandGun = false;
            _player.gotShootGun = false;
            _player.gotRifle = true;
            knifeSprite.enabled = false;
            handGunSprite.enabled = false;
            silencerEquiped = false;
            silencerSprite.enabled = false;
            shootgunSprite.enabled = false;
            rifleSprite.enabled = true;
            knifeCornerSprite.enabled = false;
            handGunCornerSprite.enabled = false;
            silencerCornerSprite.enabled = false;
            shotGunCornerSprite.enabled = false;
            rifleCornerSprite.enabled = true;
            
            NonEquipTheSilencer();
        }
        else
        {
            am.errorSound();
        }
    }

    #endregion
   
    #region Bullet Cart Minus

    /// <summary>
    /// Switches puzzle 2 into take-key mode from the next Update; no method in this class sets
    /// openAsk back to false.
    /// </summary>
    public void openModeAsk()
    {
        openAsk = true;
    }

    /// <summary>
    /// From the next Update, hides whichever lab keys puzzle5Temp would otherwise show.
    /// </summary>
    public void openlabKey()
    {
        openLAB = true;
    }
    /// <summary>
    /// Takes one from handGunBulletTemp and shows the new count. A count of 0 becomes -1, as
    /// nothing here limits it.
    /// </summary>
    public void minusHandGunBullet()
    {
        if (nintendoSwitch)
        {
            SaveManager.SetInt("handGunBulletTemp", SaveManager.GetInt("handGunBulletTemp", 0) - 1 );
            handGunBulletText.text = SaveManager.GetInt("handGunBulletTemp", 0).ToString();
        }
        else if (!nintendoSwitch)
        {
            PlayerPrefs.SetInt("handGunBulletTemp", PlayerPrefs.GetInt("handGunBulletTemp") - 1 );
            handGunBulletText.text = PlayerPrefs.GetInt("handGunBulletTemp").ToString();
        }
    }
    /// <summary>
    /// Takes one from shootGunBulletTemp and shows the result; no lower limit is applied.
    /// </summary>
    public void minusShootGunBullet()
    {
        if (nintendoSwitch)
        {
            SaveManager.SetInt("shootGunBulletTemp", SaveManager.GetInt("shootGunBulletTemp", 0) - 1 );
            shootGunBulletText.text = SaveManager.GetInt("shootGunBulletTemp", 0).ToString();
        }
        else if (!nintendoSwitch)
        {
            PlayerPrefs.SetInt("shootGunBulletTemp", PlayerPrefs.GetInt("shootGunBulletTemp") - 1 );
            shootGunBulletText.text = PlayerPrefs.GetInt("shootGunBulletTemp").ToString();
        }
        
    }
    
    /// <summary>
    /// Takes one from rifleBulletTemp and shows the result; no lower limit is applied.
    /// </summary>
    public void minusRifleBullet()
    {
        if (nintendoSwitch)
        {
            SaveManager.SetInt("rifleBulletTemp", SaveManager.GetInt("rifleBulletTemp", 0) - 1 );
            rifleBulletText.text = SaveManager.GetInt("rifleBulletTemp", 0).ToString();
        }
        else if (!nintendoSwitch)
        {
            
            PlayerPrefs.SetInt("rifleBulletTemp", PlayerPrefs.GetInt("rifleBulletTemp") - 1 );
            rifleBulletText.text = PlayerPrefs.GetInt("rifleBulletTemp").ToString();
        }
    }
    
    /// <summary>
    /// Spends one silencer. When the stored count reaches 0 or less, the next Update unequips the
    /// silencer and hides its submenu.
    /// </summary>
    public void minusSilencer()
    {
        if (nintendoSwitch)
        {
            SaveManager.SetInt("silencerMaterialTemp", SaveManager.GetInt("silencerMaterialTemp", 0) - 1 );
            silencerText.text = SaveManager.GetInt("silencerMaterialTemp", 0).ToString();
        }
        else if (!nintendoSwitch)
        {
            PlayerPrefs.SetInt("silencerMaterialTemp", PlayerPrefs.GetInt("silencerMaterialTemp") - 1 );
            silencerText.text = PlayerPrefs.GetInt("silencerMaterialTemp").ToString();
        }
    }
    #endregion
    #endregion
    
}
