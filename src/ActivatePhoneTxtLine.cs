/*
 * Runs a phone-call conversation inside a PhoneTxtManager. Reload copies this object's
 * startLine/endLine into the text box, picks the script for the saved language and opens the box.
 * While GameManager.phonecallPage is set, Update passes Action presses to the text box. A
 * conversation ends either when the box raises isBeingDisabled or when Close is pressed, and both
 * paths run the same cleanup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ActivatePhoneTxtLine : MonoBehaviour
{
    public Image characterImage;
    public Button nextButton;
    public TextAsset theText;
    public TextAsset theTextJapanese;
    public TextAsset theTextSpanish;
    public TextAsset theTextFrench;
    public GameObject finishedConversation;

    public int startLine;
    public int endLine;

    public PhoneTxtManager theTextBox;

    /// <summary>
    /// Created in Awake rather than Start because Unity calls Awake before OnEnable on the same
    /// component, so the controls exist by the time OnEnable enables them.
    /// </summary>
    public InputMaster controls;

    GameManager _gm;

    void Awake()
    {
        controls = new InputMaster();
    }

    void Start()
    {
        _gm = FindObjectOfType<GameManager>();
        theTextBox = FindObjectOfType<PhoneTxtManager>();

        characterImage.enabled = false;
        // The next button is hidden by scaling it to zero rather than deactivating it; Reload
        // makes it visible again at a scale of 0.7.
        nextButton.transform.localScale = new Vector3(0f, 0f, 0f);
    }

    void Update()
    {
        if (_gm.phonecallPage)
        {
            if (controls.Player.ActionButton.triggered)
            {
                theTextBox.HandleInput();
            }
            
        }
        // The text box raises isBeingDisabled when it closes. Resetting the flag here consumes it,
        // so the cleanup runs once for each time the flag is raised.
        if (theTextBox.isBeingDisabled)
        {
            nextButton.transform.localScale = new Vector3(0f, 0f, 0f);
            theTextBox.isBeingDisabled = false;
            characterImage.enabled = false;
            FinishedConversation();
        }
        if (_gm.phonecallPage)
        {
            // Close runs the same cleanup as a normal ending, so the player can leave the call
            // early.
            if (controls.Player.CloseButton.triggered)
            {
                nextButton.transform.localScale = new Vector3(0f, 0f, 0f);
                theTextBox.isBeingDisabled = false;
                characterImage.enabled = false;
                FinishedConversation();
            }
           
        }
  
    }


    /// <summary>
    /// The line range must be set before ReloadScript and EnableTextBox so the box opens at
    /// startLine. A language index outside 0 to 3 matches no case, so no script is loaded and the
    /// box is not enabled.
    /// </summary>
    public void Reload()
    {
        characterImage.enabled = true;
        theTextBox.currentLine = startLine;
        theTextBox.endAtLine = endLine;
        nextButton.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        // When the nintendoSwitch flag is set the language index comes from SaveManager, otherwise
        // from PlayerPrefs. Both switches map the same indices to the same assets.
        if (_gm.nintendoSwitch)
        {
            switch (SaveManager.GetInt("Language"))
            {


                case 0:
                    theTextBox.ReloadScript(theText);
                    theTextBox.EnableTextBox();
                    break;

                case 1:
                    theTextBox.ReloadScript(theTextJapanese);
                    theTextBox.EnableTextBox();
                    break;


                case 2:
                    theTextBox.ReloadScript(theTextSpanish);
                    theTextBox.EnableTextBox();
                    break;


                case 3:
                    theTextBox.ReloadScript(theTextFrench);
                    theTextBox.EnableTextBox();
                    break;
            }
        }
        if (!_gm.nintendoSwitch)
        {
            switch (PlayerPrefs.GetInt("Language"))
            {


                case 0:
                    theTextBox.ReloadScript(theText);
                    theTextBox.EnableTextBox();
                    break;

                case 1:
                    theTextBox.ReloadScript(theTextJapanese);
                    theTextBox.EnableTextBox();
                    break;


                case 2:
                    theTextBox.ReloadScript(theTextSpanish);
                    theTextBox.EnableTextBox();
                    break;


                case 3:
                    theTextBox.ReloadScript(theTextFrench);
                    theTextBox.EnableTextBox();
                    break;
            }
        }
    }


    /// <summary>
    /// Flashes the next button for 0.1 seconds, showing it at 0.7 scale and then shrinking it back
    /// to zero.
    /// </summary>
    IEnumerator turnOffButtonWaiter()
    {
        nextButton.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        yield return new WaitForSeconds(.1f);
        nextButton.transform.localScale = new Vector3(0f, 0f, 0f);
    }
    /// <summary>
    /// Moves the UI selection to finishedConversation, so keyboard or gamepad navigation continues
    /// from that object once the call closes.
    /// </summary>
    public void FinishedConversation()
    {
        EventSystem.current.SetSelectedGameObject(finishedConversation);
        nextButton.transform.localScale = new Vector3(0f, 0f, 0f);
    }
    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }
}
