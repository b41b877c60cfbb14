/*
 * In Start it places the player at this object when the player's startPoint equals
 * subwayPointName. LoadLevel loads a scene by build index while filling a slider. LoadLevel first
 * sets startPoint to subwayPointName, so a LevelSelect with the same name in the loaded scene puts
 * the player at its own position.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
    private PlayerController thePlayer;
    public GameObject loadingScreen;
    public Slider slider;
    public string subwayPointName;
    // Start is called before the first frame update
    void Start()
    {
        thePlayer = FindObjectOfType<PlayerController>();
        if (thePlayer.startPoint == subwayPointName)
        {
            thePlayer.transform.position = transform.position;
        }
    }


    public void LoadLevel(int sceneIndex)
    {
        thePlayer.startPoint = subwayPointName;
        StartCoroutine(LoadAsynchronously(sceneIndex));
    }
    IEnumerator LoadAsynchronously(int sceneIndex)
    {

        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        loadingScreen.SetActive(true);

        while (!operation.isDone)
        {
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            slider.value = progress;
            yield return null;
        }
    }
}
