/*
 * Fires the rifle while the player has it equipped. Each frame it copies permission and facing
 * from PlayerController and checks the saved rifleBulletTemp ammo count. On a fire press with
 * ammo, RifleShoot spawns a bullet, has GameManager subtract a round, plays the bang and shows the
 * muzzle flash. It also starts a 1.5-second cooldown. With zero ammo only the no-ammo sound plays.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Rifle : MonoBehaviour
{
    GameManager gm;
    AudioManager am;
    public Transform firePointGun;
    public GameObject bulletPrefab;
    public int rotationOffset;
    public GameObject flash;
    public bool canShoot;
    public bool bangsound;
    bool isCoolingDown;
    PlayerController p_Script;
 
    public bool isFacingRight;
    public InputMaster controls;
    void Awake()
    {
        controls = new InputMaster();
    }
    void Start()
    {
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        p_Script = GameObject.Find("Player").GetComponent<PlayerController>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        canShoot = false;
        bangsound = false;
        
        flash.SetActive(false);
    }
    void Update()
    {
        // Reassigned every frame while equipped, following canNotShoot, but held false while the
        // shot cooldown runs. When unequipped it keeps its last value.
        if(p_Script.equipRifleGun && p_Script.canNotShoot && !isCoolingDown)
        {
            canShoot = true;
        }
        else if(p_Script.equipRifleGun && !p_Script.canNotShoot)
        {
            canShoot = false;
        }


        // isFacingRight mirrors the player's facing each frame.
        if(p_Script.isFacingRight)
        {
            isFacingRight = true;
        }
        else if(!p_Script.isFacingRight)
        {
            isFacingRight = false;
        }

         // The Switch branch reads SaveManager, the PC branch PlayerPrefs.
         if(gm.nintendoSwitch)
        {
            if(controls.Player.Fire.triggered && canShoot && p_Script.equipRifleGun)
            {
                    // A count of 1 or more fires; exactly 0 plays the no-ammo sound; a negative
                    // count does neither.
                    if (SaveManager.GetInt("rifleBulletTemp", 0) >= 1)
                    {
                        RifleShoot();
                        StartCoroutine(shoot());
                    
                    }
                    else if (SaveManager.GetInt("rifleBulletTemp", 0) == 0 && canShoot)
                    {
                        am.noAmmoSound();
                    }
            }
         }
        else if(!gm.nintendoSwitch)
        {
            if(controls.Player.Fire.triggered && canShoot && p_Script.equipRifleGun)
            {
                    if (PlayerPrefs.GetInt("rifleBulletTemp") >= 1)
                    {
                        RifleShoot();
                        StartCoroutine(shoot());
                    
                    }
                    else if (PlayerPrefs.GetInt("rifleBulletTemp") == 0 && canShoot)
                    {
                        am.noAmmoSound();
                    }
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
        // If the object is deactivated mid-cooldown, the shoot coroutine stops before clearing
        // isCoolingDown, so it is cleared here to let Update re-arm canShoot.
        isCoolingDown = false;
    }




    /// <summary>
    /// The bullet takes the fire point's position and rotation; the ammo count is reduced through
    /// GameManager rather than here.
    /// </summary>
    void RifleShoot()
    {
        Instantiate(bulletPrefab, firePointGun.position, firePointGun.rotation);
        GameManager.Instance.minusRifleBullet();
        StartCoroutine(bangSoundTimer());
        StartCoroutine(flashTimer());
    }
    
    /// <summary>
    /// While isCoolingDown is set, Update cannot set canShoot back to true, so shots are at least
    /// 1.5 seconds apart.
    /// </summary>
    public IEnumerator shoot()
    {
        canShoot = false;
        isCoolingDown = true;
        yield return new WaitForSeconds(1.5f);
        isCoolingDown = false;
        canShoot = true;
    }

    /// <summary>
    /// bangsound stays true for half a second after each shot.
    /// </summary>
    public IEnumerator bangSoundTimer()
    {

        am.rifleGunSound();
        bangsound = true;
        
        yield return new WaitForSeconds(0.5f);
        bangsound = false;
        
    }
    /// <summary>
    /// The muzzle flash is visible for 0.1 seconds.
    /// </summary>
    public IEnumerator flashTimer()
    {
        flash.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        flash.SetActive(false);
    }

}
