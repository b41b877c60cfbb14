/*
 * Each frame points the object's Z axis at target with world up, then yaws it -90° so its X axis
 * faces target.
 */
using UnityEngine;

public class RotateTowards : MonoBehaviour
{
   
    public Transform target;
    void Start()
    {

    }
 

    // Update is called once per frame
    void Update()
    {
        Quaternion rot = Quaternion.LookRotation(target.position - transform.position, new Vector3(0,1,0));
        transform.rotation = rot * Quaternion.Euler(0, -90f, 0);
    }
}
