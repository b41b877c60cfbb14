/*
 * Runs one examinable door, hatch or elevator panel in the player's trigger zone. Entering the
 * zone shows the UIGlass prompt and arms waitForPress. An action press then opens examinObject's
 * panel, gives UI focus to the start button for this door type, and sets unlock flags once the
 * saved puzzle counters reach their thresholds. The Switch build reads those counters from
 * SaveManager and other builds from PlayerPrefs. UI button callbacks such as OpenDoorShelter then
 * play the opening animation or an error sound depending on those flags. The close button, or the
 * elevator coroutine after its wait, gives pause and movement back to the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PuzzleDoor : MonoBehaviour
{

    /// <summary>
    /// Each start button gets EventSystem focus when its panel opens, so gamepad navigation begins
    /// on it.
    /// </summary>
    public GameObject startButtonSecret;
    public GameObject startButtonShelter;
    public GameObject startButtonGondola;
    public GameObject startButtonSubway;
    public GameObject examineImage;
    public GameObject spriteClosed;
    public GameObject spriteOpen;
    BoxCollider2D _boxCollider;
    PlayerController _player;
    public bool sheterDoor;
    public bool gondolaDoor;
    public bool subwayDoor;
    public bool specialElevator;
    /// <summary>
    /// These unlock flags are set only in Update on an action press and are never cleared in this
    /// class, so once true they stay true.
    /// </summary>
    bool _hatchIsOpen;
    bool _canOpenShelter;
    bool _canRideGodola;
    bool _canRideSubway;
    public bool isBeingDisabled;
    public bool isActive;
    public bool openMode;
    public bool waitForPress;
    public bool requireButtonPress = true;
    public bool canDisableHUD = true;
    public Button buttonShelter;
    public Button buttonGondola;
    public Button buttonSubway;
    public Button screwDoor;
    public Button zeroDoor;
    public Animator doorAnimation;
    /// <summary>
    /// Another PuzzleDoor whose isActive and isBeingDisabled flags gate Update and whose
    /// examineImage is the panel shown and hidden.
    /// </summary>
    public PuzzleDoor examinObject;
    GameManager _gm;
    Image UItexture;
    AudioManager am;

    public InputMaster controls;
    /// <summary>
    /// Awake runs before OnEnable, so controls exists by the time OnEnable enables it.
    /// </summary>
    void Awake()
        {
          controls = new InputMaster();
        }


    void Start()
    {
        spriteClosed.SetActive(true);
        spriteOpen.SetActive(false);
        _gm = FindObjectOfType<GameManager>();
        _boxCollider = gameObject.GetComponent<BoxCollider2D>();
        _player = FindObjectOfType<PlayerController>();
        // The prompt image is found by object name and stays hidden until the player is inside the
        // zone.
        UItexture = GameObject.Find("UIGlass").GetComponent<Image>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        UItexture.enabled = false;
        // The inspector value of isActive decides whether examineImage starts visible.
        if(isActive)
            EnablePinCode();
        else
            DisablePinCode();
    }
 
    void Update()
    {
        if(waitForPress)
        {
            // triggered is true only in the frame the action fires, so holding the button opens
            // the panel once.
            if(controls.Player.ActionButton.triggered && !_gm.GameIsPaused)
            {
                 // While the panel is already showing, further presses neither reselect buttons
                 // nor change state.
                 if (examinObject.isActive){
                  return; // do not execute the rest of the code with the return instruction
                 }

                // When examinObject is flagged as being disabled, this press only clears that flag
                // instead of opening the panel.
                if(!examinObject.isBeingDisabled){ 

                    if(_gm.nintendoSwitch)
                    {
                      if (sheterDoor)
                      {
                        startButtonPuzzleShelter();
                        // Focus moves to the start button whatever the progress; the door unlocks
                        // only at 4 or more, so a saved value of 3 leaves it locked.
                        if(SaveManager.GetInt("puzzle2Temp", 0) >= 4)
                        {
                          _canOpenShelter = true;
                        }   
                      }
                      if (gondolaDoor)
                      {
                        startButtonPuzzleGondola();
                        if(SaveManager.GetInt("puzzle4Temp", 0) >= 1)
                        {
                          _canRideGodola = true;
                        }   
                      }
                      if (subwayDoor)
                      {
                        startButtonPuzzleSubway();
                        if(SaveManager.GetInt("puzzle6Temp", 0) >= 6)
                        {
                          _canRideSubway = true;
                        }   
                      }                
                    }
                    else if(!_gm.nintendoSwitch)
                    {
                      if (sheterDoor)
                      {
                        startButtonPuzzleShelter();
                        // PlayerPrefs.GetInt returns 0 for a missing key, matching the 0 default
                        // passed to SaveManager in the Switch branch.
                        if(PlayerPrefs.GetInt("puzzle2Temp") >= 4)
                        {
                          _canOpenShelter = true;
                        }   
                      }         
                      if (gondolaDoor)
                      {
                        startButtonPuzzleGondola();
                        if(PlayerPrefs.GetInt("puzzle4Temp") >= 1)
                        {
                          _canRideGodola = true;
                        }   
                      }
                      if (subwayDoor)
                      {
                        startButtonPuzzleSubway();
                        if(PlayerPrefs.GetInt("puzzle6Temp") >= 6)
                        {
                          _canRideSubway = true;
                        }   
                      }          
                    }
                      // The special elevator gets no unlock flag here; its hatch is checked later
                      // in ScrewAnimation.
                      if (specialElevator)
                      {
                        startButtonPuzzleSecret();
                      }                                    
                  // openMode stops the trigger callbacks from re-arming waitForPress, and pause
                  // and movement stay blocked until the panel is closed.
                  waitForPress = false;
                  openMode = true;
                  examinObject.EnablePinCode();
                  _gm.canPause = false;
                  _player.playerStop = true;//stop player from moving only
               }else{
                examinObject.isBeingDisabled = false;
               }                 
           
            }

        }
        

        // Closing requires canDisableHUD, which UsingElevatorDown clears during its wait so the
        // panel cannot be closed mid-ride.
        if (controls.Player.CloseButton.triggered &&  openMode && canDisableHUD)//close the HUD menu
        {
            _gm.canPause = true;
            _player.playerStop = false;
            openMode = false;
            examinObject.DisablePinCode();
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

    public void EnablePinCode(){

        examineImage.SetActive(true);
        isActive = true;
        
    }
    /// <summary>
    /// Clearing isActive lets a later action press in Update open the panel again.
    /// </summary>
    public void DisablePinCode(){
        
        examineImage.SetActive(false);
        isActive = false;

        if(canDisableHUD){

        examineImage.SetActive(false);
        isActive = false;
          }

    }
    
    /// <summary>
    /// Because this runs on every physics step inside the zone, waitForPress is re-armed after the
    /// panel closes without the player having to leave.
    /// </summary>
    void OnTriggerStay2D(Collider2D collider)//when the player is entering the door zone
    {

        if(collider.tag == "Player" && !openMode){
            UItexture.enabled = true;
            if(requireButtonPress)
            waitForPress = true;
        }
     
    }
        void OnTriggerEnter2D(Collider2D collider)//when the player is entering the door zone
    {

        if(collider.tag == "Player" && !openMode){
            UItexture.enabled = true;
            if(requireButtonPress)
            waitForPress = true;
        }
     
    }
    /// <summary>
    /// Leaving the zone disarms the press and hides the prompt but does not close a panel that is
    /// already open.
    /// </summary>
    void OnTriggerExit2D(Collider2D collider)//when the player is leaving the door zone
    {
        if(collider.tag == "Player"){
            waitForPress = false;
            UItexture.enabled = false;
        }
    }


    /// <summary>
    /// Opens the hatch only on a specialElevator door with puzzle5Temp of 3 or more; _hatchIsOpen
    /// then allows GoDownSecretElevator.
    /// </summary>
    public void ScrewAnimation(){


      if(_gm.nintendoSwitch){
        if (SaveManager.GetInt("puzzle5Temp", 0) >= 3 && specialElevator )
        {
          _hatchIsOpen = true;
          am.shelterDoor();
          doorAnimation.SetBool("OpenHatch", true);
        }
        else
        {
          am.errorSound();
        }
      }else if(!_gm.nintendoSwitch){
        if (PlayerPrefs.GetInt("puzzle5Temp") >= 3 && specialElevator )
        {
          _hatchIsOpen = true;
          am.shelterDoor();
          doorAnimation.SetBool("OpenHatch", true);
        }
        else
        {
          am.errorSound();
        }
      }

    }

        /// <summary>
        /// Needs ScrewAnimation to have opened the hatch first; the coroutine restores control 3.4
        /// seconds after the player starts moving down.
        /// </summary>
        public void GoDownSecretElevator(){

        if(_hatchIsOpen){

          am.uiElevator();


        StartCoroutine(UsingElevatorDown());


          _player.GoElevatorDown();
        }
        else
        {
          am.errorSound();
        }
    }

    public void OpenDoorShelter(){
        
        if(_canOpenShelter){
            am.shelterDoor();
            doorAnimation.SetBool("OpenShelter", true);
            spriteClosed.SetActive(false);
            spriteOpen.SetActive(true);

        }
        else {
            am.errorSound();
        }
    }
    
    public void OpenDoorGondola(){
        
        if(_canRideGodola){
            am.swipeCard();
            doorAnimation.SetBool("OpenGondola", true);
            spriteClosed.SetActive(false);
            spriteOpen.SetActive(true);
        }
        else {
            am.errorSound();
        }
    }
    


 /// <summary>
 /// Each successful call adds one to Puzzle6Counter, including repeat presses, and unlike the other
 /// doors plays no opening sound here.
 /// </summary>
 public void OpenDoorSubway(){
        
        if(_canRideSubway){
            doorAnimation.SetBool("OpenSubway", true);
            spriteClosed.SetActive(false);
            spriteOpen.SetActive(true);
                
            GameManager.Instance.Puzzle6Counter += 1;   
        }  
        else {
            am.errorSound();
        }
    }

    public void ErrorSound(){
        am.errorSound();
    }


    /// <summary>
    /// Locks zeroDoor and the close button for the ride, then undoes everything the open path in
    /// Update changed.
    /// </summary>
    IEnumerator UsingElevatorDown()
    {

      canDisableHUD = false;
      zeroDoor.interactable = false;

      yield return new WaitForSeconds(3.4f);

      zeroDoor.interactable = true;
      examinObject.DisablePinCode();
      _gm.canPause = true;
      _player.playerStop = false;
      canDisableHUD = true;
      openMode = false;

    }


    public void swipeCardEffect(){
      am.swipeCard();
    }



  /// <summary>
  /// These four helpers differ only in which button receives EventSystem focus.
  /// </summary>
  public void startButtonPuzzleSecret(){
    EventSystem.current.SetSelectedGameObject(startButtonSecret);
  }
  public void startButtonPuzzleShelter(){
    EventSystem.current.SetSelectedGameObject(startButtonShelter);
  }
  public void startButtonPuzzleGondola(){
    EventSystem.current.SetSelectedGameObject(startButtonGondola);
  }
  public void startButtonPuzzleSubway(){
    EventSystem.current.SetSelectedGameObject(startButtonSubway);
  }

}
