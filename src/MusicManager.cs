using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour
{

    private float initialVolume;
    private bool fadeOut;

    /// <summary>
    /// The volume is captured on entry so the fade scales from it and can restore it afterward.
    /// Re-entering during a fade cancels it and restores the volume first.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            AudioSource audiosource = GetComponent<AudioSource>();
            if (fadeOut)
            {
                audiosource.volume = initialVolume;
                fadeOut = false;
            }
            audiosource.Play();
            initialVolume = audiosource.volume;
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            fadeOut = true;
        }
    }

    private void Update()
    {
        if (fadeOut)
        {
            AudioSource audiosource = GetComponent<AudioSource>();
            // This is a linear fade over fadeTime seconds. For example, volume 1 with fadeTime 2
            // drops 0.5 per second.
            audiosource.volume -= initialVolume * Time.deltaTime / fadeTime;
            if (audiosource.volume <= 0)
            {
                // Volume is restored after stopping so the next entry plays at full level.
                audiosource.volume = initialVolume;
                audiosource.Stop();
                fadeOut = false;
            }
        }
    }

    [SerializeField] private float fadeTime = 2f;
}
