using UnityEngine;

public class BulletShootGun : MonoBehaviour
{
   public Rigidbody2D rb;
   public float speed = 20f;
   public int damage = 5;
   public GameObject bloodPreefab;

   // Start is called before the first frame update
   void Start()
   {
       // Velocity is set once at start. Nothing in this class changes it afterwards.
       rb.velocity = transform.right * speed;
   }

    void OnTriggerEnter2D(Collider2D hitInfo)
    {
        AIGroundMovement enemy = hitInfo.GetComponent<AIGroundMovement>();
        if(enemy != null)
        {
            // This hit goes to TakeDamageShootGun with the damage value, 5 by default.
            enemy.TakeDamageShootGun(damage);
            Exploding();
        }
        Destroy(gameObject);
    }
    public void Exploding()
    {
        Instantiate(bloodPreefab, transform.position, transform.rotation);
    }
}
