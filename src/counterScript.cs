/*
 * When the player enters the trigger, the animator's OpenMode turns on and counting starts; each
 * ActionButton press adds one. A count from 10 to 39 sets DinoMode, and 40 or more sets
 * ExperimentMode. For example, the tenth press sets DinoMode and the fortieth sets ExperimentMode.
 * Leaving turns off OpenMode and the box collider, but countStart stays true, so presses keep
 * counting.
 */
using UnityEngine;

public class counterScript : MonoBehaviour
{
    public bool countStart = false;
    public int counter;
    public Animator animator;
    private BoxCollider2D _box;
    public InputMaster controls;

     private void Awake()
    {
        controls = new InputMaster();
    }

    // Start is called before the first frame update
    void Start()
    {
        _box = gameObject.GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (countStart) {
            // triggered is true only in the frame of the press, so each press adds exactly one.
            if (controls.Player.ActionButton.triggered) {
                counter++;
            }
        }


        // DinoMode is never set back to false here, so at 40 presses both bools are true.
        if (countStart && counter >= 10 && counter <= 39) {
            animator.SetBool("DinoMode",true);
        } else if (countStart && counter >= 40) {
            animator.SetBool("ExperimentMode",true);
        }
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player") {
            countStart = true;
            animator.SetBool("OpenMode", true);
        }
    }
     private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player") {
            animator.SetBool("OpenMode", false);
            // With the box collider off, entering again does not restart the sequence.
            _box.enabled = false;
        }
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
