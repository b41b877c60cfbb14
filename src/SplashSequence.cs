/*
 * Steps through the startup scenes using the static SceneNumber, which keeps its value across
 * scene loads. At 0 it waits four seconds, sets 2 and loads build index 1; at 2 a scene loads the
 * next build index asynchronously while showing progress on the slider and text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class SplashSequence : MonoBehaviour
{
    public static int SceneNumber;
    public Slider slider;
    public Text progressTxt;
    public string NextScene;

    private void Start()
    {
        if (SceneNumber == 0)
        {
            StartCoroutine(ToSplashOne());
        }

        if (SceneNumber == 2)
        {
            StartCoroutine(LoadAsynchronously(NextScene));
        }
    }

    IEnumerator ToSplashOne()
    {
        Debug.Log("SoltanexSplash");
        yield return new WaitForSeconds(4f);
        SceneNumber = 2;
        SceneManager.LoadScene(1);
        Debug.Log("RUNESplash");
    }
    IEnumerator ToMainMenu()
    {
        Debug.Log("RUNESplashAAAA");
        yield return new WaitForSeconds(0.1f);
        SceneNumber = 2;
        SceneManager.LoadScene(2);
    }

    IEnumerator LoadAsynchronously(string NextScene)
    {
        AsyncOperation operation =
            SceneManager.LoadSceneAsync(
                SceneManager.GetActiveScene().buildIndex + 1);

        while (!operation.isDone)
        {
            // AsyncOperation.progress reaches 0.9 when loading is done and the last 0.1 is
            // activation, so dividing by 0.9 maps it to 0–1: a progress of 0.45 shows 50%.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            progressTxt.text = ((int) (progress * 100)).ToString() + "%";
            yield return null;
        }
    }
}
