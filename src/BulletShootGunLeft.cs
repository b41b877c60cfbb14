/*
 * This left-moving shotgun pellet travels against its transform's right. Any trigger contact
 * destroys it; when the contact has AIGroundMovement, the pellet first calls TakeDamage with
 * damage (5 by default) and spawns blood.
 */
using UnityEngine;

public class BulletShootGunLeft : MonoBehaviour
{
   public Rigidbody2D rb;
   public float speed = 20f;
   public int damage = 5;
   public GameObject bloodPreefab;

   // Start is called before the first frame update
   void Start()
   {
       rb.velocity = transform.right * -speed;
   }

    void OnTriggerEnter2D(Collider2D hitInfo)
    {
        AIGroundMovement enemy = hitInfo.GetComponent<AIGroundMovement>();
        if(enemy != null)
        {
            enemy.TakeDamage(damage);
            Exploding();
        }
        Destroy(gameObject);
    }
    public void Exploding()
    {
        Instantiate(bloodPreefab, transform.position, transform.rotation);
    }
}
