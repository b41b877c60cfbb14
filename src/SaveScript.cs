/*
 * Restores and saves game progress for one scene. It uses SaveManager when GameManager's
 * nintendoSwitch flag is set and PlayerPrefs otherwise, with the same keys in both stores. Each
 * tracked count lives under two keys: a Temp key holding the running value and a plain key holding
 * the value at the last save. Start copies plain into Temp when resuming from the menu, and
 * SaveGame copies Temp into plain. Start also places the player, sets health and replays the state
 * of every object named in GameManager.savedItems, choosing its path from the canLoad,
 * isComingFromMenu and hasSavedGame flags. SaveGame relies on references that Start looks up, so
 * Start must run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Attach to an object in a scene that also holds active objects named GameManager and Player,
/// since both are found by name rather than assigned.
/// </summary>
public class SaveScript : MonoBehaviour
{
    /// <summary>
    /// Overwritten in Start with the active object named Player, so any value set in the Inspector
    /// is replaced.
    /// </summary>
    public GameObject Player;
    /// <summary>
    /// Taken from Player in Start; its health is what gets written under hp and restored on a load.
    /// </summary>
    public PlayerStatus playerStatus;
    /// <summary>
    /// Set by SaveGame to the active scene's name and mirrored to GameManager and the
    /// lastSavedScene key; nothing in this class reads it back.
    /// </summary>
    public string saveSceneName;
    /// <summary>
    /// Position captured by the most recent SaveGame call, also copied to GameManager.lastSavedPos.
    /// </summary>
    public Vector3 savePosition;
    /// <summary>
    /// Found by name in Start. It supplies the platform flag, the savedItems list, the in-memory
    /// last position and health, and the UI text fields that SaveGame refreshes.
    /// </summary>
    public GameManager _gm;

    /// <summary>
    /// Spawn point used when the scene is entered from the menu with no load pending. Nothing in
    /// this class sets it, so it comes from the Inspector and stays Vector3.zero if left unset.
    /// </summary>
    public Vector3 sceneStartPos;

    /// <summary>
    /// Scratch reference reused for each name in the savedItems loops; it carries no meaning
    /// between calls.
    /// </summary>
    private GameObject objectToLoad;

    /// <summary>
    /// Runs once when the scene starts. The two platform blocks test nintendoSwitch and its
    /// negation, so one block runs for a given flag value. In each block a menu load with canLoad
    /// set uses the stored coordinates, and an in-session load uses GameManager's memory. A menu
    /// entry without canLoad falls through to sceneStartPos.
    /// </summary>
    void Start()
    {
        // GameObject.Find only sees active objects. If either name is missing or inactive,
        // GetComponent is called on null, Start throws, and nothing below it is restored.
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        Player = GameObject.Find("Player");
        playerStatus = Player.GetComponent<PlayerStatus>();
        // This block passes explicit defaults of 0 to SaveManager. The PlayerPrefs block relies on
        // GetInt returning 0 for missing keys, so both blocks read an absent key as 0.
        if (_gm.nintendoSwitch)
        {
            // Resuming a saved game from the menu, which needs both flags at 1. For example, with
            // redMaterial at 4 from the last save and redMaterialTemp at 9 from an unsaved
            // session, this copy sets redMaterialTemp back to 4, so play resumes from the saved
            // counts.
            if(SaveManager.GetInt("isComingFromMenu", 0) == 1 && SaveManager.GetInt("canLoad", 0) == 1)
            {
                SaveManager.SetInt("redMaterialTemp", SaveManager.GetInt("redMaterial", 0));
                SaveManager.SetInt("yellowMaterialTemp", SaveManager.GetInt("yellowMaterial", 0));
                SaveManager.SetInt("greenMaterialTemp", SaveManager.GetInt("greenMaterial", 0));
                SaveManager.SetInt("blackMaterialTemp", SaveManager.GetInt("blackMaterial", 0));
                SaveManager.SetInt("bronzeMaterialTemp", SaveManager.GetInt("bronzeMaterial", 0));
                SaveManager.SetInt("weaponMaterialTemp", SaveManager.GetInt("weaponMaterial", 0));
                SaveManager.SetInt("handGunBulletTemp", SaveManager.GetInt("handGunBullet", 0));
                SaveManager.SetInt("shootGunBulletTemp", SaveManager.GetInt("shootGunBullet", 0));
                SaveManager.SetInt("rifleBulletTemp", SaveManager.GetInt("rifleBullet", 0));
                SaveManager.SetInt("silencerMaterialTemp", SaveManager.GetInt("silencerMaterial", 0));
                SaveManager.SetInt("needleMaterialTemp", SaveManager.GetInt("needleMaterial", 0));
                SaveManager.SetInt("usbMaterialTemp", SaveManager.GetInt("usbMaterial", 0));
                SaveManager.SetInt("knifeMaterialTemp", SaveManager.GetInt("knifeMaterial", 0));
                SaveManager.SetInt("handGunMaterialTemp", SaveManager.GetInt("handGunMaterial", 0));
                SaveManager.SetInt("shootGunMaterialTemp", SaveManager.GetInt("shootGunMaterial", 0));
                SaveManager.SetInt("rifleMaterialTemp", SaveManager.GetInt("rifleMaterial", 0));
                SaveManager.SetInt("puzzle1Temp", SaveManager.GetInt("puzzle1", 0));
                SaveManager.SetInt("puzzle2Temp", SaveManager.GetInt("puzzle2", 0));
                SaveManager.SetInt("puzzle3Temp", SaveManager.GetInt("puzzle3", 0));
                SaveManager.SetInt("puzzle4Temp", SaveManager.GetInt("puzzle4", 0));
                SaveManager.SetInt("puzzle5Temp", SaveManager.GetInt("puzzle5", 0));
                SaveManager.SetInt("puzzle6Temp", SaveManager.GetInt("puzzle6", 0));
                SaveManager.SetInt("lvlCardTemp", SaveManager.GetInt("lvlCard", 0));
                SaveManager.SetInt("storyMaterialTemp", SaveManager.GetInt("storyMaterial", 0));
                SaveManager.SetInt("weaponMasterMaterialTemp", SaveManager.GetInt("weaponMasterMaterial", 0));
                SaveManager.SetInt("zombieKillerMaterialTemp", SaveManager.GetInt("zombieKillerMaterial", 0));
                SaveManager.SetInt("splatterMaterialTemp", SaveManager.GetInt("splatterMaterial", 0));
                SaveManager.SetInt("looterMaterialTemp", SaveManager.GetInt("looterMaterial", 0));
                SaveManager.SetInt("puzzleBrainMaterialTemp", SaveManager.GetInt("puzzleBrainMaterial", 0));

                // canLoad is cleared here, so neither the else-if below nor a later scene start
                // loads again until something sets it back to 1.
                SaveManager.SetInt("canLoad", 0);
                // Positions are stored as floats, so the player lands where the save was made. An
                // older save holds them as ints under the same keys, which are read as the default.
                Player.transform.position = new Vector3(SaveManager.GetFloat("posX", SaveManager.GetInt("posX", 0)), SaveManager.GetFloat("posY", SaveManager.GetInt("posY", 0)), SaveManager.GetFloat("posZ", SaveManager.GetInt("posZ", 0)));
                // Health comes from the store on this path, while the in-session path takes it
                // from GameManager; a missing hp reads as 0.
                playerStatus.health = SaveManager.GetInt("hp", 0);
                // Clearing the flag here keeps the isComingFromMenu check further down from moving
                // the player on to sceneStartPos right after a load.
                SaveManager.SetInt("isComingFromMenu", 0);
                // Called only after the Temp keys hold the saved counts.
                _gm.LoadMats();
            }
            else if(SaveManager.GetInt("hasSavedGame", 0) == 1 && SaveManager.GetInt("canLoad", 0) == 1)
            {
                SaveManager.SetInt("canLoad", 0);
                Player.transform.position = _gm.lastSavedPos;
                playerStatus.health = _gm.playerHP;
            }

            // The flag can still be 1 here only when the first branch did not run, which means an
            // entry from the menu with canLoad not at 1. In that case the player starts at
            // sceneStartPos and the flag is cleared.
            if(SaveManager.GetInt("isComingFromMenu", 0) == 1)
            {
                Player.transform.position = sceneStartPos;
                SaveManager.SetInt("isComingFromMenu", 0);
            }
            
            
            
            // Replays saved object state. Each name is looked up, and the first matching component
            // in this chain decides the action, so an object carrying both PinCode and OpenScript
            // only gets PinCode's OpenDoor. Objects with none of the listed components are
            // destroyed.
            foreach (var saveableObjectName in _gm.savedItems)
            {
                

                // Find returns one active object with that name, or null. Inactive objects, and
                // any further objects sharing the name, are not touched.
                objectToLoad = GameObject.Find(saveableObjectName);
                // A name with no active object in this scene is skipped silently, so the list can
                // hold names that belong to other scenes.
                if (objectToLoad != null)
                {
                    if (objectToLoad.GetComponent<PinCode>() != null)
                    {
                        objectToLoad.GetComponent<PinCode>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<OpenScript>() != null)
                    {
                        // Lockers are opened by setting the OpenMode animator parameter directly
                        // instead of through a method. lockerAnimator must be assigned, or this
                        // line throws.
                        objectToLoad.GetComponent<OpenScript>().lockerAnimator.SetBool("OpenMode", true);
                    }
                    else if (objectToLoad.GetComponent<ActivateTextAtLine>() != null)
                    {
                        objectToLoad.GetComponent<ActivateTextAtLine>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<PopUpUI>() != null)
                    {
                        objectToLoad.GetComponent<PopUpUI>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<AIGroundMovement>() != null)
                    {
                        objectToLoad.GetComponent<AIGroundMovement>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<OrionScare>() != null)
                    {
                        objectToLoad.GetComponent<OrionScare>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<triggerScript>() != null)
                    {
                        objectToLoad.GetComponent<triggerScript>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<ScareVillage>() != null)
                    {
                        objectToLoad.GetComponent<ScareVillage>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<NannyScript>() != null)
                    {
                        objectToLoad.GetComponent<NannyScript>().OpenDoor();
                    }
                    else
                    {
                        // Destroy takes effect at the end of the frame, so the object still exists
                        // for the rest of this Start.
                        Destroy(objectToLoad);
                    }
                }
                
            }
            

            
        }

        // Repeats the Switch block's steps against PlayerPrefs; a change to one block needs the
        // matching change in the other.
        if (!_gm.nintendoSwitch)
        {

            // GetInt without a default returns 0 for missing keys. A store with no flags written
            // therefore takes neither load branch nor the menu-entry branch.
            if(PlayerPrefs.GetInt("isComingFromMenu") == 1 && PlayerPrefs.GetInt("canLoad") == 1)
            {
                // Copies the saved counts into the running Temp keys, the reverse of the commit in
                // SaveGame.
                PlayerPrefs.SetInt("redMaterialTemp", PlayerPrefs.GetInt("redMaterial"));
                PlayerPrefs.SetInt("yellowMaterialTemp", PlayerPrefs.GetInt("yellowMaterial"));
                PlayerPrefs.SetInt("greenMaterialTemp", PlayerPrefs.GetInt("greenMaterial"));
                PlayerPrefs.SetInt("blackMaterialTemp", PlayerPrefs.GetInt("blackMaterial"));
                PlayerPrefs.SetInt("bronzeMaterialTemp", PlayerPrefs.GetInt("bronzeMaterial"));
                PlayerPrefs.SetInt("weaponMaterialTemp", PlayerPrefs.GetInt("weaponMaterial"));
                PlayerPrefs.SetInt("handGunBulletTemp", PlayerPrefs.GetInt("handGunBullet"));
                PlayerPrefs.SetInt("shootGunBulletTemp", PlayerPrefs.GetInt("shootGunBullet"));
                PlayerPrefs.SetInt("rifleBulletTemp", PlayerPrefs.GetInt("rifleBullet"));
                PlayerPrefs.SetInt("silencerMaterialTemp", PlayerPrefs.GetInt("silencerMaterial"));
                PlayerPrefs.SetInt("needleMaterialTemp", PlayerPrefs.GetInt("needleMaterial"));
                PlayerPrefs.SetInt("usbMaterialTemp", PlayerPrefs.GetInt("usbMaterial"));
                PlayerPrefs.SetInt("knifeMaterialTemp", PlayerPrefs.GetInt("knifeMaterial"));
                PlayerPrefs.SetInt("handGunMaterialTemp", PlayerPrefs.GetInt("handGunMaterial"));
                PlayerPrefs.SetInt("shootGunMaterialTemp", PlayerPrefs.GetInt("shootGunMaterial"));
                PlayerPrefs.SetInt("rifleMaterialTemp", PlayerPrefs.GetInt("rifleMaterial"));
                PlayerPrefs.SetInt("puzzle1Temp", PlayerPrefs.GetInt("puzzle1"));
                PlayerPrefs.SetInt("puzzle2Temp", PlayerPrefs.GetInt("puzzle2"));
                PlayerPrefs.SetInt("puzzle3Temp", PlayerPrefs.GetInt("puzzle3"));
                PlayerPrefs.SetInt("puzzle4Temp", PlayerPrefs.GetInt("puzzle4"));
                PlayerPrefs.SetInt("puzzle5Temp", PlayerPrefs.GetInt("puzzle5"));
                PlayerPrefs.SetInt("puzzle6Temp", PlayerPrefs.GetInt("puzzle6"));
                PlayerPrefs.SetInt("lvlCardTemp", PlayerPrefs.GetInt("lvlCard"));
                PlayerPrefs.SetInt("storyMaterialTemp", PlayerPrefs.GetInt("storyMaterial"));
                PlayerPrefs.SetInt("weaponMasterMaterialTemp", PlayerPrefs.GetInt("weaponMasterMaterial"));
                PlayerPrefs.SetInt("zombieKillerMaterialTemp", PlayerPrefs.GetInt("zombieKillerMaterial"));
                PlayerPrefs.SetInt("splatterMaterialTemp", PlayerPrefs.GetInt("splatterMaterial"));
                PlayerPrefs.SetInt("looterMaterialTemp", PlayerPrefs.GetInt("looterMaterial"));
                PlayerPrefs.SetInt("puzzleBrainMaterialTemp", PlayerPrefs.GetInt("puzzleBrainMaterial"));

                // Cleared first, so this load happens once each time canLoad is set.
                PlayerPrefs.SetInt("canLoad", 0);
                // Coordinates come back as saved: a save at x = 5.9 restores at x = 5.9. An older
                // save's whole numbers are read as the default.
                Player.transform.position = new Vector3(PlayerPrefs.GetFloat("posX", PlayerPrefs.GetInt("posX")), PlayerPrefs.GetFloat("posY", PlayerPrefs.GetInt("posY")), PlayerPrefs.GetFloat("posZ", PlayerPrefs.GetInt("posZ")));
                // A missing hp reads as 0 and is assigned as is.
                playerStatus.health = PlayerPrefs.GetInt("hp");
                PlayerPrefs.SetInt("isComingFromMenu", 0);
                _gm.LoadMats();
            }
            else if(PlayerPrefs.GetInt("hasSavedGame") == 1 && PlayerPrefs.GetInt("canLoad") == 1)
            {
                PlayerPrefs.SetInt("canLoad", 0);
                Player.transform.position = _gm.lastSavedPos;
                playerStatus.health = _gm.playerHP;
            }

            // Fires only for a menu entry where canLoad was not 1, because the load branch has
            // already cleared the flag otherwise.
            if(PlayerPrefs.GetInt("isComingFromMenu") == 1)
            {
                Player.transform.position = sceneStartPos;
                PlayerPrefs.SetInt("isComingFromMenu", 0);
            }
            
             
            
            // Same replay order as the Switch loop; keep the two component chains in step.
            foreach (var saveableObjectName in _gm.savedItems)
            {

                objectToLoad = GameObject.Find(saveableObjectName);
                if (objectToLoad != null)
                {
                    if (objectToLoad.GetComponent<PinCode>() != null)
                    {
                        objectToLoad.GetComponent<PinCode>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<OpenScript>() != null)
                    {
                        objectToLoad.GetComponent<OpenScript>().lockerAnimator.SetBool("OpenMode", true);
                    }
                    else if (objectToLoad.GetComponent<ActivateTextAtLine>() != null)
                    {
                        objectToLoad.GetComponent<ActivateTextAtLine>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<PopUpUI>() != null)
                    {
                        objectToLoad.GetComponent<PopUpUI>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<AIGroundMovement>() != null)
                    {
                        objectToLoad.GetComponent<AIGroundMovement>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<OrionScare>() != null)
                    {
                        objectToLoad.GetComponent<OrionScare>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<triggerScript>() != null)
                    {
                        objectToLoad.GetComponent<triggerScript>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<ScareVillage>() != null)
                    {
                        objectToLoad.GetComponent<ScareVillage>().OpenDoor();
                    }
                    else if (objectToLoad.GetComponent<NannyScript>() != null)
                    {
                        objectToLoad.GetComponent<NannyScript>().OpenDoor();
                    }
                    else
                    {
                        // Any saved object without one of the listed components is removed from
                        // the scene.
                        Destroy(objectToLoad);
                    }
                }
                
            }
            
        }

        
        
    }

    
    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Saves the current state to the store for the active platform. Each block sets the flag, then
    /// stores position, scene, health and saved items. It then refreshes the UI from the Temp keys,
    /// commits Temp keys to plain keys and flushes. It uses _gm, Player and playerStatus, so it
    /// must not run before Start.
    /// </summary>
    public void SaveGame()
    {
        if (_gm.nintendoSwitch)
        {
            // hasSavedGame, together with canLoad, lets a later Start take the in-session load
            // path.
            SaveManager.SetInt("hasSavedGame", 1);

             Debug.Log("SAVING GAME");
             // savePosition and GameManager.lastSavedPos end up holding the same Vector3, which
             // the in-session load in Start reads back.
             savePosition = Player.transform.position;
             // The position goes to GameManager and, at full precision, to the store.
             _gm.lastSavedPos = savePosition;

             SaveManager.SetFloat("posX", Player.transform.position.x);
             SaveManager.SetFloat("posY", Player.transform.position.y);
             SaveManager.SetFloat("posZ", Player.transform.position.z);

             // The scene name goes to GameManager and the store; Start in this class never reads
             // it.
             saveSceneName = SceneManager.GetActiveScene().name;
             _gm.lastSavedScene = saveSceneName;
             SaveManager.SetString("lastSavedScene", saveSceneName);

             // Health is kept in GameManager for the in-session load and under hp for the menu
             // load.
             _gm.playerHP = playerStatus.health;
             SaveManager.SetInt("hp", playerStatus.health);

             // For each saved name N, sets key N to 1 and copies NItemsTemp into NItems. A missing
             // NItemsTemp writes 0.
             foreach (var saveableObjectName in _gm.savedItems)
             {
                SaveManager.SetInt(saveableObjectName, 1);
                SaveManager.SetInt(saveableObjectName + "Items", SaveManager.GetInt(saveableObjectName + "ItemsTemp", 0));
             }


             // The UI texts show the running Temp values; for example, redMaterialTemp at 7 sets
             // SpinnerTxtRed to "7". This step reads only Temp keys, so its place before the
             // commit does not change what it shows.
             _gm.SpinnerTxtRed.text = SaveManager.GetInt("redMaterialTemp", 0).ToString();
             _gm.SpinnerTxtYellow.text = SaveManager.GetInt("yellowMaterialTemp", 0).ToString();
             _gm.SpinnerTxtGreen.text = SaveManager.GetInt("greenMaterialTemp", 0).ToString();
             _gm.SpinnerTxtBlack.text = SaveManager.GetInt("blackMaterialTemp", 0).ToString();
             _gm.SpinnerTxtBronze.text = SaveManager.GetInt("bronzeMaterialTemp", 0).ToString();
             _gm.WeaponText.text = SaveManager.GetInt("weaponMaterialTemp", 0).ToString();
             _gm.usbText.text = SaveManager.GetInt("usbMaterialTemp", 0).ToString();
             _gm.needleText.text = SaveManager.GetInt("needleMaterialTemp", 0).ToString();
             _gm.knifeTxt.text = SaveManager.GetInt("knifeMaterialTemp", 0).ToString();
             _gm.handGunTxt.text = SaveManager.GetInt("handGunMaterialTemp", 0).ToString();
             _gm.shootGunTxt.text = SaveManager.GetInt("shootGunMaterialTemp", 0).ToString();
             _gm.rifleTxt.text = SaveManager.GetInt("rifleMaterialTemp", 0).ToString();
             _gm.handGunBulletText.text = SaveManager.GetInt("handGunBulletTemp", 0).ToString();
             _gm.shootGunBulletText.text = SaveManager.GetInt("shootGunBulletTemp", 0).ToString();
             _gm.rifleBulletText.text = SaveManager.GetInt("rifleBulletTemp", 0).ToString();
             _gm.silencerText.text = SaveManager.GetInt("silencerMaterialTemp", 0).ToString();
             _gm.puzzleTxt1.text = SaveManager.GetInt("puzzle1Temp", 0).ToString();
             _gm.puzzleTxt2.text = SaveManager.GetInt("puzzle2Temp", 0).ToString();
             _gm.puzzleTxt3.text = SaveManager.GetInt("puzzle3Temp", 0).ToString();
             _gm.puzzleTxt4.text = SaveManager.GetInt("puzzle4Temp", 0).ToString();
             _gm.puzzleTxt5.text = SaveManager.GetInt("puzzle5Temp", 0).ToString();
             _gm.puzzleTxt6.text = SaveManager.GetInt("puzzle6Temp", 0).ToString();
             _gm.lvlCardText.text = SaveManager.GetInt("lvlCardTemp", 0).ToString();
             _gm.trophyStoryTxt.text = SaveManager.GetInt("storyMaterialTemp", 0).ToString();
             _gm.trophyweaponTxt.text = SaveManager.GetInt("weaponMasterMaterialTemp", 0).ToString();
             _gm.trophyzombieTxt.text = SaveManager.GetInt("zombieKillerMaterialTemp", 0).ToString();
             _gm.trophysplatterTxt.text = SaveManager.GetInt("splatterMaterialTemp", 0).ToString();
             _gm.trophylooterTxt.text = SaveManager.GetInt("looterMaterialTemp", 0).ToString();
             _gm.trophypuzzleTxt.text = SaveManager.GetInt("puzzleBrainMaterialTemp", 0).ToString();

             // A Temp usb count of 0 hides equipTheUSB. A non-zero count leaves it as it is rather
             // than showing it.
             if (SaveManager.GetInt("usbMaterialTemp", 0) == 0)
            {
                _gm.equipTheUSB.SetActive(false);
            }
             
             
            

            // Commits the running values: each plain key takes its Temp value. Afterwards
            // redMaterial equals redMaterialTemp, which is the value the menu load in Start copies
            // back.
            SaveManager.SetInt("storyMaterial", SaveManager.GetInt("storyMaterialTemp", 0));
            SaveManager.SetInt("weaponMasterMaterial", SaveManager.GetInt("weaponMasterMaterialTemp", 0));
            SaveManager.SetInt("zombieKillerMaterial", SaveManager.GetInt("zombieKillerMaterialTemp", 0));
            SaveManager.SetInt("splatterMaterial", SaveManager.GetInt("splatterMaterialTemp", 0));
            SaveManager.SetInt("looterMaterial", SaveManager.GetInt("looterMaterialTemp", 0));
            SaveManager.SetInt("puzzleBrainMaterial", SaveManager.GetInt("puzzleBrainMaterialTemp", 0));
            SaveManager.SetInt("redMaterial", SaveManager.GetInt("redMaterialTemp", 0));
            SaveManager.SetInt("yellowMaterial", SaveManager.GetInt("yellowMaterialTemp", 0));
            SaveManager.SetInt("greenMaterial", SaveManager.GetInt("greenMaterialTemp", 0));
            SaveManager.SetInt("blackMaterial", SaveManager.GetInt("blackMaterialTemp", 0));
            SaveManager.SetInt("bronzeMaterial", SaveManager.GetInt("bronzeMaterialTemp", 0));
            SaveManager.SetInt("weaponMaterial", SaveManager.GetInt("weaponMaterialTemp", 0));
            SaveManager.SetInt("usbMaterial", SaveManager.GetInt("usbMaterialTemp", 0));
            SaveManager.SetInt("needleMaterial", SaveManager.GetInt("needleMaterialTemp", 0));
            SaveManager.SetInt("knifeMaterial", SaveManager.GetInt("knifeMaterialTemp", 0));
            SaveManager.SetInt("handGunMaterial", SaveManager.GetInt("handGunMaterialTemp", 0));
            SaveManager.SetInt("shootGunMaterial", SaveManager.GetInt("shootGunMaterialTemp", 0));
            SaveManager.SetInt("rifleMaterial", SaveManager.GetInt("rifleMaterialTemp", 0));
            SaveManager.SetInt("handGunBullet", SaveManager.GetInt("handGunBulletTemp", 0));
            SaveManager.SetInt("shootGunBullet", SaveManager.GetInt("shootGunBulletTemp", 0));
            SaveManager.SetInt("rifleBullet", SaveManager.GetInt("rifleBulletTemp", 0));
            SaveManager.SetInt("silencerMaterial", SaveManager.GetInt("silencerMaterialTemp", 0));
            SaveManager.SetInt("puzzle1", SaveManager.GetInt("puzzle1Temp", 0));
            SaveManager.SetInt("puzzle2", SaveManager.GetInt("puzzle2Temp", 0));
            SaveManager.SetInt("puzzle3", SaveManager.GetInt("puzzle3Temp", 0));
            SaveManager.SetInt("puzzle4", SaveManager.GetInt("puzzle4Temp", 0));
            SaveManager.SetInt("puzzle5", SaveManager.GetInt("puzzle5Temp", 0));
            SaveManager.SetInt("puzzle6", SaveManager.GetInt("puzzle6Temp", 0));
            SaveManager.SetInt("lvlCard", SaveManager.GetInt("lvlCardTemp", 0));
            SaveManager.SetInt("storyMaterial", SaveManager.GetInt("storyMaterialTemp", 0));
            SaveManager.SetInt("weaponMasterMaterial", SaveManager.GetInt("weaponMasterMaterialTemp", 0));
            SaveManager.SetInt("zombieKillerMaterial", SaveManager.GetInt("zombieKillerMaterialTemp", 0));
            SaveManager.SetInt("splatterMaterial", SaveManager.GetInt("splatterMaterialTemp", 0));
            SaveManager.SetInt("looterMaterial", SaveManager.GetInt("looterMaterialTemp", 0));
            SaveManager.SetInt("puzzleBrainMaterial", SaveManager.GetInt("puzzleBrainMaterialTemp", 0));


            // Called after every key for this save has been set.
            SaveManager.Save();
        }


        // PlayerPrefs counterpart to the Switch block, with the same steps in the same order.
        if (!_gm.nintendoSwitch)
        {
            // Read by Start together with canLoad to choose the in-session load.
            PlayerPrefs.SetInt("hasSavedGame", 1);

             Debug.Log("SAVING GAME");
             // Kept in GameManager for the in-session load path in Start.
             savePosition = Player.transform.position;
             _gm.lastSavedPos = savePosition;

             // Coordinates are stored as floats, so 7.8 is stored as 7.8.
             PlayerPrefs.SetFloat("posX", Player.transform.position.x);
             PlayerPrefs.SetFloat("posY", Player.transform.position.y);
             PlayerPrefs.SetFloat("posZ", Player.transform.position.z);

             // Stored as lastSavedScene and in GameManager; not read back by Start.
             saveSceneName = SceneManager.GetActiveScene().name;
             _gm.lastSavedScene = saveSceneName;
             PlayerPrefs.SetString("lastSavedScene", saveSceneName);

             // The same health value goes to GameManager and to the hp key.
             _gm.playerHP = playerStatus.health;
             PlayerPrefs.SetInt("hp", playerStatus.health);

             // Missing ItemsTemp keys read as 0 through GetInt's default.
             foreach (var saveableObjectName in _gm.savedItems)
             {
                PlayerPrefs.SetInt(saveableObjectName, 1);
                PlayerPrefs.SetInt(saveableObjectName + "Items", PlayerPrefs.GetInt(saveableObjectName + "ItemsTemp"));
             }


             // Refreshes GameManager's counters from the running Temp values before they are
             // committed.
             _gm.SpinnerTxtRed.text = PlayerPrefs.GetInt("redMaterialTemp").ToString();
             _gm.SpinnerTxtYellow.text = PlayerPrefs.GetInt("yellowMaterialTemp").ToString();
             _gm.SpinnerTxtGreen.text = PlayerPrefs.GetInt("greenMaterialTemp").ToString();
             _gm.SpinnerTxtBlack.text = PlayerPrefs.GetInt("blackMaterialTemp").ToString();
             _gm.SpinnerTxtBronze.text = PlayerPrefs.GetInt("bronzeMaterialTemp").ToString();
             _gm.WeaponText.text = PlayerPrefs.GetInt("weaponMaterialTemp").ToString();
             _gm.usbText.text = PlayerPrefs.GetInt("usbMaterialTemp").ToString();
             _gm.needleText.text = PlayerPrefs.GetInt("needleMaterialTemp").ToString();
             _gm.knifeTxt.text = PlayerPrefs.GetInt("knifeMaterialTemp").ToString();
             _gm.handGunTxt.text = PlayerPrefs.GetInt("handGunMaterialTemp").ToString();
             _gm.shootGunTxt.text = PlayerPrefs.GetInt("shootGunMaterialTemp").ToString();
             _gm.rifleTxt.text = PlayerPrefs.GetInt("rifleMaterialTemp").ToString();
             _gm.handGunBulletText.text = PlayerPrefs.GetInt("handGunBulletTemp").ToString();
             _gm.shootGunBulletText.text = PlayerPrefs.GetInt("shootGunBulletTemp").ToString();
             _gm.rifleBulletText.text = PlayerPrefs.GetInt("rifleBulletTemp").ToString();
             _gm.silencerText.text = PlayerPrefs.GetInt("silencerMaterialTemp").ToString();
             _gm.puzzleTxt1.text = PlayerPrefs.GetInt("puzzle1Temp").ToString();
             _gm.puzzleTxt2.text = PlayerPrefs.GetInt("puzzle2Temp").ToString();
             _gm.puzzleTxt3.text = PlayerPrefs.GetInt("puzzle3Temp").ToString();
             _gm.puzzleTxt4.text = PlayerPrefs.GetInt("puzzle4Temp").ToString();
             _gm.puzzleTxt5.text = PlayerPrefs.GetInt("puzzle5Temp").ToString();
             _gm.puzzleTxt6.text = PlayerPrefs.GetInt("puzzle6Temp").ToString();
             _gm.lvlCardText.text = PlayerPrefs.GetInt("lvlCardTemp").ToString();
             _gm.trophyStoryTxt.text = PlayerPrefs.GetInt("storyMaterialTemp").ToString();
             _gm.trophyweaponTxt.text = PlayerPrefs.GetInt("weaponMasterMaterialTemp").ToString();
             _gm.trophyzombieTxt.text = PlayerPrefs.GetInt("zombieKillerMaterialTemp").ToString();
             _gm.trophysplatterTxt.text = PlayerPrefs.GetInt("splatterMaterialTemp").ToString();
             _gm.trophylooterTxt.text = PlayerPrefs.GetInt("looterMaterialTemp").ToString();
             _gm.trophypuzzleTxt.text = PlayerPrefs.GetInt("puzzleBrainMaterialTemp").ToString();

             // Only hides the USB equip control; nothing in this method turns it back on.
             if (PlayerPrefs.GetInt("usbMaterialTemp") == 0)
            {
                _gm.equipTheUSB.SetActive(false);
            }
             
             
            

            // Plain keys take their Temp values, so the next menu load restores these counts.
            PlayerPrefs.SetInt("storyMaterial", PlayerPrefs.GetInt("storyMaterialTemp"));
            PlayerPrefs.SetInt("weaponMasterMaterial", PlayerPrefs.GetInt("weaponMasterMaterialTemp"));
            PlayerPrefs.SetInt("zombieKillerMaterial", PlayerPrefs.GetInt("zombieKillerMaterialTemp"));
            PlayerPrefs.SetInt("splatterMaterial", PlayerPrefs.GetInt("splatterMaterialTemp"));
            PlayerPrefs.SetInt("looterMaterial", PlayerPrefs.GetInt("looterMaterialTemp"));
            PlayerPrefs.SetInt("puzzleBrainMaterial", PlayerPrefs.GetInt("puzzleBrainMaterialTemp"));
            PlayerPrefs.SetInt("redMaterial", PlayerPrefs.GetInt("redMaterialTemp"));
            PlayerPrefs.SetInt("yellowMaterial", PlayerPrefs.GetInt("yellowMaterialTemp"));
            PlayerPrefs.SetInt("greenMaterial", PlayerPrefs.GetInt("greenMaterialTemp"));
            PlayerPrefs.SetInt("blackMaterial", PlayerPrefs.GetInt("blackMaterialTemp"));
            PlayerPrefs.SetInt("bronzeMaterial", PlayerPrefs.GetInt("bronzeMaterialTemp"));
            PlayerPrefs.SetInt("weaponMaterial", PlayerPrefs.GetInt("weaponMaterialTemp"));
            PlayerPrefs.SetInt("usbMaterial", PlayerPrefs.GetInt("usbMaterialTemp"));
            PlayerPrefs.SetInt("needleMaterial", PlayerPrefs.GetInt("needleMaterialTemp"));
            PlayerPrefs.SetInt("knifeMaterial", PlayerPrefs.GetInt("knifeMaterialTemp"));
            PlayerPrefs.SetInt("handGunMaterial", PlayerPrefs.GetInt("handGunMaterialTemp"));
            PlayerPrefs.SetInt("shootGunMaterial", PlayerPrefs.GetInt("shootGunMaterialTemp"));
            PlayerPrefs.SetInt("rifleMaterial", PlayerPrefs.GetInt("rifleMaterialTemp"));
            PlayerPrefs.SetInt("handGunBullet", PlayerPrefs.GetInt("handGunBulletTemp"));
            PlayerPrefs.SetInt("shootGunBullet", PlayerPrefs.GetInt("shootGunBulletTemp"));
            PlayerPrefs.SetInt("rifleBullet", PlayerPrefs.GetInt("rifleBulletTemp"));
            PlayerPrefs.SetInt("silencerMaterial", PlayerPrefs.GetInt("silencerMaterialTemp"));
            PlayerPrefs.SetInt("puzzle1", PlayerPrefs.GetInt("puzzle1Temp"));
            PlayerPrefs.SetInt("puzzle2", PlayerPrefs.GetInt("puzzle2Temp"));
            PlayerPrefs.SetInt("puzzle3", PlayerPrefs.GetInt("puzzle3Temp"));
            PlayerPrefs.SetInt("puzzle4", PlayerPrefs.GetInt("puzzle4Temp"));
            PlayerPrefs.SetInt("puzzle5", PlayerPrefs.GetInt("puzzle5Temp"));
            PlayerPrefs.SetInt("puzzle6", PlayerPrefs.GetInt("puzzle6Temp"));
            PlayerPrefs.SetInt("lvlCard", PlayerPrefs.GetInt("lvlCardTemp"));
            PlayerPrefs.SetInt("storyMaterial", PlayerPrefs.GetInt("storyMaterialTemp"));
            PlayerPrefs.SetInt("weaponMasterMaterial", PlayerPrefs.GetInt("weaponMasterMaterialTemp"));
            PlayerPrefs.SetInt("zombieKillerMaterial", PlayerPrefs.GetInt("zombieKillerMaterialTemp"));
            PlayerPrefs.SetInt("splatterMaterial", PlayerPrefs.GetInt("splatterMaterialTemp"));
            PlayerPrefs.SetInt("looterMaterial", PlayerPrefs.GetInt("looterMaterialTemp"));
            PlayerPrefs.SetInt("puzzleBrainMaterial", PlayerPrefs.GetInt("puzzleBrainMaterialTemp"));


            // PlayerPrefs.Save writes the preferences to disk at once instead of waiting for the
            // application to quit.
            PlayerPrefs.Save();
        }
        
        
    }

    
}
