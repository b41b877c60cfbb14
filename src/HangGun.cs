/*
 * Fires the handgun when the Fire input triggers, choosing a loud or a silenced shot and taking
 * ammo counts from SaveManager on Nintendo Switch and from PlayerPrefs elsewhere. Each frame
 * Update first derives canShoot from the PlayerController's flags, then runs the fire checks, then
 * refreshes silencerEquiped from GameManager. A shot spawns a bullet, plays a sound, shows the
 * flash and starts the shoot coroutine. That coroutine holds isCoolingDown for 1.5 seconds, which
 * keeps Update from turning canShoot back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HangGun : MonoBehaviour
{
    GameManager gm;
    AudioManager am;

    /// <summary>
    /// The bullet is spawned at this transform's position with its rotation.
    /// </summary>
    public Transform firePointGun;
    public GameObject bulletPrefab;
    public GameObject flash;
    /// <summary>
    /// The end of Update overwrites this every frame from GameManager.Instance.silencerEquiped and
    /// the silencer material count, so a value set in the inspector does not last.
    /// </summary>
    public bool silencerEquiped;
    public int silencerHealth;

    public bool canShoot;
    public bool bangsound;
    /// <summary>
    /// This is true only while shoot() is waiting.
    /// </summary>
    bool isCoolingDown;

    PlayerController p_Script;
    public bool isFacingRight;
    public InputMaster controls;

    private void Awake()
    {
        // Awake runs before OnEnable, so controls already exists when OnEnable enables it.
        controls = new InputMaster();
    }


    // Start is called before the first frame update
    void Start()
    {
        // The lookups need objects with exactly these names in the scene.
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        p_Script = GameObject.Find("Player").GetComponent<PlayerController>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        canShoot = false;
        bangsound = false;
        flash.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // canShoot copies canNotShoot, which the player sets while aiming, but only while the
        // handgun is equipped, and it stays false while the shot cooldown runs; with it unequipped
        // the last value is kept.
        if(p_Script.equipedHandGun == true && p_Script.canNotShoot == true && isCoolingDown == false)
        {
            canShoot = true;
        }
        else if(p_Script.equipedHandGun == true && p_Script.canNotShoot == false)
        {
            canShoot = false;
        }

        // This copies the player's facing each frame.
        if(p_Script.isFacingRight == true)
        {
            isFacingRight = true;     
        }
        else if(p_Script.isFacingRight == false)
        {
            isFacingRight = false;   
        }

        // Both stores use the same keys, so a key renamed in one branch must also be renamed in
        // the other.
        if(gm.nintendoSwitch == true)
        {
            if (controls.Player.Fire.triggered && silencerEquiped == false && canShoot == true && p_Script.equipedHandGun == true)
            {
                // With one or more bullets the gun fires, with exactly 0 it plays the empty sound,
                // and a negative count does neither.
                if (SaveManager.GetInt("handGunBulletTemp", 0) >= 1)
                {
                    HandGunShoot();
                    // StartCoroutine runs shoot() up to its first yield right away, so canShoot is
                    // already false when the later fire checks run in this frame.
                    StartCoroutine(shoot());
                }


                else if (SaveManager.GetInt("handGunBulletTemp", 0) == 0 && canShoot == true)
                {
                    am.noAmmoSound();
                }
            }
        }

        if(gm.nintendoSwitch == false)
        {
            if (controls.Player.Fire.triggered && silencerEquiped == false && canShoot == true && p_Script.equipedHandGun == true)
            {
                if (PlayerPrefs.GetInt("handGunBulletTemp") >= 1)
                {
                    HandGunShoot();
                    StartCoroutine(shoot());
                }


                else if (PlayerPrefs.GetInt("handGunBulletTemp") == 0 && canShoot == true)
                {
                    am.noAmmoSound();
                }
            }
        }

        // Unlike the unsilenced checks, this branch does not test equipedHandGun and relies on
        // canShoot alone.
        if(gm.nintendoSwitch == true)
        {
            if (controls.Player.Fire.triggered && silencerEquiped == true && canShoot == true)
            {
                if (SaveManager.GetInt("handGunBulletTemp", 0) >= 1)
                {
                    HandGunShootSilencer();
                    StartCoroutine(shoot());
                }

                else if (SaveManager.GetInt("handGunBulletTemp", 0) == 0 && canShoot == true)
                {
                    am.noAmmoSound();
                }
            }
        }

        if(gm.nintendoSwitch == false)
        {
            if (controls.Player.Fire.triggered && silencerEquiped == true && canShoot == true)
            {
                if (PlayerPrefs.GetInt("handGunBulletTemp") >= 1)
                {
                    HandGunShootSilencer();
                    StartCoroutine(shoot());
                }

                else if (PlayerPrefs.GetInt("handGunBulletTemp") == 0 && canShoot == true)
                {
                    am.noAmmoSound();
                }
            }
        }

        // The silencer state is read after the fire checks, so a change only affects shots from
        // the next frame.
        if(gm.nintendoSwitch == true)
        {
            if (GameManager.Instance.silencerEquiped == true && SaveManager.GetInt("silencerMaterialTemp", 0) >= 1)
            {
                silencerEquiped = true;
            }

            if (GameManager.Instance.silencerEquiped == true && SaveManager.GetInt("silencerMaterialTemp", 0) == 0)
            {
                silencerEquiped = false;
            }

            if (GameManager.Instance.silencerEquiped == false)
            {
                silencerEquiped = false;
                return;
            }
        }
        if(gm.nintendoSwitch == false)
        {
            if (GameManager.Instance.silencerEquiped == true && PlayerPrefs.GetInt("silencerMaterialTemp") >= 1)
            {
                silencerEquiped = true;
            }

            if (GameManager.Instance.silencerEquiped == true && PlayerPrefs.GetInt("silencerMaterialTemp") == 0)
            {
                silencerEquiped = false;
            }

            if (GameManager.Instance.silencerEquiped == false)
            {
                silencerEquiped = false;
            }
        }
    }

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
        // A shoot() coroutine stopped during its wait would leave isCoolingDown true, and Update
        // would then never set canShoot again.
        isCoolingDown = false;
    }

    public void HandGunShoot()
    {
        StartCoroutine(bangSoundTimer());
        StartCoroutine(flashTimer());
        Instantiate(bulletPrefab, firePointGun.position, firePointGun.rotation);
        // Ammo bookkeeping is left to GameManager.
        GameManager.Instance.minusHandGunBullet();
    }

    void HandGunShootSilencer()
    {
        StartCoroutine(silencerSoundTimer());
        Instantiate(bulletPrefab, firePointGun.position, firePointGun.rotation);
        GameManager.Instance.minusHandGunBullet();
        // A silenced shot also calls minusSilencer, and the silencer stays on only while the
        // silencer material count is at least 1.
        GameManager.Instance.minusSilencer();
    }

    public IEnumerator shoot()
    {
        canShoot = false;
        isCoolingDown = true;
        // The cooldown is 1.5 seconds of scaled time, about 90 frames at 60 fps.
        yield return new WaitForSeconds(1.5f);
        isCoolingDown = false;
        canShoot = true;
    }

    public IEnumerator bangSoundTimer()
    {
        am.handGunSound();
        // The flag stays true for 0.5 seconds after each loud shot.
        bangsound = true;
        yield return new WaitForSeconds(0.5f);
        bangsound = false;
    }

    public IEnumerator silencerSoundTimer()
    {
        am.silencer();
        yield return new WaitForSeconds(0.5f);
    }

    public IEnumerator flashTimer()
    {
        // The muzzle flash shows for 0.1 seconds.
        flash.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        flash.SetActive(false);
    }


}
