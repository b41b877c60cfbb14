/*
 * Drives a trigger zone that changes on-screen overlays while the player stands in it. Depending
 * on its flags, it shows the UIGoUnder image, the UIHide image or a tutorial panel. The two images
 * are hidden while the game is paused and when the player leaves. Once the player enters a
 * tutorial zone, Update keeps the panel up until the close button is pressed. That press turns off
 * the zone's collider, sets openMode and records this object's name once in the GameManager's
 * savedItems.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpUI : MonoBehaviour
{

	public bool tutorial;
	public bool startPopUp;
	public bool openMode;
	public bool isSaved;
	public bool goUnderUI;
	public bool hidingUI;

	private Image UItexture;
	private Image UItextureHide;

	public GameManager _gm;
	public GameObject tutorialInfo;

	GameManager _pauseMenu;
	PlayerController _player;
	BoxCollider2D _box;

	public InputMaster controls;

    void Awake()
    {
        // Created in Awake so that OnEnable, which Unity calls before Start, can enable them.
        controls = new InputMaster();
    }
	void Start()
	{
		_gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		_pauseMenu = FindObjectOfType<GameManager>();
		_player = FindObjectOfType<PlayerController> ();

        _box = gameObject.GetComponent<BoxCollider2D>();


        // Both images are found by GameObject name and hidden at start, so every zone that finds
        // them toggles the same two images.
        UItexture = GameObject.Find("UIGoUnder").GetComponent<Image>();
        UItexture.enabled = false;

        UItextureHide = GameObject.Find("UIHide").GetComponent<Image>();
        UItextureHide.enabled = false;

	}

    void Update()
    {
        // startPopUp is never reset here, so the panel is shown every frame until openMode is set,
        // either by the close button or by OpenDoor.
        if(startPopUp == true && openMode == false)
        {
        	tutorialInfo.SetActive(true);
        }

        if (startPopUp == true)
        {
            if (controls.Player.CloseButton.triggered)
            {
                // Disabling the collider stops further trigger calls from this zone, so the
                // tutorial cannot start again.
                _box.enabled = false;
                tutorialInfo.SetActive(false);
                openMode = true;
                saveThis();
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
    }


	public void OpenDoor()
	{
		openMode = true;
	}

	public void saveThis()
	{
		// isSaved keeps the name from being recorded twice if saveThis is called again.
		if(isSaved == false)
		{
			_gm.savedItems [_gm.savedCounter] = this.name;
        	_gm.savedCounter += 1;
        	isSaved = true;
		}
	}


	private void OnTriggerStay2D(Collider2D collider)
	{
        if(goUnderUI == true)
        {
            if (collider.tag == "Player")
            {
                // Checked every physics step, so the overlay hides as soon as the game pauses and
                // returns on resume while the player stays inside.
                if (_pauseMenu.GameIsPaused == true)
                {
                    UItexture.enabled = false;
                }
                else
                {
                    UItexture.enabled = true;
                }
            }
        }

        if (hidingUI == true)
        {
            if (collider.tag == "Player")
            {
                if (_pauseMenu.GameIsPaused == true)
                {
                    UItextureHide.enabled = false;
                }
                else
                {
                    UItextureHide.enabled = true;
                }
            }
        }

        // Only the player starts the tutorial, as only the player shows the overlays above.
        if (tutorial == true && collider.tag == "Player")
        {
            startPopUp = true;
        }

	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
        if(goUnderUI == true )
        {
            if (collider.tag == "Player")
            {
                if (_pauseMenu.GameIsPaused == true)
                {
                    UItexture.enabled = false;
                }
                else
                {
                    UItexture.enabled = true;
                }
            }
        }

        if (hidingUI == true)
        {
            if(collider.tag == "Player")
            {
                if (_pauseMenu.GameIsPaused == true)
                {
                    UItextureHide.enabled = false;
                }
                else
                {
                    UItextureHide.enabled = true;
                }
            }
        }
        
        if(tutorial == true && collider.tag == "Player")
        {
            startPopUp = true;
        }
	}

    private void OnTriggerExit2D(Collider2D collider)
    {
        if(tutorial == true)
        {
           // Any exiting collider hides the panel. If startPopUp is set and openMode is not,
           // Update shows it again on the next frame.
           tutorialInfo.SetActive(false);
        }

        if(goUnderUI == true)
        {
            if(collider.tag == "Player" )
            {
                UItexture.enabled = false;
            }
        }

        if(hidingUI == true)
        {
            if(collider.tag == "Player")
            {
                UItextureHide.enabled = false;
            }
        }
        
    }


}
