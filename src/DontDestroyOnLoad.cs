using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyOnLoad : MonoBehaviour
{
    /// <summary>
    /// This static flag is shared by every instance. The first instance to run Start survives scene
    /// loads, and later copies destroy themselves.
    /// </summary>
    private static bool GameManagerExists;
    // Start is called before the first frame update
    void Start()

    {
        if (!GameManagerExists)
        {
            GameManagerExists = true;
            DontDestroyOnLoad(transform.gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
