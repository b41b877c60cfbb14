/*
 * Tracks the player's health and death state, and handles the items the player collects from
 * trigger objects. AdjustHealth applies damage or healing. When damage leaves health on a multiple
 * of ten, it starts a three-second invulnerability window. At zero health it picks one of three
 * death coroutines, using rocket and mall flags that Update copies from PlayerController every
 * frame. The normal death restarts the level through the GameManager, while the rocket and mall
 * deaths show the loading screen and load creditScene. The trigger callbacks raise per-item
 * counters on GameManager.Instance, append the item's name to the GameManager's savedItems and
 * deactivate the item.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement; 
using UnityEngine.UI;

/// <summary>
/// Expects a BoxCollider2D and a PlayerController on the same GameObject, and scene objects named
/// AudioManager and GameManager, all looked up in Start.
/// </summary>
public class PlayerStatus : MonoBehaviour
{
    AudioManager am;
    GameManager gm;

    /// <summary>
    /// Upper bound for health: AdjustHealth clamps to it and Start fills health to it.
    /// </summary>
    public int maxHealth = 100;
    /// <summary>
    /// Held within 0 to maxHealth at the end of every AdjustHealth call. The invulnerability checks
    /// compare it with exact multiples of ten, so damage amounts that step past those values never
    /// start the timer.
    /// </summary>
    public  int health;
    public  int score;

    /// <summary>
    /// Set while the normal death coroutine waits, and checked by all three death branches, so no
    /// death sequence starts during those ten seconds.
    /// </summary>
    public bool isDead;
    /// <summary>
    /// While true, negative amounts passed to AdjustHealth leave health unchanged; in this class
    /// only InvulnerableTimer sets and clears it.
    /// </summary>
    public bool isInvulnerable;
    /// <summary>
    /// Set when the rocket death starts and cleared only by LoadAsynchronouslyCredit after its
    /// wait, so further lethal hits do not start that death twice.
    /// </summary>
    public bool isDeadRocket;
    /// <summary>
    /// Same role as isDeadRocket for the mall death, cleared in the same place.
    /// </summary>
    public bool isDeadMall;

    public GameObject deathEffect;

    BoxCollider2D _playerCollider;
    PlayerController _player;
    Scene scene;

    public bool isActive = false;
   public bool isBeingDisabled = false;

    /// <summary>
    /// Name of the scene loaded after a rocket or mall death.
    /// </summary>
    public string creditScene;
    public string NextScene;
    /// <summary>
    /// rocketDeath and mallDeath are copies of PlayerController.isRocket and isInsideMallBox,
    /// refreshed by Update every frame; AdjustHealth reads them to choose the death sequence.
    /// </summary>
    public bool rocketDeath;
    public bool mallDeath;

    /// <summary>
    /// Input actions; the trigger callbacks read the action button from them.
    /// </summary>
    public InputMaster controls;

    public GameObject loadingScreen;

    private void Awake()
    {
        // Created in Awake because Unity calls OnEnable right after Awake and before Start.
        // OnEnable enables controls, so creating them any later would leave the field null at that
        // point.
        controls = new InputMaster();
    }


    // Start is called before the first frame update
    void Start()
    {
        // loadingScreen must be assigned in the Inspector. It is hidden here and shown only by the
        // rocket and mall deaths.
        loadingScreen.SetActive(false);
        // Both managers are found by GameObject name, so objects named exactly AudioManager and
        // GameManager must exist when Start runs; otherwise Find returns null and these lines
        // throw.
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        _playerCollider = gameObject.GetComponent<BoxCollider2D>();
        _player = gameObject.GetComponent<PlayerController>();
        scene = SceneManager.GetActiveScene();
        // Health starts full each time this component starts.
        health = maxHealth;
    }

    // Update is called once per frame
    void Update()
    {
            // The paired ifs mirror each PlayerController flag exactly, so a value written to
            // rocketDeath or mallDeath elsewhere lasts only until the next Update.
            if(_player.isRocket == true)
            {
                rocketDeath = true;
            }
            if(_player.isRocket == false)
            {
                rocketDeath = false;
            }

            if(_player.isInsideMallBox == true)
            {
                mallDeath = true;
            }

            if(_player.isInsideMallBox == false)
            {
                mallDeath = false;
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


    /// <summary>
    /// Negative amounts are damage and positive amounts heal; zero only re-runs the clamps. Damage
    /// is checked for death or invulnerability before the final clamp, so health can be briefly
    /// negative. For example, with health 5 and amount -20, health becomes -15, the death check
    /// sees a value at or below zero, and the clamp then stores 0.
    /// </summary>
    public void AdjustHealth(int amount)
    {
        if (amount < 0)
        {
            // Damage is ignored while invulnerable. The death check below still runs at zero
            // health, so each death sequence is blocked by the flag it sets while it runs.
            if(isInvulnerable == false)
            {
                health += amount;
            }

            // Compares the int health with a float literal. Each small int converts to float
            // exactly, so this works as an ordinary at-or-below-zero test, and the equality tests
            // below work the same way.
            if(health <= 0f)
            {
                // Rocket and mall deaths are each blocked by isDead and by their own flag. If both
                // flags are true, both sequences start.
                if(isDead == false && isDeadRocket == false && rocketDeath == true )
                {
                    Debug.Log("RokcetDeath");
                    // Coroutines here are started by method name as a string, so renaming any of
                    // these methods breaks the call without a compile error.
                    StartCoroutine("DeathAnimationRocket");
                }
                
                if(isDead == false && isDeadMall == false && mallDeath == true)
                {
                    Debug.Log("DeathMall");
                    StartCoroutine("DeathAnimationMall");
                }
                
                // The normal death runs only when neither special mode is set and no normal or
                // rocket death is running. The rocket death clears rocketDeath while it runs.
                if(isDead == false && isDeadRocket == false && mallDeath == false && rocketDeath == false)
                {
                    Debug.Log("DeathNormal");
                    StartCoroutine("DeathAnimation");
                }
                    
                
                
            }

            else if(health == 90f)
            {
                // The chain starts InvulnerableTimer only when health ends exactly on 90, 80 and
                // so on down to 10. From 100, a hit of -10 gives 90 and three seconds of
                // invulnerability, while a hit of -15 gives 85 and none. A hit during the window
                // leaves health on the same multiple, so it starts a further timer alongside the
                // running one.
                StartCoroutine("InvulnerableTimer");
            }
            else if(health == 80f)
            {
                StartCoroutine("InvulnerableTimer");
            }
            else if(health == 70f)
            {
                StartCoroutine("InvulnerableTimer");
            }
            else if(health == 60f)
            {
                StartCoroutine("InvulnerableTimer");
            }
            else if(health == 50f)
            {
                StartCoroutine("InvulnerableTimer");
            }
            else if(health == 40f)
            {
                StartCoroutine("InvulnerableTimer");
            }
            else if(health == 30f)
            {
                StartCoroutine("InvulnerableTimer");
            }
             else if(health == 20f)
            {
                StartCoroutine("InvulnerableTimer");
            }
             else if(health == 10f)
            {
                StartCoroutine("InvulnerableTimer");
            }
        }
        else if (amount > 0)
        {
            // Healing applies even while invulnerable or during a death sequence, and the clamp
            // below caps it: health 95 plus 20 gives 115, which is stored as 100.
            health += amount;
        }

        // Both clamps run after the checks above, for damage and healing alike.
        if (health < 0)
        {
            health = 0;
        }

        if(health > maxHealth)
        {
            health = maxHealth;
        }
       
    }

    public void AdjustScore(int amount)
    {
        
    }

    /// <summary>
    /// Rocket death sets isDeadRocket so it cannot start again, waits nine seconds, then shows the
    /// loading screen and hands off to LoadAsynchronouslyCredit, which clears the flags later.
    /// </summary>
    IEnumerator DeathAnimationRocket()
    {
        Debug.Log("CHECK1");
        isDeadRocket = true;
        
        yield return new WaitForSeconds(9f);
        loadingScreen.SetActive(true);
        Debug.Log("CHECK2");
        StartCoroutine(LoadAsynchronouslyCredit(creditScene));
        
    }

    /// <summary>
    /// Normal death: isDead blocks every further death for ten seconds and is cleared again before
    /// the restart.
    /// </summary>
    IEnumerator DeathAnimation()
    {
        Debug.Log("NormalDeathCheck");
        isDead = true;
        yield return new WaitForSeconds(10f);
        isDead = false;
        // RestartLevel waits 0.1 seconds, so gm.DeathScreen on the next line runs before
        // gm.DeadRestart.
        StartCoroutine("RestartLevel");
        gm.DeathScreen();
        
    }

    /// <summary>
    /// Mall death follows the rocket death but waits six seconds. It clears mallDeath, which Update
    /// rewrites from PlayerController on the next frame.
    /// </summary>
    IEnumerator DeathAnimationMall()
    {
        isDeadMall = true;
        yield return new WaitForSeconds(6f);
        loadingScreen.SetActive(true);
        mallDeath = false;
        StartCoroutine(LoadAsynchronouslyCredit(creditScene));
        
    }

    /// <summary>
    /// Each call holds isInvulnerable for three seconds. Overlapping calls each clear it when their
    /// own wait ends, so the earliest one to finish ends the window.
    /// </summary>
    IEnumerator InvulnerableTimer()
    {
        isInvulnerable = true;
        yield return new WaitForSeconds(3f);
        isInvulnerable = false;
    }

    /// <summary>
    /// The 0.1-second delay places DeadRestart after the DeathScreen call that DeathAnimation makes
    /// in the same frame.
    /// </summary>
    IEnumerator RestartLevel()
    {
        yield return new WaitForSeconds(0.1f);
        gm.DeadRestart();
    }


    /// <summary>
    /// Restores full health after a 0.1-second wait.
    /// </summary>
    IEnumerator CreditsMenu()
    {
        Debug.Log("CreditIEMUNATOR");
        yield return new WaitForSeconds(0.1f);
        health = maxHealth;
    }

    /// <summary>
    /// The parameter hides the NextScene field. The scene named by the caller starts loading after
    /// a one-second wait, and the coroutine does not wait for the load to finish.
    /// </summary>
    IEnumerator LoadAsynchronously(string NextScene)
    {
       
        yield return new WaitForSeconds(1f);
        
        SceneManager.LoadSceneAsync(NextScene);
    }

    /// <summary>
    /// Moves the player to the world origin and starts loading creditScene. After a fixed 20
    /// seconds it hides the loading screen and clears the rocket and mall death state, so a later
    /// lethal hit can start a death again. The wait is timed and is not tied to the load finishing.
    /// The parameter hides the field of the same name.
    /// </summary>
    IEnumerator LoadAsynchronouslyCredit(string creditScene)
    {
        Debug.Log("CHECK3");
         _player.transform.position = new Vector3(0f,0f,0f);
         SceneManager.LoadSceneAsync(creditScene);
            yield return new WaitForSeconds(20f);
         
        
        loadingScreen.SetActive(false);
        // isRocket is cleared before rocketDeath, so Update does not copy true back into
        // rocketDeath from the player.
        _player.isRocket = false;
        isDeadRocket = false;
        isDeadMall = false;
        rocketDeath = false;
       
    }

    

    /// <summary>
    /// Runs each physics step while another collider overlaps the player's trigger.
    /// ActionButton.triggered is true only in the frame of the press, so an item is taken when the
    /// player presses while touching it. An object has one tag, so at most one branch matches per
    /// call. Deactivating the object ends its trigger contacts, so one press takes an item once.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collider)
    {

        if (controls.Player.ActionButton.triggered && collider.tag == "RedMaterial")
        {

            // Each material, ammo, silencer, needle or USB pickup raises its own counter and
            // LooterCounter on GameManager.Instance. Its name is written to gm.savedItems at index
            // savedCounter, which then advances, so savedCounter equals the number of names
            // stored.
            GameManager.Instance.RedMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "YellowMaterial")
        {

            GameManager.Instance.YellowMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

       if (controls.Player.ActionButton.triggered && collider.tag == "GreenMaterial")
        {

            GameManager.Instance.GreenMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "BlackMaterial")
        {

            GameManager.Instance.BlackMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

       if (controls.Player.ActionButton.triggered && collider.tag == "BronzeMaterial")
        {

            GameManager.Instance.BronzeMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "WeaponMaterial")
        {

            GameManager.Instance.WeaponMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

       if (controls.Player.ActionButton.triggered && collider.tag == "LevelCard")
        {

            GameManager.Instance.LevelCardCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "HandGunBullet")
        {

            GameManager.Instance.HandGunBulletCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }
        

        if (controls.Player.ActionButton.triggered && collider.tag == "ShootGunBullet")
        {

            GameManager.Instance.ShootGunBulletCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

       if (controls.Player.ActionButton.triggered && collider.tag == "RifleBullet")
        {

            GameManager.Instance.RifleBulletCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }
        if (controls.Player.ActionButton.triggered && collider.tag == "HandGunSilencerMaterial")
        {

            GameManager.Instance.SilencerCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

         if (controls.Player.ActionButton.triggered && collider.tag == "Needle")
        {

            GameManager.Instance.NeedleCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

         if (controls.Player.ActionButton.triggered && collider.tag == "USB")
        {

            GameManager.Instance.USBCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }


        if (controls.Player.ActionButton.triggered && collider.tag == "Knife")
        {

            // Knife and puzzle pieces are counted and recorded like the items above but leave
            // LooterCounter unchanged.
            GameManager.Instance.KnifeCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle1")
        {

            GameManager.Instance.Puzzle1Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle2")
        {

            GameManager.Instance.Puzzle2Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle3")
        {

            GameManager.Instance.Puzzle3Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle4")
        {

            GameManager.Instance.Puzzle4Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle5")
        {

            GameManager.Instance.Puzzle5Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle6")
        {

            GameManager.Instance.Puzzle6Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        // Texts and the phone call have no counter; picking them up only records their names and
        // removes them.
        if (collider.tag == "JillText")
        {
            if (controls.Player.ActionButton.triggered)
            {
                gm.savedItems[gm.savedCounter] = collider.gameObject.name;
                gm.savedCounter += 1;
                collider.gameObject.SetActive(false);
            }
        }

        if (collider.tag == "NannyText")
        {
            if (controls.Player.ActionButton.triggered)
            {
                gm.savedItems[gm.savedCounter] = collider.gameObject.name;
                gm.savedCounter += 1;
                collider.gameObject.SetActive(false);
            }
        }

        if (collider.tag == "PhoneCall")
        {
            if (controls.Player.ActionButton.triggered)
            {
                gm.savedItems[gm.savedCounter] = collider.gameObject.name;
                gm.savedCounter += 1;
                collider.gameObject.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Runs once when a collider first overlaps the player. StoryProgress objects are taken on
    /// contact with no button press. The pickup branches below repeat those in OnTriggerStay2D, so
    /// a press in the entry frame also collects.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {

        if (collider.tag == "StoryProgress")
        {
                // Counted, recorded and deactivated at once, so each StoryProgress object is taken
                // a single time.
                GameManager.Instance.StoryProgressCounter++;
                gm.savedItems [gm.savedCounter] = collider.gameObject.name;
                gm.savedCounter+= 1;
                collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "RedMaterial")
        {

            GameManager.Instance.RedMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;
            Debug.Log("NormalDeathCheck");

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "YellowMaterial")
        {

            GameManager.Instance.YellowMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

       if (controls.Player.ActionButton.triggered && collider.tag == "GreenMaterial")
        {

            GameManager.Instance.GreenMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "BlackMaterial")
        {

            GameManager.Instance.BlackMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

       if (controls.Player.ActionButton.triggered && collider.tag == "BronzeMaterial")
        {

            GameManager.Instance.BronzeMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "WeaponMaterial")
        {

            GameManager.Instance.WeaponMaterialCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

       if (controls.Player.ActionButton.triggered && collider.tag == "LevelCard")
        {

            GameManager.Instance.LevelCardCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }


        if (controls.Player.ActionButton.triggered && collider.tag == "HandGunBullet")
        {

            GameManager.Instance.HandGunBulletCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }
        

        if (controls.Player.ActionButton.triggered && collider.tag == "ShootGunBullet")
        {

            GameManager.Instance.ShootGunBulletCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

       if (controls.Player.ActionButton.triggered && collider.tag == "RifleBullet")
        {

            GameManager.Instance.RifleBulletCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }
        if (controls.Player.ActionButton.triggered && collider.tag == "HandGunSilencerMaterial")
        {

            GameManager.Instance.SilencerCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

         if (controls.Player.ActionButton.triggered && collider.tag == "Needle")
        {

            GameManager.Instance.NeedleCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }

         if (controls.Player.ActionButton.triggered && collider.tag == "USB")
        {

            GameManager.Instance.USBCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter++;
            collider.gameObject.SetActive(false);
            GameManager.Instance.LooterCounter++;

        }


        if (controls.Player.ActionButton.triggered && collider.tag == "Knife")
        {

            GameManager.Instance.KnifeCounter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle1")
        {

            GameManager.Instance.Puzzle1Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle2")
        {

            GameManager.Instance.Puzzle2Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle3")
        {

            GameManager.Instance.Puzzle3Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle4")
        {

            GameManager.Instance.Puzzle4Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle5")
        {

            GameManager.Instance.Puzzle5Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (controls.Player.ActionButton.triggered && collider.tag == "Puzzle6")
        {

            GameManager.Instance.Puzzle6Counter++;
            gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            gm.savedCounter += 1;
            collider.gameObject.SetActive(false);

        }

        if (collider.tag == "PhoneCall")
        {
           // The ringtone and vibration toggles only decide which sounds play; the call can be
           // picked up either way.
           if(gm.ringToneToggle.isOn)
            {
                am.ringTone();
            }

            if(!gm.ringToneToggle.isOn)
            {
                // Each toggle is read only at the moment of entry, so changing it while inside the
                // trigger has no effect until the next entry.
                Debug.Log("Ringing SOUND OFF!");
            }

           if(gm.vibrationToggle.isOn)
            {
                am.vibration();
            }

            if(!gm.vibrationToggle.isOn)
            {
                Debug.Log("Vibration SOUND OFF!");
            }


            // Ringtone and vibration are triggered on enter. A press in that same frame picks the
            // call up here; a later press is handled in OnTriggerStay2D.
            if (controls.Player.ActionButton.triggered) {
            	gm.savedItems [gm.savedCounter] = collider.gameObject.name;
            	gm.savedCounter += 1;
            	collider.gameObject.SetActive (false);
            }
        }
    }
}
