using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    // Start is called before the first frame update
    public Vector3 _lastPosition;
    public Vector3 difference;
    void Start()
    {
        _lastPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // The result is velocity in units per second. For example, a 0.1 unit move at deltaTime
        // 0.02 gives 5.
        difference = this.transform.position - _lastPosition;
        difference /= Time.deltaTime;
        _lastPosition = this.transform.position;
    }
}
