/*
 * These are menu button handlers. A new game wipes every saved key, through SaveManager when
 * GameManager's nintendoSwitch is set and through PlayerPrefs otherwise. It then writes
 * isComingFromMenu, hasSavedGame and hardmode, loads the given scene, and writes back the chosen
 * language. The Language methods keep eng, jap and spa so that exactly one is true, and store code
 * 0, 1 or 2 under "Language". nextLevel loads the next build index asynchronously while filling
 * the slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
    // for loading bar
    public Slider slider ;
    public string NextScene;
    /// <summary>
    /// Created in Awake, which Unity runs before OnEnable, so controls exists when OnEnable enables
    /// it.
    /// </summary>
    public InputMaster controls;
    public Button continueButton;
    public GameManager _gm;
    /// <summary>
    /// While all three flags are false, a reset writes no language back, so the Language key stays
    /// erased after DeleteAll.
    /// </summary>
    public bool eng = false;
    public bool jap = false;
    public bool spa = false;

     private void Awake()
    {
        controls = new InputMaster();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Every public handler reads _gm.nintendoSwitch, so they need Start to have found the
        // object named "GameManager".
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    public void NewGameNormal(string newGameLevel)
    {
        if(_gm.nintendoSwitch) {
            // On this store hasSavedGame defaults to 0. If a save exists, nothing is deleted or
            // loaded; only the current language is stored again.
            if(SaveManager.GetInt ("hasSavedGame", 0) == 1) {
            Debug.Log("POPUPSCREEN");
            if (eng) {
                LanguageEnglish();
                return; 
            } else if (jap) {
                LanguageJapanese();
                return; 
            } else if (spa) {
                LanguageSpanish();
                return; 
            }
        } else {
            // DeleteAll erases every key, including Language, which is why the language is written
            // again at the end.
            SaveManager.DeleteAll();
            SaveManager.SetInt("isComingFromMenu",1);
            SaveManager.SetInt("hasSavedGame",0);
            SaveManager.SetInt("hardmode",0);
            // SceneManager.LoadScene completes in the next frame, so the language calls below
            // still run in this frame.
            SceneManager.LoadScene(newGameLevel);
            if (eng) {
                LanguageEnglish();
                return; 
            } else if (jap) {
                LanguageJapanese();
                return; 
            } else if (spa) {
                LanguageSpanish();
                return; 
            }
           
        }
        } else if(!_gm.nintendoSwitch) {
                // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install this check
                // falls through to the reset branch.
                if(PlayerPrefs.GetInt ("hasSavedGame") == 1) {
            Debug.Log("POPUPSCREEN");
             if (eng) {
                LanguageEnglish();
                return; 
            } else if (jap) {
                LanguageJapanese();
                return; 
            } else if (spa) {
                LanguageSpanish();
                return; 
            }
        }
            else {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("isComingFromMenu",1);
            PlayerPrefs.SetInt("hasSavedGame",0);
            PlayerPrefs.SetInt("hardmode",0);
            SceneManager.LoadScene (newGameLevel);
             if (eng) {
                LanguageEnglish();
                return; 
            } else if (jap) {
                LanguageJapanese();
                return; 
            } else if (spa) {
                LanguageSpanish();
                return; 
            }
        }
        }
        
    }

    /// <summary>
    /// This starts a normal game and wipes any save without asking. The Language that DeleteAll
    /// erases is written back after LoadScene, as in NewGameNormal.
    /// </summary>
    public void NewGameNormalAgain(string newGameLevel)
    {
        if(_gm.nintendoSwitch) {
            SaveManager.DeleteAll();
            SaveManager.SetInt("isComingFromMenu",1);
            SaveManager.SetInt("hasSavedGame",0);
            SaveManager.SetInt("hardmode",0);
            SceneManager.LoadScene (newGameLevel);
            // The chain writes at most one language, in the order English, Japanese, Spanish.
            if (eng) {
                LanguageEnglish();
            } else if (jap) {
                LanguageJapanese();
            } else if (spa) {
                LanguageSpanish();
            }
            } else if(!_gm.nintendoSwitch) {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("isComingFromMenu",1);
            PlayerPrefs.SetInt("hasSavedGame",0);
            PlayerPrefs.SetInt("hardmode",0);
            SceneManager.LoadScene (newGameLevel);
            if (eng) {
                LanguageEnglish();
            } else if (jap) {
                LanguageJapanese();
            } else if (spa) {
                LanguageSpanish();
            }
        }
        
    }

    /// <summary>
    /// This is the same reset as a normal new game except hardmode is 1. Language is written back
    /// after DeleteAll.
    /// </summary>
    public void NewGameHardCore(string newGameLevel)
    {
        if(_gm.nintendoSwitch) {
        SaveManager.DeleteAll();
        SaveManager.SetInt("isComingFromMenu",1);
        SaveManager.SetInt("hasSavedGame",0);
        // A hardmode value of 1 is the only difference from NewGameNormalAgain.
        SaveManager.SetInt("hardmode",1);
        SceneManager.LoadScene (newGameLevel);
        if (eng) {
            LanguageEnglish();
        } else if (jap) {
            LanguageJapanese();
        } else if (spa) {
            LanguageSpanish();
        }
        } else if(!_gm.nintendoSwitch) {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("isComingFromMenu",1);
            PlayerPrefs.SetInt("hasSavedGame",0);
            PlayerPrefs.SetInt("hardmode",1);
            SceneManager.LoadScene (newGameLevel);
            if (eng) {
                LanguageEnglish();
            } else if (jap) {
                LanguageJapanese();
            } else if (spa) {
                LanguageSpanish();
            }
        }
        
    }

    public void ExitGameBtn () {
			Application.Quit();
		}

    public void nextLevel() {
        // The coroutine fills the loading bar while the next scene loads.
        StartCoroutine(LoadAsynchronously(NextScene));
    }

     public void menuExit() {
        SceneManager.LoadScene("1.3.StartMenu");
    }

    public void LoadB(int sceneANumber)
    {
        SceneManager.LoadScene(2);
    }

    /// <summary>
    /// Language codes are 0 English, 1 Japanese and 2 Spanish. They go into whichever store
    /// nintendoSwitch selects.
    /// </summary>
    public void LanguageEnglish() {
        if(_gm.nintendoSwitch) {
            SaveManager.SetInt("Language", 0);
            eng = true;
            jap = false;
            spa = false;
        } else if(!_gm.nintendoSwitch) {
            PlayerPrefs.SetInt("Language", 0);
            eng = true;
            jap = false;
            spa = false;
        }
    }

     public void LanguageJapanese() {
        if(_gm.nintendoSwitch) {
            SaveManager.SetInt("Language", 1);
            eng = false;
            jap = true;
            spa = false;
        } else if(!_gm.nintendoSwitch) {
            PlayerPrefs.SetInt("Language", 1);
            eng = false;
            jap = true;
            spa = false;
        }
    }
     public void LanguageSpanish() {
        if(_gm.nintendoSwitch) {
            SaveManager.SetInt("Language", 2);
            eng = false;
            jap = false;
            spa = true;
        } else if(!_gm.nintendoSwitch) {
            PlayerPrefs.SetInt("Language", 2);
            eng = false;
            jap = false;
            spa = true;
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

    // this is for loading bar 
    IEnumerator LoadAsynchronously (string NextScene) {
		// The load goes by build order: it loads the scene whose build index is one after the
		// active scene's.
		AsyncOperation operation = SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
		while (!operation.isDone) {
			// LoadSceneAsync reports up to 0.9 while loading, so dividing by 0.9 and clamping maps
			// that phase onto 0..1. For example, progress 0.45 shows as 0.5 on the slider.
			float progress = Mathf.Clamp01(operation.progress / .9f);
			slider.value = progress;

			// Waits one frame between slider updates until the load is done.
			yield return null;
		}

    }

}
