/*
 * Makes an animated object react when the player enters its trigger. Public flags chosen in the
 * Inspector pick which sound plays on entry, and each one latches a matching private flag. From
 * then on, Update keeps the animator open, the collider off and openMode set, and records the
 * object's name once in GameManager's saved list. Leaving the trigger closes the animator and
 * turns the collider off.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class triggerScript : MonoBehaviour
{
    public Animator animator;
    private BoxCollider2D _box;
    private AudioManager am;
    private GameManager gm;
    /// <summary>
    /// Guards saveThis so the name is recorded at most once per instance, even though Update calls
    /// it every frame after entry.
    /// </summary>
    public bool isSaved;
    /// <summary>
    /// More than one of these may be set, and entry handles each one independently.
    /// </summary>
    public bool hangingPeople;
    public bool cinemaScareEffect;
    public bool babyBody;
    public bool schoolLamp;
    public bool bangingDoor;
    public bool runningRaptorMan;
    public bool wareHouseEffect;
    public bool pornDoor;
    public bool activateBaby;
    /// <summary>
    /// These are latched on player entry and never cleared here, so the effect persists after the
    /// player leaves.
    /// </summary>
    private bool _hangingPeople;
    private bool _cinemaScareEffect;
    private bool _babyBody;
    private bool _schoolLamp;
    private bool _bangingDoor;
    private bool _runningRaptorMan;
    private bool _wareHouseEffect;
    private bool _pornDoor;
    private bool _activateBaby;
    /// <summary>
    /// While true, Update keeps the collider off; while false, Update re-enables the collider each
    /// frame.
    /// </summary>
    public bool openMode;

    // Start is called before the first frame update
    void Start()
    {
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        _box = gameObject.GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each latched flag runs the same four steps, so several flags set together act like one.
        if (_hangingPeople == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }
        if (_cinemaScareEffect == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }
        if (_babyBody == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }
        if (_schoolLamp == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }
        if (_bangingDoor == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }
        if (_runningRaptorMan == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }
        if (_wareHouseEffect == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }
        if (_pornDoor == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }
        if (_activateBaby == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
            openMode = true;
            saveThis();
        }

        // This check runs after the latches, so when none is set and openMode is false, the
        // collider that OnTriggerExit2D turned off comes back on in the next frame.
        if (openMode == true)
        {
            animator.SetBool("OpenMode", true);
            _box.enabled = false;
        }
        else
        {
            _box.enabled = true;
        }
    }

    /// <summary>
    /// Opens the animator unconditionally, but sets openMode only when an entry has already latched
    /// some flag.
    /// </summary>
    public void OpenDoor()
    {
        animator.SetBool("OpenMode", true);
        if (_hangingPeople == true)
        {
            openMode = true;
        }
        if (_cinemaScareEffect == true)
        {
            openMode = true;
        }
        if (_babyBody == true)
        {
            openMode = true;
        }
        if (_schoolLamp == true)
        {
            openMode = true;
        }
        if (_bangingDoor == true)
        {
            openMode = true;
        }
        if (_runningRaptorMan == true)
        {
            openMode = true;
        }
        if (_wareHouseEffect == true)
        {
            openMode = true;
        }
        if (_pornDoor == true)
        {
            openMode = true;
        }
        if (_activateBaby == true)
        {
            openMode = true;
        }
    }

    /// <summary>
    /// Example: with savedCounter 3, the name goes into savedItems[3] and the counter becomes 4;
    /// savedCounter must stay below the array's length.
    /// </summary>
    public void saveThis()
    {
        if (isSaved == false)  //if this is not saved already
        {
            //save it
            gm.savedItems[gm.savedCounter] = this.name;
            gm.savedCounter += 1;
            isSaved = true;
        }
    }

    /// <summary>
    /// Reasserts the open state every physics step while the player stays inside.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            animator.SetBool("OpenMode", true);
        }
    }

    /// <summary>
    /// Each enabled public flag plays its own AudioManager sound and latches its private flag;
    /// pornDoor and activateBaby latch without a sound.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            animator.SetBool("OpenMode", true);

            if (hangingPeople == true)
            {
                am.scareEffectHangingPpl();
                _hangingPeople = true;
            }
            if (cinemaScareEffect == true)
            {
                am.cinemaScare();
                _cinemaScareEffect = true;
            }
            if (babyBody == true)
            {
                am.babyBodyScare();
                _babyBody = true;
            }
            if (schoolLamp == true)
            {
                am.schoolLamp();
                _schoolLamp = true;
            }
            if (bangingDoor == true)
            {
                am.bangDoorSound();
                _bangingDoor = true;
            }
            if (runningRaptorMan == true)
            {
                am.raptorManRunSound();
                _runningRaptorMan = true;
            }
            if (wareHouseEffect == true)
            {
                am.scareEffectWareHouse();
                _wareHouseEffect = true;
            }
            if (pornDoor == true)
            {
                _pornDoor = true;
            }
            if (activateBaby == true)
            {
                _activateBaby = true;
            }
        }
    }
    /// <summary>
    /// Fetches the collider with GetComponent instead of using _box; it stays off only while Update
    /// keeps it off.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            animator.SetBool("OpenMode", false);
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
