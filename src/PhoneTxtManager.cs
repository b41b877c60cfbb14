/*
 * Types the lines of a text asset one character at a time into a UI Text. Start splits the asset
 * on newlines and begins typing if isActive is set. Each HandleInput call either cuts the current
 * line short or advances to the next one. Past endAtLine, it clears isActive and sets
 * isBeingDisabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PhoneTxtManager : MonoBehaviour
{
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

    public InputMaster controls;

    private void Awake()
    {
        controls = new InputMaster();
    }

    // Start is called before the first frame update
    void Start()
    {
        if(textFile != null)
        {
            textLines = (textFile.text.Split('\n'));
        }

        if(endAtLine == 0)
        {
            // An endAtLine of 0 means "run to the last line"; for example, five lines give 4.
            endAtLine = textLines.Length - 1;
        }

        if(isActive == true)
        {
            EnableTextBox();
        }
        
    }

    void Update()
    {
    }

    public void HandleInput()
    {

        if (!isTyping)
        {
            currentLine++;
            // The counter is advanced before typing, so the line that EnableTextBox already typed
            // is not shown again.
            if (currentLine > endAtLine)
            {
                DisableTextBox();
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

    private IEnumerator TextScroll(string lineOfText)
    {
        int letter = 0;
        theText.text = "";
        isTyping = true;
        cancelTyping = false;
        // The loop stops one character short, and the assignment after the loop writes the full
        // line. For example, "Hi!" shows "H", then "Hi", then "Hi!". A cancelTyping set by
        // HandleInput ends the loop at the next step and shows the whole line at once.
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

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

    public void EnableTextBox()
    {
        isActive = true;

        // Types the current line without advancing it; only HandleInput moves currentLine forward.
        StartCoroutine(TextScroll(textLines[currentLine]));
    }

    public void DisableTextBox()
    {
        isActive = false;

        // Only the flags change here; the Text keeps showing its last line.
        isBeingDisabled = true;
    }

    public void ReloadScript(TextAsset theText)
    {
        // The parameter theText hides the Text field of the same name, so this reads the
        // TextAsset. currentLine and endAtLine keep their old values.
        if (theText != null)
        {
            textLines = new string[1];
            textLines = (theText.text.Split('\n'));
        }

    }
}
