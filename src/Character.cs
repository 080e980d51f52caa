/*
 * Holds a reference to a character's hips Rigidbody.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    public Rigidbody hips;
}
