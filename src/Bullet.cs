/*
 * From its first frame the projectile moves along its transform's right at speed. On any trigger
 * contact it damages an AIGroundMovement enemy and spawns the blood prefab, then destroys itself.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
   public Rigidbody2D rb;
   public float speed = 20f;
   public int damage = 10;
   public GameObject bloodPreefab;

   // Start is called before the first frame update
   void Start()
   {
       rb.velocity = transform.right * speed;
   }

    void OnTriggerEnter2D(Collider2D hitInfo)
    {
        // Every trigger destroys the bullet, but only an object with AIGroundMovement takes damage
        // and gets blood.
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
