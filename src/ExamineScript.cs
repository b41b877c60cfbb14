/*
 * Shows a prompt image while the player is inside this object's 2D trigger. If a button press is
 * required, the action button opens the image of the ExamineScript in examinObject and the close
 * button hides it again. While that image is open, the player is frozen and pausing is blocked
 * through PlayerController and GameManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ExamineScript : MonoBehaviour
{
    public GameObject examineImage;
    private BoxCollider2D _boxCollider;
    private PlayerController _player;
    public bool requireButtonPress = true;
    public bool isBeingDisabled;
    public bool isActive;
    public bool openMode;
    public bool waitForPress;
    public ExamineScript examinObject;
    private GameManager _gm;
    private Image UItexture;
    private AudioManager am;

    public InputMaster controls;
    /// <summary>
    /// The input actions are created here because OnEnable enables them, and OnEnable runs before
    /// Start.
    /// </summary>
    private void Awake()
    {
        controls = new InputMaster();
    }
    
    // Start is called before the first frame update
    void Start()
    {
        _gm = FindObjectOfType<GameManager>();
        _boxCollider = gameObject.GetComponent<BoxCollider2D>();
        _player = FindObjectOfType<PlayerController>();
        UItexture = GameObject.Find("UIGlass").GetComponent<Image>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        
        UItexture.enabled = false;


        // Sets the examine image to match the starting isActive value. Starting active also plays
        // the pickup sound.
        if (isActive)
        {
            EnablePinCode();
        }
        else
        {
            DisablePinCode();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (waitForPress)
        {
            // Presses made while the game is paused are ignored. If the target is flagged
            // isBeingDisabled, the press only clears that flag and does not open the image.
            if (controls.Player.ActionButton.triggered && !_gm.GameIsPaused)
            {
                if (!examinObject.isActive)
                {
                    if (!examinObject.isBeingDisabled)
                    {
                        _gm.canPause = false;
                        _player.playerStop = true;
                        waitForPress = false;
                        openMode = true;
                        examinObject.EnablePinCode();
                    }
                    else
                    {
                        examinObject.isBeingDisabled = false;
                    }
                }
                // Any action press returns here, so a close press in the same frame is not
                // handled.
                return;
            }
        }

        // Closing does not re-arm waitForPress. The next trigger stay callback does that, so the
        // player can reopen the image without leaving the trigger.
        if (controls.Player.CloseButton.triggered && openMode)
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
    public void EnablePinCode()
    {
        am.pickUp3();
        examineImage.SetActive(true);
        isActive = true;
    }

    public void DisablePinCode()
    {
        examineImage.SetActive(false);
        isActive = false;
    }

    void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player" && !openMode)
        {
            if (_gm.GameIsPaused)
            {
                UItexture.enabled = false;

            }
            else
            {
                UItexture.enabled = true;
            }

            // When no button press is required, nothing sets waitForPress here, so Update never
            // opens the image for this trigger.
            if (requireButtonPress)
            {
                waitForPress = true;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player" && !openMode)
        {
            if (_gm.GameIsPaused)
            {
                UItexture.enabled = false;

            }
            else
            {
                UItexture.enabled = true;
            }

            if (requireButtonPress)
            {
                waitForPress = true;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collider)
    {
        // This runs even while the image is open. The close check in Update does not depend on
        // waitForPress, so closing still works after the player leaves.
        if (collider.tag == "Player")
        {
            waitForPress = false;

            UItexture.enabled = false;
        }
    }
}
