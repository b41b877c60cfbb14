using UnityEngine;

public class CreditsScript : MonoBehaviour
{
    public GameObject creditBtn;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        // The credit button is reselected every frame, so focus cannot stay on another element.
        OpenCreditButton();
        
    }

    public void OpenCreditButton()
    {
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(creditBtn);
    }
}
