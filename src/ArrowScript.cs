/*
 * Starts hidden and, while enabled, turns after each frame's updates to face CPController's
 * current checkpoint.
 */
using UnityEngine;

public class ArrowScript : MonoBehaviour
{
    void Awake()
    {
        transform.gameObject.SetActive(false);
    }

    void LateUpdate()
    {
        if (enabled)
        {
            transform.rotation = Quaternion.LookRotation(CPController.Instance.currCP.position - transform.position);
        }       
    }
}
