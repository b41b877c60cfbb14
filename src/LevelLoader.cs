/*
 * Acts as a scene exit. While a Player-tagged collider is in its trigger it shows the UIContinue
 * prompt and arms waitForPress, and Update loads NextScene when ActionButton triggers outside
 * pause. Before loading it writes nextStagePointName into the player's startPoint. In Start, a
 * LevelLoader whose thisStagePointName equals the player's startPoint moves the player onto
 * itself, so matching names link an exit to an entrance. Loading fades to black, then fills a
 * slider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.InputSystem;

public class LevelLoader : MonoBehaviour
{
    public bool requireButtonPress = true;
    public string NextScene;
    public string nextStagePointName;
    public string thisStagePointName;


    private PlayerController thePlayer;

    public bool openMode;
    public bool waitForPress;
    public GameManager gm;

    public GameObject loadingScreen;
    private Image UItexture;
    public Slider slider;

    public Image black;
    public Animator anim;

    public InputMaster controls;
    private void Awake()
    {
        controls = new InputMaster();
    }
    // Start is called before the first frame update
    void Start()
    {
        thePlayer = FindObjectOfType<PlayerController>();
        gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        UItexture = GameObject.Find("UIContinue").GetComponent<Image>();
        UItexture.enabled = false;
        if (thePlayer.startPoint == thisStagePointName)
        {
            thePlayer.transform.position = transform.position;
        }

    }
    // Update is called once per frame
    void Update()
    {
        if (waitForPress == true)
        {
            if (controls.Player.ActionButton.triggered && !gm.GameIsPaused)
            {
                thePlayer.startPoint = nextStagePointName;
                StartCoroutine(LoadAsynchronously(NextScene));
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
    IEnumerator LoadAsynchronously(string NextScene)
    {


        // Clearing both flags stops OnTriggerStay2D from re-arming waitForPress and stops another
        // press from starting a second load.
        requireButtonPress = false;
        waitForPress = false;
        UItexture.enabled = false;
        anim.SetBool("Fade", true);
        // Loading starts only once the black image's alpha equals exactly 1; until then WaitUntil
        // re-checks every frame.
        yield return new WaitUntil(() => black.color.a == 1);



        AsyncOperation operation = SceneManager.LoadSceneAsync(NextScene);

        loadingScreen.SetActive(true);

        while (!operation.isDone)
        {
            // Unity reports load progress only up to 0.9 before activation, so dividing by 0.9
            // maps that to a full bar: 0.45 becomes 0.5 and 0.9 becomes 1.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            yield return null;
        }
    }
    private void OnTriggerStay2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            // In openMode the trigger shows no prompt and does not arm waitForPress, so entering
            // it starts nothing.
            if (!openMode)
            {
                // This handler runs repeatedly while the player stays inside. Pausing hides the
                // prompt, and unpausing shows it again without the player leaving the trigger.
                if (gm.GameIsPaused == true)
                {
                    UItexture.enabled = false;
                }
                if (gm.GameIsPaused == false)
                {
                    UItexture.enabled = true;
                }
                if (requireButtonPress == true)
                {
                    waitForPress = true;
                }
            }
        }

    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            if (!openMode)
            {
                if (gm.GameIsPaused == true)
                {
                    UItexture.enabled = false;
                }
                if (gm.GameIsPaused == false)
                {
                    UItexture.enabled = true;
                }
                if (requireButtonPress == true)
                {
                    waitForPress = true;
                }
            }
        }
    }
    private void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            UItexture.enabled = false;
            waitForPress = false;
        }
    }
}
