/*
 * Each frame it reads three outfit flags from GameManager and shows the matching outfit object,
 * hiding the other two. The checks run maria, bikini, naked, so when several flags are true the
 * last one wins. For example, bikini and naked both true shows naked. With no flag set, the
 * objects keep their current state.
 */
using UnityEngine;

public class DressScript : MonoBehaviour
{

    public GameManager _gm;
    public GameObject mariaFashion;
    public GameObject bikiniFashion;
    public GameObject nakedFashion;


    // Start is called before the first frame update
    void Start()
    {
        // Update reads the flags every frame, so a scene object named "GameManager" must exist.
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
    }

    // Update is called once per frame
    void Update()
    {
        if (_gm.mariaFash) {
            mariaFashionActivate();
        }
        if (_gm.bikiniFash) {
            bikiniFashionActivate();
        }
        if (_gm.nakedFash) {
            nakedFashionActivate();
        }
    }

    public void mariaFashionActivate() {
        mariaFashion.SetActive(true);
        bikiniFashion.SetActive(false);
        nakedFashion.SetActive(false);
    }

     public void bikiniFashionActivate() {
        mariaFashion.SetActive(false);
        bikiniFashion.SetActive(true);
        nakedFashion.SetActive(false);
    }
     public void nakedFashionActivate() {
        mariaFashion.SetActive(false);
        bikiniFashion.SetActive(false);
        nakedFashion.SetActive(true);
    }
}
