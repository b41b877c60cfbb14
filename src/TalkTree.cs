/*
 * Picks each frame which of two alternative objects is active for each of two characters. The
 * choice comes from saved puzzle counters, read through SaveManager on Switch and PlayerPrefs
 * otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TalkTree : MonoBehaviour
{
    public bool saveJill;
    public bool saveNanny;
    public GameObject saveSituationJill;
    public GameObject killSituationJill;
    public GameObject saveSituationNanny;
    public GameObject killSituationNanny;
    private GameManager _gm;
    // Start is called before the first frame update
    void Start()
    {
        _gm = FindObjectOfType<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        //Switch
        if (_gm.nintendoSwitch == true)
        {
            // The two tests are complementary for integers, so exactly one object of each pair is
            // active. Example: puzzle6Temp 5 or more activates Jill's save object, while 4 or
            // less, including 0, activates her kill object.
            if (SaveManager.GetInt("puzzle6Temp", 0) >= 5)
            {
                saveSituationJill.SetActive(true);
                killSituationJill.SetActive(false);
            }
            if (SaveManager.GetInt("puzzle6Temp", 0) <= 4)
            {
                saveSituationJill.SetActive(false);
                killSituationJill.SetActive(true);
            }

            // Nanny uses puzzle4Temp with a cut at 2: a value of 2 activates the save object and 1
            // activates the kill object.
            if (SaveManager.GetInt("puzzle4Temp", 0) >= 2)
            {
                saveSituationNanny.SetActive(true);
                killSituationNanny.SetActive(false);
            }
            if (SaveManager.GetInt("puzzle4Temp", 0) <= 1)
            {
                saveSituationNanny.SetActive(false);
                killSituationNanny.SetActive(true);
            }
        }
        //Mac & Windows
        else if (_gm.nintendoSwitch == false)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save shows both kill
            // objects.
            if (PlayerPrefs.GetInt("puzzle6Temp") >= 5)
            {
                saveSituationJill.SetActive(true);
                killSituationJill.SetActive(false);
            }
            if (PlayerPrefs.GetInt("puzzle6Temp") <= 4)
            {
                saveSituationJill.SetActive(false);
                killSituationJill.SetActive(true);
            }

            if (PlayerPrefs.GetInt("puzzle4Temp") >= 2)
            {
                saveSituationNanny.SetActive(true);
                killSituationNanny.SetActive(false);
            }
            if (PlayerPrefs.GetInt("puzzle4Temp") <= 1)
            {
                saveSituationNanny.SetActive(false);
                killSituationNanny.SetActive(true);
            }
        }
    }
}
