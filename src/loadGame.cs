/*
 * Drives the load flow from the start menu and the death panel. Start disables loadBtn on the
 * 1.3.StartMenu scene when no save is recorded. LoadGame and LoadGameAfterDeath zero a per-scene
 * key for every build scene, set the canLoad and isComingFromMenu flags, and then load either the
 * last saved scene or firstScene. The death variant first selects notButton, calls _gm.LoadMats
 * and clears savedItems. Reads and writes go to SaveManager when _gm.nintendoSwitch is true and to
 * PlayerPrefs otherwise.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using System.IO;

public class loadGame : MonoBehaviour
{
    /// <summary>
    /// This scene is loaded when no save exists and the current scene is not 1.3.StartMenu.
    /// </summary>
    public string firstScene = "1.3.StartMenu";
    public GameManager _gm;
    public Button loadBtn;
    public Slider loadingBar;
    public Text progressTxt;
    public GameObject notButton; //This is needed is order so Unity can find the "NO" button to set it to isSelected when player has died.
    // Start is called before the first frame update
    void Start()
    {
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();

        if (_gm.nintendoSwitch == true)
        {
            // The load button is disabled only on the 1.3.StartMenu scene; in any other scene it
            // keeps its inspector state.
            if (SaveManager.GetInt("hasSavedGame", 0) == 0)
            {
                Scene currentScene = SceneManager.GetActiveScene();
                if (currentScene.name == "1.3.StartMenu")
                {
                    loadBtn.interactable = false;
                }
            }

        }
        else if (_gm.nintendoSwitch == false)
        {
            // PlayerPrefs.GetInt gives 0 for a missing key, so a machine that has never saved
            // counts as having no save.
            if (PlayerPrefs.GetInt("hasSavedGame") == 0)
            {
                Scene currentScene = SceneManager.GetActiveScene();
                if (currentScene.name == "1.3.StartMenu")
                {
                    loadBtn.interactable = false;
                }
            }
        }

    }

    public void LoadGame()
    {
        int sceneCount = SceneManager.sceneCountInBuildSettings;

        for (int id = 0; id < sceneCount; id++)
        {
            if (_gm.nintendoSwitch == true)
            {
                SaveManager.SetInt(Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(id)), 0);
            }
            else if (_gm.nintendoSwitch == false)
            {
                PlayerPrefs.SetInt(Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(id)), 0);
            }
        }

        if (_gm.nintendoSwitch == true)
        {
            SaveManager.SetInt("canLoad", 1);
            Scene currentScene = SceneManager.GetActiveScene();

            // Outside the start menu the scene loads directly, with no progress display. On the
            // start menu it goes through LoadAsynchronously, which updates loadingBar and
            // progressTxt.
            if (currentScene.name != "1.3.StartMenu")
            {
                // isComingFromMenu is set here only when an active object named DeathPanel is
                // found in the scene.
                var deathPanel = GameObject.Find("DeathPanel");
                if (deathPanel != null)
                {
                    Debug.Log("Coming From Main Menu");
                    SaveManager.SetInt("isComingFromMenu", 1);
                }

                // A hasSavedGame of 1 loads _gm.lastSavedScene and 0 loads firstScene; any other
                // stored value starts no load.
                if (SaveManager.GetInt("hasSavedGame", 0) == 1)
                {
                    SceneManager.LoadSceneAsync(
    _gm.lastSavedScene);
                    Debug.Log("I have saved");
                }
                else if (SaveManager.GetInt("hasSavedGame", 0) == 0)
                {
                    SceneManager.LoadSceneAsync(firstScene);
                    Debug.Log("Never saved");
                }
            }
            else
            {
                SaveManager.SetInt("isComingFromMenu", 1);
                // On the start menu the destination is the string stored under lastSavedScene, not
                // _gm.lastSavedScene.
                StartCoroutine(LoadAsynchronously(SaveManager.GetString("lastSavedScene", "")));
            }
        }
        else if (_gm.nintendoSwitch == false)
        {
            PlayerPrefs.SetInt("canLoad", 1);
            Scene currentScene = SceneManager.GetActiveScene();

            if (currentScene.name != "1.3.StartMenu")
            {
                var deathPanel = GameObject.Find("DeathPanel");
                if (deathPanel != null)
                {
                    Debug.Log("Coming From Main Menu");
                    PlayerPrefs.SetInt("isComingFromMenu", 1);
                }

                if (PlayerPrefs.GetInt("hasSavedGame") == 1)
                {
                    SceneManager.LoadSceneAsync(_gm.lastSavedScene);
                    Debug.Log("I have saved");
                }
                else if (PlayerPrefs.GetInt("hasSavedGame") == 0)
                {
                    SceneManager.LoadSceneAsync(firstScene);
                    Debug.Log("Never saved");
                }
            }
            else
            {
                PlayerPrefs.SetInt("isComingFromMenu", 1);
                StartCoroutine(LoadAsynchronously(PlayerPrefs.GetString("lastSavedScene")));
            }
        }
    }

    /// <summary>
    /// Runs the same load flow as LoadGame, preceded by three extra steps done before any scene
    /// keys are reset.
    /// </summary>
    public void LoadGameAfterDeath()
    {
        NoButton();
        _gm.LoadMats();
        // Clears the first 900 entries; savedItems must hold at least 900 items or this throws.
        Array.Clear(_gm.savedItems, 0, 900);

        // The loop and branches below repeat LoadGame step for step.
        int sceneCount = SceneManager.sceneCountInBuildSettings;

        for (int id = 0; id < sceneCount; id++)
        {
            if (_gm.nintendoSwitch == true)
            {
                SaveManager.SetInt(Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(id)), 0);
            }
            else if (_gm.nintendoSwitch == false)
            {
                PlayerPrefs.SetInt(Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(id)), 0);
            }
        }

        if (_gm.nintendoSwitch == true)
        {
            SaveManager.SetInt("canLoad", 1);
            Scene currentScene = SceneManager.GetActiveScene();

            if (currentScene.name != "1.3.StartMenu")
            {
                var deathPanel = GameObject.Find("DeathPanel");
                if (deathPanel != null)
                {
                    Debug.Log("Coming From Main Menu");
                    SaveManager.SetInt("isComingFromMenu", 1);
                }

                if (SaveManager.GetInt("hasSavedGame", 0) == 1)
                {
                    SceneManager.LoadSceneAsync(
    _gm.lastSavedScene);
                    Debug.Log("I have saved");
                }
                else if (SaveManager.GetInt("hasSavedGame", 0) == 0)
                {
                    SceneManager.LoadSceneAsync(firstScene);
                    Debug.Log("Never saved");
                }
            }
            else
            {
                SaveManager.SetInt("isComingFromMenu", 1);
                StartCoroutine(LoadAsynchronously(SaveManager.GetString("lastSavedScene", "")));
            }
        }
        else if (_gm.nintendoSwitch == false)
        {
            PlayerPrefs.SetInt("canLoad", 1);
            Scene currentScene = SceneManager.GetActiveScene();

            if (currentScene.name != "1.3.StartMenu")
            {
                var deathPanel = GameObject.Find("DeathPanel");
                if (deathPanel != null)
                {
                    Debug.Log("Coming From Main Menu");
                    PlayerPrefs.SetInt("isComingFromMenu", 1);
                }

                if (PlayerPrefs.GetInt("hasSavedGame") == 1)
                {
                    SceneManager.LoadSceneAsync(
    _gm.lastSavedScene);
                    Debug.Log("I have saved");
                }
                else if (PlayerPrefs.GetInt("hasSavedGame") == 0)
                {
                    SceneManager.LoadSceneAsync(firstScene);
                    Debug.Log("Never saved");
                }
            }
            else
            {
                PlayerPrefs.SetInt("isComingFromMenu", 1);
                StartCoroutine(LoadAsynchronously(PlayerPrefs.GetString("lastSavedScene")));
            }
        }
    }

    public void NoButton()
    {
        EventSystem.current.SetSelectedGameObject(notButton);
    }
    /// <summary>
    /// Loads sceneName asynchronously and refreshes loadingBar and progressTxt once per frame until
    /// the load finishes.
    /// </summary>
    IEnumerator LoadAsynchronously(string sceneName)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneName);

        Debug.Log("CHECKLOADING");
        while (!operation.isDone)
        {

            // Dividing by 0.9 fills the bar when Unity's load progress reaches its pre-activation
            // ceiling of 0.9.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);

            loadingBar.value = progress;

            // The int cast truncates: a progress of 0.5 shows 50%, and 0.996 shows 99% rather than
            // 100%.
            progressTxt.text = (int)(progress * 100f) + "%";

            yield return null;


        }


    }
}
