/*
 * Shows a dialogue box that types out lines from a text asset one character at a time and advances
 * them with the action button. While isActive, every frame sets playerStop and blocks pausing.
 * After the last line, it closes the box and releases both. EnableTextBox starts the typing
 * coroutine for the current line, and HandleInput starts it for each later line.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextBoxManager : MonoBehaviour
{
    public Animator animator;
    public Image theImageRight;
    public Image theImageLeft;
    public Text theText;
    public TextAsset textFile;
    public string[] textLines;
    public int currentLine;
    public int endAtLine;
    public bool isActive;
    private bool isTyping;
    private bool cancelTyping;
    public bool isBeingDisabled;
    public float typeSpeed;
    private PlayerController _player;
    public GameManager _gm;
	public InputMaster controls;
	
	void Awake()
    {
        controls = new InputMaster();
    }
    
    // Start is called before the first frame update
    void Start()
    {
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        _player = FindObjectOfType<PlayerController>();

        if (textFile != null)
        {
            // Lines are split on '\n' only.
            textLines = (textFile.text.Split('\n'));
        }

        // An endAtLine of 0 means the box runs to the last line, so with 3 lines it becomes 2.
        if (endAtLine == 0)
        {
            endAtLine = textLines.Length - 1;
        }

        if (isActive)
        {
            EnableTextBox();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isActive)
        {
            return;
        }
        HandleInput();
    }

    private void HandleInput()
    {
        _gm.canPause = false;
        _player.playerStop = true;

        // A press while typing only requests a cancel, which shows the full line; another press is
        // then needed to move on.
        if (controls.Player.ActionButton.triggered)
        {
            if (!isTyping)
            {
                currentLine += 1;

                // Example: with endAtLine 2 and currentLine 2, a press makes it 3, which is past
                // the end, so the box closes.
                if (currentLine > endAtLine)
                {
                    DisableTextBox();
                    _gm.canPause = true;
                    _player.playerStop = false;
                }
                else
                {
                    StartCoroutine(TextScroll(textLines[currentLine]));
                }
            }
            else if (isTyping && !cancelTyping)
            {
                cancelTyping = true;
            }
        }
    }
    private IEnumerator TextScroll(string lineOfText)
    {
        int letter = 0;
        theText.text = "";
        isTyping = true;
        cancelTyping = false;

        // For "Hi!", the loop appends H and i with a typeSpeed wait after each, then the full line
        // is assigned; a cancel ends the loop early and reaches the same full assignment.
        while (isTyping && !cancelTyping && (letter < lineOfText.Length - 1))
        {
            theText.text += lineOfText[letter];
            letter += 1;
            yield return new WaitForSeconds(typeSpeed);
        }

        theText.text = lineOfText;
        isTyping = false;
        cancelTyping = false;
    }
   void OnEnable()
    {
        controls.Enable();
    }
    void OnDisable()
    {
        controls.Disable();
    }
    public void EnableTextBox()
    {
        animator.SetBool("IsOpen", true);
        isActive = true;
        if (theImageLeft != null)
        {
            theImageLeft.enabled = true;
        }
        if (theImageRight != null)
        {
            theImageRight.enabled = true;
        }
        StartCoroutine(TextScroll(textLines[currentLine]));
    }

    public void DisableTextBox()
    {
        animator.SetBool("IsOpen", false);
        isActive = false;

        if (theImageLeft != null)
        {
            theImageLeft.enabled = false;
        }
        if (theImageRight != null)
        {
            theImageRight.enabled = false;
        }

        isBeingDisabled = true;
    }

    /// <summary>
    /// Only textLines is replaced; currentLine and endAtLine keep their values, so a caller must
    /// reset them when the new text needs it.
    /// </summary>
    public void ReloadScript(TextAsset theText)
    {
        if (theText != null)
        {
            textLines = new string[1];
            textLines = (theText.text.Split('\n'));
        }
    }
}
