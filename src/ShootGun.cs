/*
 * Spawns four bullets, one per fire point, when the Fire input triggers while the player has this
 * gun equipped and the stored shootGunBulletTemp count is at least one; at zero it plays the
 * no-ammo sound instead. Update recomputes canShoot every frame from the PlayerController's flags,
 * and the shoot coroutine holds it off for 1.5 seconds through isCoolingDown. The count is read
 * through SaveManager when the GameManager's nintendoSwitch flag is set and through PlayerPrefs
 * otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShootGun : MonoBehaviour
{
    GameManager gm;
    AudioManager am;
    
    public Transform firePointGun1;
    public Transform firePointGun2;
    public Transform firePointGun3;
    public Transform firePointGun4;
    public GameObject bulletShootGunPrefab;
    public GameObject flash;
    public bool canShoot;
    public bool bangsound;
    /// <summary>
    /// Set during the 1.5 s shoot cooldown; while set, Update cannot turn canShoot back on.
    /// </summary>
    bool isCoolingDown;
    private PlayerController p_Script;
    public bool isFacingRight = false;

    public InputMaster controls;
    /// <summary>
    /// The input asset is created here because OnEnable, which enables it, runs after Awake and
    /// before Start.
    /// </summary>
    void Awake()
    {
        controls = new InputMaster();
    }
    void Start()
    {
        // Each lookup needs a scene object with that exact name; if one is missing, GetComponent
        // is called on null and Start throws.
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        p_Script = GameObject.Find("Player").GetComponent<PlayerController>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        canShoot = false;
        bangsound = false;
        flash.SetActive(false);
    }
    void Update()
    {
        // The flag is copied from the player only while this gun is equipped and no shot cooldown
        // runs. After unequipping, canShoot keeps whatever value it last had.
        if (p_Script.equipShootGun && p_Script.canNotShoot && !isCoolingDown)
        {
            canShoot = true;
        } else if(p_Script.equipShootGun && !p_Script.canNotShoot){

            canShoot = false;
        }

        if (p_Script.isFacingRight)
        {
            isFacingRight = true;
        }else if (!p_Script.isFacingRight)
        {
            isFacingRight = false;
        }

        if (gm.nintendoSwitch == true)
        {
            if (controls.Player.Fire.triggered && canShoot == true && p_Script.equipShootGun == true)
            {
                // A count of 1 or more fires and 0 plays only the no-ammo sound; a negative count
                // matches neither branch, so the press does nothing.
                if (SaveManager.GetInt("shootGunBulletTemp", 0) >= 1)
                {
                    ShootGunShoot();
                    // The shoot coroutine sets canShoot to false, so input coming during the next
                    // 1.5 seconds is ignored.
                    StartCoroutine(shoot());
                }
                else if (SaveManager.GetInt("shootGunBulletTemp", 0) == 0 &&
                         canShoot == true)
                {
                    am.noAmmoSound();
                }
            }
        }
        if (gm.nintendoSwitch == false)
        {
            if (controls.Player.Fire.triggered && canShoot == true && p_Script.equipShootGun == true)
            {
                // PlayerPrefs.GetInt returns 0 for a missing key, so without a saved count the
                // press plays the no-ammo sound.
                if (PlayerPrefs.GetInt("shootGunBulletTemp") >= 1)
                {
                    ShootGunShoot();
                    StartCoroutine(shoot());
                }
                else if (PlayerPrefs.GetInt("shootGunBulletTemp") == 0 &&
                         canShoot == true)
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
        // If deactivating the object stops the shoot coroutine mid-wait, this reset keeps
        // isCoolingDown from staying true and blocking Update from re-enabling canShoot.
        isCoolingDown = false;
    }
    /// <summary>
    /// Called only after the ammunition check passed; each press fires four bullets, each taking
    /// its fire point's position and rotation.
    /// </summary>
    void ShootGunShoot()
    {
        GameManager.Instance.minusShootGunBullet();
        StartCoroutine(bangSoundTimer());
        StartCoroutine(flashTimer());
        Instantiate(bulletShootGunPrefab, firePointGun1.position, firePointGun1.rotation);
        Instantiate(bulletShootGunPrefab, firePointGun2.position, firePointGun2.rotation);
        Instantiate(bulletShootGunPrefab, firePointGun3.position, firePointGun3.rotation);
        Instantiate(bulletShootGunPrefab, firePointGun4.position, firePointGun4.rotation);
    }
    public IEnumerator shoot ()
    {
        canShoot = false;
        isCoolingDown = true;
        yield return new WaitForSeconds(1.5f);
        isCoolingDown = false;
        canShoot = true; 
    }
    public IEnumerator bangSoundTimer()
    {
        am.shootGunSound();
        bangsound = true;
        yield return new WaitForSeconds(0.5f);
        bangsound = false;
    }
    public IEnumerator flashTimer()
    {
        flash.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        flash.SetActive(false);
    }


}
