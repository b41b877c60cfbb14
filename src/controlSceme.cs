/*
 * Each frame it shows one control-scheme picture, chosen by GameManager's nintendoUI,
 * playstationUI and xboxUI flags. The checks run Switch, PlayStation, Xbox, so the last true flag
 * wins. For example, nintendoUI and xboxUI both true leaves the Xbox picture shown. With no flag
 * set, the pictures keep their state.
 */
using UnityEngine;

public class controlSceme : MonoBehaviour
{

    public GameManager _gm;
    public GameObject switchSceme;
    public GameObject playstationSceme;
    public GameObject xboxSceme;
    // Start is called before the first frame update
    void Start()
    {
      // Requires a scene object named "GameManager" before Update reads its flags.
      _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (_gm.nintendoUI) {
            switchSceme.SetActive(true);
            playstationSceme.SetActive(false);
            xboxSceme.SetActive(false);
        }
         if (_gm.playstationUI) {
            switchSceme.SetActive(false);
            playstationSceme.SetActive(true);
            xboxSceme.SetActive(false);
        }
         if (_gm.xboxUI) {
            switchSceme.SetActive(false);
            playstationSceme.SetActive(false);
            xboxSceme.SetActive(true);
        }
    }
}
