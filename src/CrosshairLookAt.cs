/*
 * Holds a target point and three transforms assigned in the inspector.
 */
using UnityEngine;

public class CrosshairLookAt : MonoBehaviour
{

    public Vector3 target;

    public Transform childTrans;

    public Transform horizontalTrans;

    public Transform verticalTrans;

    void Awake()
    {
    }

    void LateUpdate()
    {
    }
}
