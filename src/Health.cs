/*
 * Shows a single health icon that matches the player's current health, in steps of 10 from 10 to
 * 100. Start finds the PlayerStatus on the object named "Player". Update then compares its health
 * with each step every frame. A match turns on the icon for that step and turns off the other
 * nine, so at most one icon is visible. A value that matches no step, such as 0, 95 or 105,
 * changes nothing, and the icons set in an earlier frame stay as they were.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    /// <summary>
    /// There are ten icon objects, one for each multiple of 10. Each must be assigned in the
    /// inspector, because every branch calls SetActive on all of them.
    /// </summary>
    public GameObject health10;
    public GameObject health20;
    public GameObject health30;
    public GameObject health40;
    public GameObject health50;
    public GameObject health60;
    public GameObject health70;
    public GameObject health80;
    public GameObject health90;
    public GameObject health100;

    /// <summary>
    /// This field is public, but Start overwrites it, so a reference assigned in the inspector is
    /// replaced.
    /// </summary>
    public PlayerStatus playerStat;

    // Start is called before the first frame update
    void Start()
    {
        // The lookup needs an object named exactly "Player" that carries a PlayerStatus. If none
        // is found, the lookup throws before Update can run.
        playerStat = GameObject.Find("Player").GetComponent<PlayerStatus>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each branch needs an exact match, so health must land on a multiple of 10 for the
        // display to change. For example, 100 shows only health100.
        if (playerStat.health == 100)
        {
            health10.SetActive(false);
            health20.SetActive(false);
            health30.SetActive(false);
            health40.SetActive(false);
            health50.SetActive(false);
            health60.SetActive(false);
            health70.SetActive(false);
            health80.SetActive(false);
            health90.SetActive(false);
            health100.SetActive(true);
        }
        // The checks are separate ifs, not else-ifs, but health can equal only one step, so no
        // more than one branch runs per frame.
        if (playerStat.health == 90)
        {
            health10.SetActive(false);
            health20.SetActive(false);
            health30.SetActive(false);
            health40.SetActive(false);
            health50.SetActive(false);
            health60.SetActive(false);
            health70.SetActive(false);
            health80.SetActive(false);
            health90.SetActive(true);
            health100.SetActive(false);
        }
        if (playerStat.health == 80)
        {
            health10.SetActive(false);
            health20.SetActive(false);
            health30.SetActive(false);
            health40.SetActive(false);
            health50.SetActive(false);
            health60.SetActive(false);
            health70.SetActive(false);
            health80.SetActive(true);
            health90.SetActive(false);
            health100.SetActive(false);
        }
        if (playerStat.health == 70)
        {
            health10.SetActive(false);
            health20.SetActive(false);
            health30.SetActive(false);
            health40.SetActive(false);
            health50.SetActive(false);
            health60.SetActive(false);
            health70.SetActive(true);
            health80.SetActive(false);
            health90.SetActive(false);
            health100.SetActive(false);
        }
        if (playerStat.health == 60)
        {
            health10.SetActive(false);
            health20.SetActive(false);
            health30.SetActive(false);
            health40.SetActive(false);
            health50.SetActive(false);
            health60.SetActive(true);
            health70.SetActive(false);
            health80.SetActive(false);
            health90.SetActive(false);
            health100.SetActive(false);
        }
        // For example, a health of 50 turns on health50 and turns off the nine other icons.
        if (playerStat.health == 50)
        {
            health10.SetActive(false);
            health20.SetActive(false);
            health30.SetActive(false);
            health40.SetActive(false);
            health50.SetActive(true);
            health60.SetActive(false);
            health70.SetActive(false);
            health80.SetActive(false);
            health90.SetActive(false);
            health100.SetActive(false);
        }
        if (playerStat.health == 40)
        {
            health10.SetActive(false);
            health20.SetActive(false);
            health30.SetActive(false);
            health40.SetActive(true);
            health50.SetActive(false);
            health60.SetActive(false);
            health70.SetActive(false);
            health80.SetActive(false);
            health90.SetActive(false);
            health100.SetActive(false);
        }
        if (playerStat.health == 30)
        {
            health10.SetActive(false);
            health20.SetActive(false);
            health30.SetActive(true);
            health40.SetActive(false);
            health50.SetActive(false);
            health60.SetActive(false);
            health70.SetActive(false);
            health80.SetActive(false);
            health90.SetActive(false);
            health100.SetActive(false);
        }
        if (playerStat.health == 20)
        {
            health10.SetActive(false);
            health20.SetActive(true);
            health30.SetActive(false);
            health40.SetActive(false);
            health50.SetActive(false);
            health60.SetActive(false);
            health70.SetActive(false);
            health80.SetActive(false);
            health90.SetActive(false);
            health100.SetActive(false);
        }
        // Health 10 is the lowest step. At 0 or below no branch runs, so the 10 icon set in an
        // earlier frame stays visible.
        if (playerStat.health == 10)
        {
            health10.SetActive(true);
            health20.SetActive(false);
            health30.SetActive(false);
            health40.SetActive(false);
            health50.SetActive(false);
            health60.SetActive(false);
            health70.SetActive(false);
            health80.SetActive(false);
            health90.SetActive(false);
            health100.SetActive(false);
        }
    }
}
