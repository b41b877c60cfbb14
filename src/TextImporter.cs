using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Splits a text asset into lines on '\n'. textLines keeps its inspector value when no file is set.
/// </summary>
public class TextImporter : MonoBehaviour
{
    public TextAsset textFile;
    public string[] textLines;
    // Start is called before the first frame update
    void Start()
    {
        if (textFile != null)
        {
            textLines = (textFile.text.Split('\n'));
        }
    }
}
