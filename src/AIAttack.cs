using UnityEngine;

public class AIAttack : MonoBehaviour
{
    public int damageOnCollision = -10;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Runs only for non-trigger collisions; trigger overlaps never reach it.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Throws if a Player-tagged object has no PlayerStatus.
            collision.gameObject.GetComponent<PlayerStatus>().AdjustHealth(damageOnCollision);


        }
    }


}
