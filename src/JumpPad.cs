/*
 * Stores only a public jumpPadAmount, 15 by default, and has no behaviour.
 */
using UnityEngine;

public class JumpPad : MonoBehaviour
{
    public float jumpPadAmount = 15f;
}
