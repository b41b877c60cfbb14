using UnityEngine;

public class KnifeDamage : MonoBehaviour
{
      /// <summary>
      /// Positive because TakeDamageKnife subtracts it from health; a negative value would heal.
      /// </summary>
      public int damage = 10; 

   // Start is called before the first frame update
   void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Colliders without AIGroundMovement are ignored.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D hitInfo)
    {
       
            AIGroundMovement enemy = hitInfo.GetComponent<AIGroundMovement>();
        
        if (enemy != null)
        {
           
            enemy.TakeDamageKnife(damage);
            
        }
        
    }
}
