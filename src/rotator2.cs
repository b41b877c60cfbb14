/*
 * Spins the object about Z at 35 degrees per second, the opposite way to rotator.
 */
using UnityEngine;

public class rotator2 : MonoBehaviour
{
    
    void Update()
    {
        transform.Rotate(new Vector3(0,0,-35) * Time.deltaTime);
    }
}
