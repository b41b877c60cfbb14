/*
 * Hides the assigned renderer while an object tagged Player is inside this 2D trigger and shows it
 * again when that object leaves. The stay callback hides it again if it was re-enabled in the
 * meantime.
 */
using UnityEngine;

public class FadeOutIn : MonoBehaviour
{

    public Renderer rend;

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            rend.enabled = false;
        }
    }
    public void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            rend.enabled = false;
        }
    }
    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            rend.enabled = true;
        }
    }
}
