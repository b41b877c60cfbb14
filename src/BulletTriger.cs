/*
 * When a trigger tagged BulletHandGun, BulletShootGun or BulletRifle enters, it sets OpenMode on
 * the assigned animator. It also plays the raptor sounds chosen by raptorManJump and raptorFreak.
 * Both flags may be true, and then both sounds play. Nothing here sets OpenMode back to false, so
 * later bullets only set it again and replay the sounds.
 */
using UnityEngine;

public class BulletTriger : MonoBehaviour
{
    public Animator _scareEffectAnimator;
    public bool raptorManJump;
    public bool raptorFreak;
    private AudioManager am;
    // Start is called before the first frame update
    void Start()
    {
       // Requires a scene object named "AudioManager" carrying an AudioManager component.
       am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collider)
    {
        // The three tag checks run the same steps, and a collider with any other tag is ignored.
        if (collider.tag == "BulletHandGun") {
            _scareEffectAnimator.SetBool("OpenMode", true);

            if (raptorManJump) {
                    am.raptorManJumpSound();
            }
            if (raptorFreak) {
                am.raptorFreak();
            }
        }
        if (collider.tag == "BulletShootGun") {
            _scareEffectAnimator.SetBool("OpenMode", true);

            if (raptorManJump) {
                    am.raptorManJumpSound();
            }
            if (raptorFreak) {
                am.raptorFreak();
            }
        }
        if (collider.tag == "BulletRifle") {
            _scareEffectAnimator.SetBool("OpenMode", true);

            if (raptorManJump) {
                am.raptorManJumpSound();
            }
            if (raptorFreak) {
                am.raptorFreak();
            }
        }
        
    }
}
