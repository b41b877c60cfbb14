/*
 * Restores saved world state when a level starts. In Start, it reads an int keyed by this
 * GameObject's name from SaveManager or, without the nintendoSwitch flag, from PlayerPrefs. If the
 * value is 1, objectType picks the action: destroy a pickup, open a PinCode door, set openMode on
 * one of several components, or open a container and show its item. This component only reads the
 * flag. An objectType that matches none of the strings does nothing.
 */
using UnityEngine;

public class objectSaver : MonoBehaviour
{
    // Start is called before the first frame update
    public string objectType;
    /// <summary>
    /// Found by name in Start; needs an object named "GameManager".
    /// </summary>
    private GameManager _gm;
    void Start()
    {
        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();

        if (_gm.nintendoSwitch)
        {
            // The key is the GameObject's name, so two saved objects with the same name share one
            // flag.
            if (SaveManager.GetInt(name, 0) == 1)
            {
                // Comparisons are exact and case-sensitive, for example "PickUp" but "pinLocker".
                // Only one branch can match a given objectType.
                if (objectType == "PickUp")
                {
                    Destroy(gameObject);
                }

                if (objectType == "pinLocker")
                {
                    // The component for the matching type must be on this object; GetComponent
                    // returns null otherwise and the call throws.
                    GetComponent<PinCode>().OpenDoor();
                }

                if (objectType == "phonecall")
                {
                    GetComponent<ActivateTextAtLine>().openMode = true;
                }

                if (objectType == "popWarning")
                {
                    GetComponent<PopUpUI>().openMode = true;
                }

                if (objectType == "zombieDead")
                {
                    GetComponent<AIGroundMovement>().openMode = true;
                }

                if (objectType == "orionScare")
                {
                    GetComponent<OrionScare>().openMode = true;
                }

                if (objectType == "triggerScare")
                {
                    GetComponent<triggerScript>().openMode = true;
                }

                if (objectType == "villageScare")
                {
                    GetComponent<ScareVillage>().openMode = true;
                }

                if (objectType == "nannySave")
                {
                    GetComponent<NannyScript>().openMode = true;
                }

                if (objectType == "container")
                {
                    GetComponent<OpenScript>().openMode = true;
                    // Sets the animator's OpenMode bool so the container is shown open without
                    // replaying its opening; lockerAnimator and itemInside must be assigned.
                    GetComponent<OpenScript>().lockerAnimator.SetBool("OpenMode", true);
                    GetComponent<OpenScript>().itemInside.SetActive(true);
                }
            }
            
        }else if (!_gm.nintendoSwitch)
        {
            // Without a default argument, PlayerPrefs.GetInt returns 0 for a missing key, so
            // objects never saved stay in their scene state.
            if (PlayerPrefs.GetInt(name) == 1)
            {
                if (objectType == "PickUp")
                {
                    Destroy(gameObject);
                }

                if (objectType == "pinLocker")
                {
                    GetComponent<PinCode>().OpenDoor();
                }

                if (objectType == "phonecall")
                {
                    GetComponent<ActivateTextAtLine>().openMode = true;
                }

                if (objectType == "popWarning")
                {
                    GetComponent<PopUpUI>().openMode = true;
                }

                if (objectType == "zombieDead")
                {
                    GetComponent<AIGroundMovement>().openMode = true;
                }

                if (objectType == "orionScare")
                {
                    GetComponent<OrionScare>().openMode = true;
                }

                if (objectType == "triggerScare")
                {
                    GetComponent<triggerScript>().openMode = true;
                }

                if (objectType == "villageScare")
                {
                    GetComponent<ScareVillage>().openMode = true;
                }

                if (objectType == "nannySave")
                {
                    GetComponent<NannyScript>().openMode = true;
                }

                if (objectType == "container")
                {
                    GetComponent<OpenScript>().openMode = true;
                    GetComponent<OpenScript>().lockerAnimator.SetBool("OpenMode", true);
                    GetComponent<OpenScript>().itemInside.SetActive(true);
                }
            }
           

        }

        

    }

    
}
