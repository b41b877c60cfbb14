/*
 * Moves the UI selection between dialogue buttons. Each public method takes no arguments and sets
 * EventSystem.current's selected object to one assigned field: a topic button or a next button for
 * Jill, Nanny or James, four of each. No other state is read or changed. Message is a serializable
 * pair of a speaker name and a sentence array, for editing in the Inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[System.Serializable]
public class Message
{
    public string name;

    /// <summary>
    /// Each sentence gets a multi-line Inspector text box, 3 lines high and growing up to 10 before
    /// scrolling.
    /// </summary>
    [TextArea(3, 10)]
    public string[] sentences;
}

public class MessageManager : MonoBehaviour
{

    /// <summary>
    /// Buttons that JillsTopic1 to JillsTopic4 select; each must be assigned in the Inspector, or
    /// selection is set to nothing.
    /// </summary>
    public GameObject jillTopic1, jillTopic2, jillTopic3, jillTopic4;
    /// <summary>
    /// Targets of JillsNext1 to JillsNext4; the Nanny and James fields below follow the same
    /// pattern.
    /// </summary>
    public GameObject jillNextButton1, jillNextButton2, jillNextButton3, jillNextButton4;

    public GameObject nannyTopic1, nannyTopic2, nannyTopic3, nannyTopic4;
    public GameObject nannyNextButton1, nannyNextButton2, nannyNextButton3, nannyNextButton4;

    public GameObject jamesTopic1, jamesTopic2, jamesTopic3, jamesTopic4;
    public GameObject jamesNextButton1, jamesNextButton2, jamesNextButton3, jamesNextButton4;

    /// <summary>
    /// Unlike MenuSystem, the selection is not cleared first; it is set directly to the target
    /// button.
    /// </summary>
    public void JillsTopic1()
    {


        EventSystem.current.SetSelectedGameObject(jillTopic1);
    }

    public void JillsTopic2()
    {


        EventSystem.current.SetSelectedGameObject(jillTopic2);
    }

    public void JillsTopic3()
    {


        EventSystem.current.SetSelectedGameObject(jillTopic3);
    }

    public void JillsTopic4()
    {


        EventSystem.current.SetSelectedGameObject(jillTopic4);
    }

    public void JillsNext1()
    {


        EventSystem.current.SetSelectedGameObject(jillNextButton1);
    }

    public void JillsNext2()
    {


        EventSystem.current.SetSelectedGameObject(jillNextButton2);
    }

    public void JillsNext3()
    {


        EventSystem.current.SetSelectedGameObject(jillNextButton3);
    }

    public void JillsNext4()
    {


        EventSystem.current.SetSelectedGameObject(jillNextButton4);
    }


    //NANNY//


    public void NannyTopic1()
    {


        EventSystem.current.SetSelectedGameObject(nannyTopic1);
    }

    public void NannyTopic2()
    {


        EventSystem.current.SetSelectedGameObject(nannyTopic2);
    }

    public void NannyTopic3()
    {


        EventSystem.current.SetSelectedGameObject(nannyTopic3);
    }

    public void NannyTopic4()
    {


        EventSystem.current.SetSelectedGameObject(nannyTopic4);
    }

    public void NannyNext1()
    {


        EventSystem.current.SetSelectedGameObject(nannyNextButton1);
    }

    public void NannyNext2()
    {


        EventSystem.current.SetSelectedGameObject(nannyNextButton2);
    }

    public void NannyNext3()
    {


        EventSystem.current.SetSelectedGameObject(nannyNextButton3);
    }

    public void NannyNext4()
    {


        EventSystem.current.SetSelectedGameObject(nannyNextButton4);
    }


    public void JamesTopic1()
    {


        EventSystem.current.SetSelectedGameObject(jamesTopic1);
    }

    public void JamesTopic2()
    {


        EventSystem.current.SetSelectedGameObject(jamesTopic2);
    }

    public void JamesTopic3()
    {


        EventSystem.current.SetSelectedGameObject(jamesTopic3);
    }

    public void JamesTopic4()
    {


        EventSystem.current.SetSelectedGameObject(jamesTopic4);
    }

    public void JamesNext1()
    {


        EventSystem.current.SetSelectedGameObject(jamesNextButton1);
    }

    public void JamesNext2()
    {


        EventSystem.current.SetSelectedGameObject(jamesNextButton2);
    }

    public void JamesNext3()
    {


        EventSystem.current.SetSelectedGameObject(jamesNextButton3);
    }

    public void JamesNext4()
    {


        EventSystem.current.SetSelectedGameObject(jamesNextButton4);
    }




}
