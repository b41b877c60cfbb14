/*
 * Drives an Animator's OpenMode flag from player contact with this trigger. With suicide set, the
 * flag turns on while the player ducks inside. With creditScene set, each F press inside adds one
 * to scoreValue. Leaving the trigger turns the flag off, and the remaining methods pass sound
 * requests to AudioManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Suicide : MonoBehaviour
{
    public bool suicide;
    public bool creditScene;
    public PlayerController _player;
    public Animator animator;
    public int scoreValue;
    public bool creditSoundEffects;
    private AudioManager am;
    void Start()
    {
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
        _player = FindObjectOfType<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Once scoreValue reaches 10, the flag is set every frame, so a close from OnTriggerExit2D
        // lasts only until the next Update.
        if (scoreValue >= 10f)
        {
            animator.SetBool("OpenMode", true);
        }
    }

    private void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player" && _player.isDucking && suicide)
        {
            animator.SetBool("OpenMode", true);
        }

        if (collider.tag == "Player" && creditScene)
        {
            if (Input.GetKeyDown(KeyCode.F))
            {
                scoreValue++;
                UnityEngine.Debug.Log("BottonPress");
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            animator.SetBool("OpenMode", false);
        }
    }

    public void raptorEffect()
    {
        am.raptorCredits();
    }

    public void highHeelsound1()
    {
        am.highHeel1();
    }

    public void highHeelsound2()
    {
        am.highHeel2();
    }
}
