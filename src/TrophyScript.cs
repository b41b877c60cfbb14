/*
 * Fills six progress bars from saved achievement counters, and works only when the Steam API is
 * initialized. Otherwise Awake deactivates the whole GameObject, so Start and Update never run.
 * Start fixes each slider's whole-number range and zeroes it. Update then rereads the counters
 * every frame, from SaveManager on Switch and PlayerPrefs elsewhere, and maps each counter to a
 * stepped slider value through a chain of threshold checks.
 */
using Steamworks;
using UnityEngine;
using UnityEngine.UI;

public class TrophyScript : MonoBehaviour
{
    public Slider storySlider;
    public Slider weaponSlider;
    public Slider zombieSlider;
    public Slider splatterSlider;
    public Slider looterSlider;
    public Slider puzzleSlider;
    /// <summary>
    /// Created in Awake before the Steam check, and enabled or disabled along with the component.
    /// </summary>
    public InputMaster controls;
    public GameManager _gm;

    void Awake()
    {
        controls = new InputMaster();

        // When Steam is not initialized, the GameObject is deactivated, so the slider ranges are
        // never set here and Update never runs.
        if (!SteamManager.Initialized)
        {
            this.gameObject.SetActive(false);
            return;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // GameManager is found by object name, so an object with exactly that name must exist when
        // this Start runs.
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();

        // Story progress is shown one step per counter value, from 0 to 6.
        storySlider.minValue = 0;
        storySlider.maxValue = 6;
        storySlider.wholeNumbers = true;
        storySlider.value = 0;

        // Weapon progress also maps one to one, from 0 to 3.
        weaponSlider.minValue = 0;
        weaponSlider.maxValue = 3;
        weaponSlider.wholeNumbers = true;
        weaponSlider.value = 0;

        // The zombie bar tops out at 12, but Update only sets the steps 0, 4, 8 and 12.
        zombieSlider.minValue = 0;
        zombieSlider.maxValue = 12;
        zombieSlider.wholeNumbers = true;
        zombieSlider.value = 0;

        // The splatter, looter and puzzle bars share a 0 to 20 range and show only the steps 0, 6,
        // 12 and 20.
        splatterSlider.minValue = 0;
        splatterSlider.maxValue = 20;
        splatterSlider.wholeNumbers = true;
        splatterSlider.value = 0;

        looterSlider.minValue = 0;
        looterSlider.maxValue = 20;
        looterSlider.wholeNumbers = true;
        looterSlider.value = 0;

        puzzleSlider.minValue = 0;
        puzzleSlider.maxValue = 20;
        puzzleSlider.wholeNumbers = true;
        // Each zero set here is replaced by the first Update.
        puzzleSlider.value = 0;
    }

    // Update is called once per frame
    void Update()
    {
        //Switch
        if (_gm.nintendoSwitch == true)
        {
            // Each check overwrites the previous one, so the highest threshold reached wins, and
            // the >= 0 test resets the bar first; a negative counter passes no check and leaves
            // the slider as it was.
            if (SaveManager.GetInt("storyMaterialTemp", 0) >= 0)
            {
                storySlider.value = 0;
            }

            if (SaveManager.GetInt("storyMaterialTemp", 0) >= 1)
            {
                storySlider.value = 1;
            }

            if (SaveManager.GetInt("storyMaterialTemp", 0) >= 2)
            {
                storySlider.value = 2;
            }

            if (SaveManager.GetInt("storyMaterialTemp", 0) >= 3)
            {
                storySlider.value = 3;
            }

            if (SaveManager.GetInt("storyMaterialTemp", 0) >= 4)
            {
                storySlider.value = 4;
            }

            if (SaveManager.GetInt("storyMaterialTemp", 0) >= 5)
            {
                storySlider.value = 5;
            }

            if (SaveManager.GetInt("storyMaterialTemp", 0) >= 6)
            {
                storySlider.value = 6;
            }

            if (SaveManager.GetInt("weaponMasterMaterialTemp", 0) >= 0)
            {
                weaponSlider.value = 0;
            }

            if (SaveManager.GetInt("weaponMasterMaterialTemp", 0) >= 1)
            {
                weaponSlider.value = 1;
            }

            if (SaveManager.GetInt("weaponMasterMaterialTemp", 0) >= 2)
            {
                weaponSlider.value = 2;
            }

            if (SaveManager.GetInt("weaponMasterMaterialTemp", 0) >= 3)
            {
                weaponSlider.value = 3;
            }

            // Example: a counter of 10 passes 0, 4 and 8 but not 14, so the bar shows 8; the top
            // step needs 14 yet displays 12.
            if (SaveManager.GetInt("zombieKillerMaterialTemp", 0) >= 0)
            {
                zombieSlider.value = 0;
            }

            if (SaveManager.GetInt("zombieKillerMaterialTemp", 0) >= 4)
            {
                zombieSlider.value = 4;
            }

            if (SaveManager.GetInt("zombieKillerMaterialTemp", 0) >= 8)
            {
                zombieSlider.value = 8;
            }

            if (SaveManager.GetInt("zombieKillerMaterialTemp", 0) >= 14)
            {
                zombieSlider.value = 12;
            }

            // Splatter counters of 0–5, 6–11, 12–21 and 22 or more show 0, 6, 12 and 20.
            if (SaveManager.GetInt("splatterMaterialTemp", 0) >= 0)
            {
                splatterSlider.value = 0;
            }

            if (SaveManager.GetInt("splatterMaterialTemp", 0) >= 6)
            {
                splatterSlider.value = 6;
            }

            if (SaveManager.GetInt("splatterMaterialTemp", 0) >= 12)
            {
                splatterSlider.value = 12;
            }

            if (SaveManager.GetInt("splatterMaterialTemp", 0) >= 22)
            {
                splatterSlider.value = 20;
            }

            // Looter thresholds are larger than the bar values: 15, 30 and 60 show 6, 12 and 20,
            // so a counter of 45 shows 12.
            if (SaveManager.GetInt("looterMaterialTemp", 0) >= 0)
            {
                looterSlider.value = 0;
            }

            if (SaveManager.GetInt("looterMaterialTemp", 0) >= 15)
            {
                looterSlider.value = 6;
            }

            if (SaveManager.GetInt("looterMaterialTemp", 0) >= 30)
            {
                looterSlider.value = 12;
            }

            if (SaveManager.GetInt("looterMaterialTemp", 0) >= 60)
            {
                looterSlider.value = 20;
            }

            // Puzzle counters of 4, 8 and 16 show 6, 12 and 20, so a counter of 7 shows 6.
            if (SaveManager.GetInt("puzzleBrainMaterialTemp", 0) >= 0)
            {
                puzzleSlider.value = 0;
            }

            if (SaveManager.GetInt("puzzleBrainMaterialTemp", 0) >= 4)
            {
                puzzleSlider.value = 6;
            }

            if (SaveManager.GetInt("puzzleBrainMaterialTemp", 0) >= 8)
            {
                puzzleSlider.value = 12;
            }

            if (SaveManager.GetInt("puzzleBrainMaterialTemp", 0) >= 16)
            {
                puzzleSlider.value = 20;
            }
        }
        else if (_gm.nintendoSwitch == false)
        {
            // Same threshold chains read from PlayerPrefs; a missing key returns 0 and gives an
            // empty bar.
            if (PlayerPrefs.GetInt("storyMaterialTemp") >= 0)
            {
                storySlider.value = 0;
            }

            if (PlayerPrefs.GetInt("storyMaterialTemp") >= 1)
            {
                storySlider.value = 1;
            }

            if (PlayerPrefs.GetInt("storyMaterialTemp") >= 2)
            {
                storySlider.value = 2;
            }

            if (PlayerPrefs.GetInt("storyMaterialTemp") >= 3)
            {
                storySlider.value = 3;
            }

            if (PlayerPrefs.GetInt("storyMaterialTemp") >= 4)
            {
                storySlider.value = 4;
            }

            if (PlayerPrefs.GetInt("storyMaterialTemp") >= 5)
            {
                storySlider.value = 5;
            }

            if (PlayerPrefs.GetInt("storyMaterialTemp") >= 6)
            {
                storySlider.value = 6;
            }

            // A weapon counter of 2 shows 2, and anything at or above 3 fills the bar.
            if (PlayerPrefs.GetInt("weaponMasterMaterialTemp") >= 0)
            {
                weaponSlider.value = 0;
            }

            if (PlayerPrefs.GetInt("weaponMasterMaterialTemp") >= 1)
            {
                weaponSlider.value = 1;
            }

            if (PlayerPrefs.GetInt("weaponMasterMaterialTemp") >= 2)
            {
                weaponSlider.value = 2;
            }

            if (PlayerPrefs.GetInt("weaponMasterMaterialTemp") >= 3)
            {
                weaponSlider.value = 3;
            }

            // A zombie counter of 14 or more shows the full 12.
            if (PlayerPrefs.GetInt("zombieKillerMaterialTemp") >= 0)
            {
                zombieSlider.value = 0;
            }

            if (PlayerPrefs.GetInt("zombieKillerMaterialTemp") >= 4)
            {
                zombieSlider.value = 4;
            }

            if (PlayerPrefs.GetInt("zombieKillerMaterialTemp") >= 8)
            {
                zombieSlider.value = 8;
            }

            if (PlayerPrefs.GetInt("zombieKillerMaterialTemp") >= 14)
            {
                zombieSlider.value = 12;
            }

            // A splatter counter of 22 or more fills the bar.
            if (PlayerPrefs.GetInt("splatterMaterialTemp") >= 0)
            {
                splatterSlider.value = 0;
            }

            if (PlayerPrefs.GetInt("splatterMaterialTemp") >= 6)
            {
                splatterSlider.value = 6;
            }

            if (PlayerPrefs.GetInt("splatterMaterialTemp") >= 12)
            {
                splatterSlider.value = 12;
            }

            if (PlayerPrefs.GetInt("splatterMaterialTemp") >= 22)
            {
                splatterSlider.value = 20;
            }

            // A looter counter of 60 or more fills the bar.
            if (PlayerPrefs.GetInt("looterMaterialTemp") >= 0)
            {
                looterSlider.value = 0;
            }

            if (PlayerPrefs.GetInt("looterMaterialTemp") >= 15)
            {
                looterSlider.value = 6;
            }

            if (PlayerPrefs.GetInt("looterMaterialTemp") >= 30)
            {
                looterSlider.value = 12;
            }

            if (PlayerPrefs.GetInt("looterMaterialTemp") >= 60)
            {
                looterSlider.value = 20;
            }

            // A puzzle counter of 16 or more fills the bar.
            if (PlayerPrefs.GetInt("puzzleBrainMaterialTemp") >= 0)
            {
                puzzleSlider.value = 0;
            }

            if (PlayerPrefs.GetInt("puzzleBrainMaterialTemp") >= 4)
            {
                puzzleSlider.value = 6;
            }

            if (PlayerPrefs.GetInt("puzzleBrainMaterialTemp") >= 8)
            {
                puzzleSlider.value = 12;
            }

            if (PlayerPrefs.GetInt("puzzleBrainMaterialTemp") >= 16)
            {
                puzzleSlider.value = 20;
            }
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
}
