using UnityEngine;

/// <summary>
/// Turns to face the target each frame without moving.
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public Transform target;


    // Update is called once per frame
    void Update()
    {
        if (target != null)
        {
            transform.LookAt(target);
        }
    }
}
