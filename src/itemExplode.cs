/*
 * Turns a breakable prop into its broken form when a collider tagged BulletHandGun, BulletShootGun
 * or BulletRifle enters its trigger. Particles turn on, itemPreFab is spawned at the prop's
 * position and rotation, and the intact object is swapped for the destroyed one.
 * GameManager.Instance.SplatterCounter then rises by one, and a lamp also plays the bulb-break
 * sound.
 */
using UnityEngine;

public class itemExplode : MonoBehaviour
{
    //SPLATTER ITEMS
    public bool itemIsBroken;
    public GameObject itemPreFab;
    public GameObject itemObject;
    public GameObject itemObjectDestroyed;

    //COLOUR
    public GameObject particles;
    private AudioManager am;
    public bool ifLamp;
    // Start is called before the first frame update
    void Start()
    {
        
        itemObject.SetActive(true);
        itemObjectDestroyed.SetActive(false);
        am = GameObject.Find("AudioManager").GetComponent<AudioManager>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //Reusable Exploding if its tagged correctly
    public void Exploding()
    {
        // Exploding does not set itemIsBroken itself; the trigger handler sets it right after each
        // call. So after the first bullet hit, later hits return early and the counter is not
        // raised again.
        if (itemIsBroken == false)
        {
            particles.SetActive(true);
            Instantiate(itemPreFab, transform.position, transform.rotation);
            itemObject.SetActive(false);
            itemObjectDestroyed.SetActive(true);
            GameManager.Instance.SplatterCounter++;
            if (ifLamp)
            {
                am.lightBulbBreak();
            }
           
        }
        else if (itemIsBroken != false)
        {
            return;
        }
       

    }
    private void OnTriggerEnter2D(Collider2D collider)
    {
        //Hand Gun
        if (collider.tag == "BulletHandGun")
        {
            Exploding();
            itemIsBroken = true;
        }
        //Shoot Gun
        if (collider.tag == "BulletShootGun")
        {
            Exploding();
            itemIsBroken = true;
        }
        //Rifle
        if (collider.tag == "BulletRifle")
        {
            Exploding();
            itemIsBroken = true;
            
        }
    }

}
