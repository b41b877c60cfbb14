/*
 * Runs the start menu, the settings and pop-up panels, new-game setup, language choice and the
 * loading bar of the splash-story scene. Each panel open or close moves the EventSystem selection,
 * so controller or keyboard navigation starts on a set button. The language is kept in four bools
 * here, one per language. Update copies it from GameManager's enggo/japgo/spago/frago flags every
 * frame, and the new-game methods write it back to GameManager and save it under "Language". When
 * _gm.nintendoSwitch is set, saves go through SaveManager; otherwise they go through PlayerPrefs,
 * with the same keys for both.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class MenuSystem : MonoBehaviour
{
    /// <summary>
    /// Amount passed to PlayerStatus.AdjustHealth in LoadB.
    /// </summary>
    public int healthKit = 100;
    /// <summary>
    /// Start checks _startMenu first, so if both are set only the start-menu focus is applied; the
    /// splash input check in Update still runs whenever _splashStory is true.
    /// </summary>
    public bool _startMenu, _splashStory;
    public GameObject startMenu;
    public GameObject settingsMenu;
    public GameObject popUpMenu;
    public GameObject popUpMenuPhone;
    public GameObject startFirstButton;
    public GameObject settingsFirstButton;
    public GameObject settingsCloseButton;
    public GameObject popUpFirstBotton;
    public GameObject popupCloseBottun;
    public GameObject popUpPhoneBotton;
    public GameObject popUpPhoneCloseBottun;
    public Button nextButtonUI;
    /// <summary>
    /// Latches after the first action press on the splash screen so the async load is started once
    /// only.
    /// </summary>
    public bool pressed;
    public Slider slider;
    public Text progressTxt;
    public string NextScene;
    public InputMaster controls;

    public GameManager _gm;

    private PlayerStatus _playerStatus;

    /// <summary>
    /// Language flags, kept so at most one is true by the LanguageX methods and by Update; they
    /// pick which LanguageX call a new game makes.
    /// </summary>
    public bool eng;
    public bool jap;
    public bool spa;
    public bool fra;


    private void Awake()
    {
        // Created in Awake because Unity calls Awake before OnEnable, and OnEnable calls
        // controls.Enable().
        controls = new InputMaster();
        // Needs a scene object named "GameManager" with a GameManager component; Update and every
        // new-game method use _gm without a null check.
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    private AudioManager am;


    // Start is called before the first frame update
    void Start()
    {
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();

            // Stays null if the scene has no PlayerStatus, and LoadB would then fail on
            // AdjustHealth.
            _playerStatus = FindObjectOfType<PlayerStatus>();

        if (_startMenu)
        {
            PauseUnpause();
        } else if (_splashStory)
        {
            SplashScreen();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_splashStory)
        {
            // The pressed guard matters because triggered stays true for the frame of the press
            // and the action can fire again; without it a second LoadSceneAsync could start.
            if (controls.Player.ActionButton.triggered && !pressed)
            {
                pressed = true;
                nextButtonUI.interactable = false;
                StartCoroutine(LoadAsynchronously(NextScene));
            }
        }

        // These four ifs run in order, so if GameManager has several flags set, the last true one
        // wins; for example, enggo and frago both true leaves fra true and French toggled on.
        if (_gm.enggo)
        {
            eng = true;
            jap = false;
            spa = false;
            fra = false;
            _gm.engToggle.isOn = true;
           
        }
        if (_gm.japgo)
        {
            eng = false;
            jap = true;
            spa = false;
            fra = false;
            _gm.japToggle.isOn = true;

        }
        if (_gm.spago)
        {
            eng = false;
            jap = false;
            spa = true;
            fra = false;
            _gm.spaToggle.isOn = true;

        }
        if (_gm.frago)
        {
            eng = false;
            jap = false;
            spa = false;
            fra = true;
            _gm.fraToggle.isOn = true;
        }




    }

    public void PauseUnpause()
    {


        // Selection is cleared before setting it, so the focus lands on startFirstButton even if
        // something else was already selected.
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(startFirstButton);
    }

    public void SplashScreen()
    {


        EventSystem.current.SetSelectedGameObject(startFirstButton);

    }


    public void OpenSettings()
    {
        settingsMenu.SetActive(true);
        
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(settingsFirstButton);


    }

    public void CloseSettings()
    {
        settingsMenu.SetActive(false);
       
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(settingsCloseButton);

    }

   public  void OpenPopUp()
    {

        // Both branches do the same thing; only the store read differs. With no saved game the
        // call does nothing, and no panel opens.
        if (_gm.nintendoSwitch)
        {
            // SaveManager is given 0 as the default, so a missing key counts as no saved game;
            // PlayerPrefs.GetInt below also returns 0 for a missing key.
            if (SaveManager.GetInt("hasSavedGame", 0) == 1)
            {
                popUpMenu.SetActive(true);

                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(popUpFirstBotton);

            }

        }
        else if (!_gm.nintendoSwitch)
        {
            if (PlayerPrefs.GetInt("hasSavedGame") == 1)
            {
                popUpMenu.SetActive(true);

                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(popUpFirstBotton);

            }

        }


    }



    public void PopUpMenuPhone()
    {
        popUpMenuPhone.SetActive(true);



        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(popUpPhoneBotton);

    }

    public void ClosePopUpPhone()
    {
        popUpMenuPhone.SetActive(false);


        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(popUpPhoneCloseBottun);

    }


    public void ClosePopUp()
    {
        popUpMenu.SetActive(false);


        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(popupCloseBottun);

    }

  


    /// <summary>
    /// With a saved game, it only logs and syncs the language to GameManager; it does not wipe the
    /// save or load a scene. Without one, it wipes the store, seeds the new-game keys, requests
    /// newGameLevel and then saves the language again.
    /// </summary>
    public void NewGameNormal(string newGameLevel)
    {


        if (_gm.nintendoSwitch)
        {
            if (SaveManager.GetInt("hasSavedGame", 0) == 1)
            {
                Debug.Log("POPUPSCREEN");

                // Each LanguageX call clears the other three flags, so only the first true flag in
                // the order eng, jap, spa, fra is acted on. If eng is true, LanguageEnglish sets
                // jap, spa and fra to false, and the next three ifs are skipped.
                if (eng)
                {
                    LanguageEnglish();
                    _gm.enggo = true;
                    _gm.japgo = false;
                    _gm.spago = false;
                    _gm.frago = false;


                }

                if (jap)
                {
                    LanguageJapanese();
                    _gm.enggo = false;
                    _gm.japgo = true;
                    _gm.spago = false;
                    _gm.frago = false;

                }

                if (spa)
                {
                    LanguageSpanish();
                    _gm.enggo = false;
                    _gm.japgo = false;
                    _gm.spago = true;
                    _gm.frago = false;

                }

                if (fra)
                {
                    LanguageFrence();
                    _gm.enggo = false;
                    _gm.japgo = false;
                    _gm.spago = false;
                    _gm.frago = true;
                }
            }
            else
            {
                // DeleteAll also removes the "Language" key, which is why the language is written
                // again below.
                SaveManager.DeleteAll();

                SaveManager.SetInt("isComingFromMenu", 1);
                SaveManager.SetInt("hasSavedGame", 0);
                SaveManager.SetInt("hardmode", 0);
                // SceneManager.LoadScene finishes on a later frame, so the language code below
                // still runs in this scene before the switch.
                SceneManager.LoadScene(newGameLevel);

                // If no language flag is true, no "Language" key is written after the wipe.
                if (eng)
                {
                    LanguageEnglish();
                    _gm.enggo = true;
                    _gm.japgo = false;
                    _gm.spago = false;
                    _gm.frago = false;

                }

                if (jap)
                {
                    LanguageJapanese();
                    _gm.enggo = false;
                    _gm.japgo = true;
                    _gm.spago = false;
                    _gm.frago = false;

                }

                if (spa)
                {
                    LanguageSpanish();
                    _gm.enggo = false;
                    _gm.japgo = false;
                    _gm.spago = true;
                    _gm.frago = false;

                }

                if (fra)
                {
                    LanguageFrence();
                    _gm.enggo = false;
                    _gm.japgo = false;
                    _gm.spago = false;
                    _gm.frago = true;
                }
            }
        }
        else if (!_gm.nintendoSwitch)
        {
            if (PlayerPrefs.GetInt("hasSavedGame") == 1)
            {
                Debug.Log("POPUPSCREEN");

                if (eng)
                {
                    LanguageEnglish();
                    _gm.enggo = true;
                    _gm.japgo = false;
                    _gm.spago = false;
                    _gm.frago = false;

                }

                if (jap)
                {
                    LanguageJapanese();
                    _gm.enggo = false;
                    _gm.japgo = true;
                    _gm.spago = false;
                    _gm.frago = false;

                }

                if (spa)
                {
                    LanguageSpanish();
                    _gm.enggo = false;
                    _gm.japgo = false;
                    _gm.spago = true;
                    _gm.frago = false;

                }

                if (fra)
                {
                    LanguageFrence();
                    _gm.enggo = false;
                    _gm.japgo = false;
                    _gm.spago = false;
                    _gm.frago = true;
                }
            }
            else
            {
                PlayerPrefs.DeleteAll();

                PlayerPrefs.SetInt("isComingFromMenu", 1);
                PlayerPrefs.SetInt("hasSavedGame", 0);
                PlayerPrefs.SetInt("hardmode", 0);
                SceneManager.LoadScene(newGameLevel);

                if (eng)
                {
                    LanguageEnglish();
                    _gm.enggo = true;
                    _gm.japgo = false;
                    _gm.spago = false;
                    _gm.frago = false;

                }

                if (jap)
                {
                    LanguageJapanese();
                    _gm.enggo = false;
                    _gm.japgo = true;
                    _gm.spago = false;
                    _gm.frago = false;

                }

                if (spa)
                {
                    LanguageSpanish();
                    _gm.enggo = false;
                    _gm.japgo = false;
                    _gm.spago = true;
                    _gm.frago = false;

                }

                if (fra)
                {
                    LanguageFrence();
                    _gm.enggo = false;
                    _gm.japgo = false;
                    _gm.spago = false;
                    _gm.frago = true;

                }
            }

        }
    }


    /// <summary>
    /// Like the wipe path of NewGameNormal, but it does not check for a saved game and does not
    /// update GameManager's language flags.
    /// </summary>
    public void NewGameNormalAgain(string newGameLevel)
    {


        if (_gm.nintendoSwitch)
        {
         
                SaveManager.DeleteAll();

                SaveManager.SetInt("isComingFromMenu", 1);
                SaveManager.SetInt("hasSavedGame", 0);
                SaveManager.SetInt("hardmode", 0);
                SceneManager.LoadScene(newGameLevel);

                if (eng)
                {
                    LanguageEnglish();
                }

                if (jap)
                {
                    LanguageJapanese();
                }

                if (spa)
                {
                    LanguageSpanish();
                }

                if (fra)
                {
                    LanguageFrence();
                }
        
        }
        else if (!_gm.nintendoSwitch)
        {
           
                PlayerPrefs.DeleteAll();

                PlayerPrefs.SetInt("isComingFromMenu", 1);
                PlayerPrefs.SetInt("hasSavedGame", 0);
                PlayerPrefs.SetInt("hardmode", 0);
                SceneManager.LoadScene(newGameLevel);

            if (eng)
            {
                LanguageEnglish();
            }

            if (jap)
            {
                LanguageJapanese();
            }

            if (spa)
            {
                LanguageSpanish();
            }

            if (fra)
            {
                LanguageFrence();
            }

        }
    }

    /// <summary>
    /// Same wipe as a normal new game, but sets hardmode to 1. The chosen language is written back
    /// after DeleteAll, as the other new games do.
    /// </summary>
    public void NewGameHardCore(string newGameLevel)
    {
        if (_gm.nintendoSwitch)
        {
            SaveManager.DeleteAll();

            SaveManager.SetInt("isComingFromMenu", 1);
            SaveManager.SetInt("hasSavedGame", 0);
            SaveManager.SetInt("hardmode", 1);
            SceneManager.LoadScene(newGameLevel);

            if (eng)
            {
                LanguageEnglish();
            }

            if (jap)
            {
                LanguageJapanese();
            }

            if (spa)
            {
                LanguageSpanish();
            }

            if (fra)
            {
                LanguageFrence();
            }

        }
        else if (!_gm.nintendoSwitch)
        {
           
                PlayerPrefs.DeleteAll();

                PlayerPrefs.SetInt("isComingFromMenu", 1);
                PlayerPrefs.SetInt("hasSavedGame", 0);
                PlayerPrefs.SetInt("hardmode", 1);
                SceneManager.LoadScene(newGameLevel);

                if (eng)
                {
                    LanguageEnglish();
                }

                if (jap)
                {
                    LanguageJapanese();
                }

                if (spa)
                {
                    LanguageSpanish();
                }

                if (fra)
                {
                    LanguageFrence();
                }
            
        }
    }

    public void ExitGameBtn()
    {
        Application.Quit();
    }

    /// <summary>
    /// Closes the phone panel, requests the start-menu scene by name, clears the first 100 entries
    /// of _gm.savedItems and calls _gm.LoadMats. Array.Clear throws if savedItems has fewer than
    /// 100 elements.
    /// </summary>
    public void menuExit()
    {
        popUpMenuPhone.SetActive(false);
        SceneManager.LoadScene("1.3.StartMenu");
        System.Array.Clear(_gm.savedItems, 0, 100);
        _gm.LoadMats();
    }


    /// <summary>
    /// Adds healthKit to the player's health, then loads build index 2 whatever the argument is,
    /// and resets savedItems the same way menuExit does.
    /// </summary>
    public void LoadB(int sceneANumber)
    {
     

        _playerStatus.AdjustHealth(healthKit);

        SceneManager.LoadScene(2);
        System.Array.Clear(_gm.savedItems, 0, 100);
        _gm.LoadMats();
    }



    /// <summary>
    /// Stores English as "Language" = 0; Japanese is 1, Spanish is 2 and French is 3 in the methods
    /// below. Both branches set the same flags; only the store differs.
    /// </summary>
    public void LanguageEnglish()
    {
        if (_gm.nintendoSwitch)
        {
            SaveManager.SetInt("Language", 0);

            eng = true;
            jap = false;
            spa = false;
            fra = false;
        }
        else if (!_gm.nintendoSwitch)
        {
            PlayerPrefs.SetInt("Language", 0);
            eng = true;
            jap = false;
            spa = false;
            fra = false;
        }
    }

    public void LanguageJapanese()
    {
        if (_gm.nintendoSwitch)
        {
            SaveManager.SetInt("Language", 1);

            eng = false;
            jap = true;
            spa = false;
            fra = false;
        }
        else if (!_gm.nintendoSwitch)
        {
            PlayerPrefs.SetInt("Language", 1);

            eng = false;
            jap = true;
            spa = false;
            fra = false;
        }
    }

    public void LanguageSpanish()
    {
        if (_gm.nintendoSwitch)
        {
            SaveManager.SetInt("Language", 2);

            eng = false;
            jap = false;
            spa = true;
            fra = false;
        }
        else if (!_gm.nintendoSwitch)
        {
            PlayerPrefs.SetInt("Language", 2);

            eng = false;
            jap = false;
            spa = true;
            fra = false;
        }
    }

    public void LanguageFrence()
    {
        if (_gm.nintendoSwitch)
        {
            SaveManager.SetInt("Language", 3);

            eng = false;
            jap = false;
            spa = false;
            fra = true;
        }
        else if (!_gm.nintendoSwitch)
        {
            PlayerPrefs.SetInt("Language", 3);

            eng = false;
            jap = false;
            spa = false;
            fra = true;
        }
    }

    /// <summary>
    /// controls is built in Awake, which runs before this; the input actions are active only while
    /// this component is enabled.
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
    /// Runs once the splash action is pressed; it calls am.phoneX once, then updates the bar each
    /// frame until the load is done.
    /// </summary>
    IEnumerator LoadAsynchronously(string NextScene)
    {
        // Loads the scene after the active one in build order.
        AsyncOperation operation = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
        am.phoneX();
        while (!operation.isDone)
        {
            // Unity reports async progress up to 0.9 while loading, so dividing by 0.9 maps that
            // onto 0 to 1. For example, progress 0.45 becomes 0.5, which shows "50%", and 0.9
            // shows "100%".
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            progressTxt.text = ((int)(progress * 100)).ToString() + "%";
            yield return null;
        }
    }
}
