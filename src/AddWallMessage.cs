/*
 * Reveals wall messages one by one from the saved "messageWall" counter. Start hides message
 * objects 0 to 18, and Update then turns on as many as the counter allows. A message already
 * revealed stays visible for the rest of the scene.
 */
using UnityEngine;

public class AddWallMessage : MonoBehaviour
{
    /// <summary>
    /// The empty default is replaced by the Inspector assignment. Start and Update both index
    /// elements 0 to 18, so with fewer than 19 entries they throw at the first missing index, and
    /// entries past index 18 are never touched.
    /// </summary>
    [SerializeField] private GameObject[] messageObjects = new GameObject[0];

    /// <summary>
    /// Hiding all 19 messages first means that only messages the current counter allows end up
    /// visible, whatever their state in the scene.
    /// </summary>
    void Start()
    {
        messageObjects[0].SetActive(false);
        messageObjects[1].SetActive(false);
        messageObjects[2].SetActive(false);
        messageObjects[3].SetActive(false);
        messageObjects[4].SetActive(false);
        messageObjects[5].SetActive(false);
        messageObjects[6].SetActive(false);
        messageObjects[7].SetActive(false);
        messageObjects[8].SetActive(false);
        messageObjects[9].SetActive(false);
        messageObjects[10].SetActive(false);
        messageObjects[11].SetActive(false);
        messageObjects[12].SetActive(false);
        messageObjects[13].SetActive(false);
        messageObjects[14].SetActive(false);
        messageObjects[15].SetActive(false);
        messageObjects[16].SetActive(false);
        messageObjects[17].SetActive(false);
        messageObjects[18].SetActive(false);
    }
    /// <summary>
    /// Checked every frame so messages appear as soon as the count rises. They are only switched on
    /// here, never off. For example, messageWall = 5 activates elements 0 to 4, and counts above 19
    /// reveal nothing more.
    /// </summary>
    void Update()
    {
        // The counter is read once per threshold, up to 19 times each frame. Each check compares
        // against a value one higher than the index it activates, so a counter of 1 shows element
        // 0.
        if (SaveManager.GetInt("messageWall") >= 1)
        {
            messageObjects[0].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 2)
        {
            messageObjects[1].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 3)
        {
            messageObjects[2].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 4)
        {
            messageObjects[3].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 5)
        {
            messageObjects[4].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 6)
        {
            messageObjects[5].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 7)
        {
            messageObjects[6].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 8)
        {
            messageObjects[7].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 9)
        {
            messageObjects[8].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 10)
        {
            messageObjects[9].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 11)
        {
            messageObjects[10].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 12)
        {
            messageObjects[11].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 13)
        {
            messageObjects[12].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 14)
        {
            messageObjects[13].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 15)
        {
            messageObjects[14].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 16)
        {
            messageObjects[15].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 17)
        {
            messageObjects[16].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 18)
        {
            messageObjects[17].SetActive(true);
        }
        if (SaveManager.GetInt("messageWall") >= 19)
        {
            // The last threshold is 19, which matches the 19 objects hidden in Start.
            messageObjects[18].SetActive(true);
        }
    }
}
