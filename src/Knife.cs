/*
 * Gives the player a short melee hit. Each frame it copies the PlayerController's facing flag and
 * derives canShoot from equipKnife and canNotShoot. When the Fire action triggers while canShoot
 * is set, it plays a sound and enables a CircleCollider2D for 0.3 seconds. Start needs scene
 * objects named exactly Player, GameManager and AudioManager. controls is created in Awake, so it
 * already exists when OnEnable enables it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.InputSystem;
public class Knife : MonoBehaviour
{
    PlayerController p_Script;
    GameManager gm;
    public Transform firePointGun;
    public GameObject _boxCollider;
    public bool canShoot;
    public bool isFacingRight;
    private AudioManager am;


    public InputMaster controls;
    private void Awake()
    {
        controls = new InputMaster();
    }

    // Start is called before the first frame update
    void Start()
    {
        p_Script = GameObject.Find("Player").GetComponent<PlayerController>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        canShoot = false;
    }

    // Update is called once per frame
    void Update()
    {
        // With equipKnife true, canShoot simply copies canNotShoot. With equipKnife false neither
        // branch runs, so canShoot keeps its last value, which is false after Start.
        if (p_Script.equipKnife == true && p_Script.canNotShoot == true)
        {
            canShoot = true;
        }
        else if (p_Script.equipKnife == true && p_Script.canNotShoot == false)
        {
            canShoot = false;
        }

        if (p_Script.isFacingRight == true)
        {
            isFacingRight = true;
        }
        else if (p_Script.isFacingRight == false)
        {
            isFacingRight = false;
        }

        if (controls.Player.Fire.triggered && canShoot == true)
        {
            StartCoroutine(KnifeBoxCollider());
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
    IEnumerator KnifeBoxCollider()
    {
        am.equipKnife();
        _boxCollider.GetComponent<CircleCollider2D>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        _boxCollider.GetComponent<CircleCollider2D>().enabled = false;
    }
}
