/*
 * Shows exactly one of four language text objects, picked from a saved language index. Start shows
 * English and hides the rest. Update then re-reads the index every frame, from SaveManager when
 * _gm.nintendoSwitch is true and from PlayerPrefs otherwise, so a change to the stored value shows
 * on the next frame. Index 0 is English, 1 Japanese, 2 Spanish and 3 French.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour
{
    public GameManager _gm;

    //LANGUAGES
    public GameObject theTextEnglish;
    public GameObject theTextJapanese;
    public GameObject theTextSpanish;
    public GameObject theTextFrench;

    // Start is called before the first frame update
    void Start()
    {
        // If no active object named GameManager exists, this lookup throws and _gm is never set.
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();

        //LANGUAGES
        theTextEnglish.SetActive(true);
        theTextJapanese.SetActive(false);
        theTextSpanish.SetActive(false);
        theTextFrench.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // The two branches differ only in which store they read; their case bodies are identical.
        if (_gm.nintendoSwitch == true)
        {
            // Any index outside 0 to 3 falls to the default case, which changes nothing, so
            // whichever text was last active stays shown.
            switch (SaveManager.GetInt("Language",0))
            {
                case 0:
                    theTextEnglish.SetActive(true);
                    theTextJapanese.SetActive(false);
                    theTextSpanish.SetActive(false);
                    theTextFrench.SetActive(false);
                    break;
                case 1:
                    theTextJapanese.SetActive(true);
                    theTextEnglish.SetActive(false);
                    theTextSpanish.SetActive(false);
                    theTextFrench.SetActive(false);
                    break;
                case 2:
                    theTextSpanish.SetActive(true);
                    theTextEnglish.SetActive(false);
                    theTextJapanese.SetActive(false);
                    theTextFrench.SetActive(false);
                    break;
                case 3:
                    theTextFrench.SetActive(true);
                    theTextEnglish.SetActive(false);
                    theTextJapanese.SetActive(false);
                    theTextSpanish.SetActive(false);
                    break;
                default:
                    break;
            }
        }

        //STEAM
        else if (_gm.nintendoSwitch == false)
        {
            // PlayerPrefs.GetInt returns 0 when the Language key was never written, so with no
            // stored value English is shown.
            switch (PlayerPrefs.GetInt("Language"))
            {
                case 0:
                    theTextEnglish.SetActive(true);
                    theTextJapanese.SetActive(false);
                    theTextSpanish.SetActive(false);
                    theTextFrench.SetActive(false);
                    break;
                case 1:
                    theTextJapanese.SetActive(true);
                    theTextEnglish.SetActive(false);
                    theTextSpanish.SetActive(false);
                    theTextFrench.SetActive(false);
                    break;
                case 2:
                    theTextSpanish.SetActive(true);
                    theTextEnglish.SetActive(false);
                    theTextJapanese.SetActive(false);
                    theTextFrench.SetActive(false);
                    break;
                case 3:
                    theTextFrench.SetActive(true);
                    theTextEnglish.SetActive(false);
                    theTextJapanese.SetActive(false);
                    theTextSpanish.SetActive(false);
                    break;
                default:
                    break;
            }
        }

    }
}
