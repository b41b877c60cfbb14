using UnityEngine;

public class hardmodeSaver : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Checks both save backends, so hard mode saved in either one removes this object.
        if (SaveManager.GetInt("hardmode", 0) == 1)
        {
            Destroy(gameObject);
        }
        else if(PlayerPrefs.GetInt("hardmode") == 1)
        {
            Destroy(gameObject);
        }
    }
}
