/*
 * A component that only holds data for other code to read: an effector type, an adjustment vector,
 * and a stomp flag that defaults to true.
 */
using UnityEngine;

public class Effector : MonoBehaviour
{
    public GlobalTypes.EffectorType effectorType;
    public Vector3 effectorAdjustment;
    public bool disableStomp = true;
}
