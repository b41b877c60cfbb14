/*
 * While the player stands in the trigger and the door is not open, the UIDoor prompt image is
 * shown and a press is armed. Pressing F then opens the locker animator and deactivates the door
 * collider object.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoorScript : MonoBehaviour
{
    public Animator lockerAnimator;
    public GameObject doorBoxCOllider;
    public bool requireButtonPress = true;
    public bool openMode;
    public bool waitForPress;
    private UnityEngine.UI.Image UItexture;

    // Start is called before the first frame update
    void Start()
    {
        doorBoxCOllider.SetActive(true);
        // Requires a scene object named "UIDoor" with an Image component. Its prompt starts
        // hidden.
        UItexture = GameObject.Find("UIDoor").GetComponent<Image>();
        UItexture.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // waitForPress is only set by OnTriggerStay2D when requireButtonPress is true. Opening
        // clears it and sets openMode, so the prompt stops being re-armed.
        if(waitForPress && Input.GetKeyDown(KeyCode.F)) {
            lockerAnimator.SetBool("OpenMode", true);
            doorBoxCOllider.SetActive(false);
            waitForPress = false;
            openMode = true;
        } else if(Input.GetKeyDown(KeyCode.F) && openMode == true) {
            openMode = false;
        }
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player" && openMode == false)
        {
            UItexture.enabled = true;

            if (requireButtonPress)
            {
                waitForPress = true;
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            // Leaving disarms the press and hides the prompt.
            waitForPress = false;
            UItexture.enabled = false;
        }
    }
}
