/*
 * CollapsePlatform makes the object's Rigidbody2D dynamic with mass 3, so the physics simulation
 * moves it.
 */
using UnityEngine;

public class CollapsablePlatform : MonoBehaviour
{

    public void CollapsePlatform()
    {
        Rigidbody2D _myRigidbody = GetComponent<Rigidbody2D>();
        _myRigidbody.bodyType = RigidbodyType2D.Dynamic;
        _myRigidbody.mass = 3f;

    }
}
