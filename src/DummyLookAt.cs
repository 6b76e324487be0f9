using UnityEngine;

/// <summary>
/// Turns a dummy (a bone or a helper object of the model) to face target after the animation has
/// posed it, so the head or the gun follows what is looked at.
/// </summary>
public class DummyLookAt : MonoBehaviour
{
    public Vector3 target;

    public Transform dummy;

    void LateUpdate()
    {
        if (dummy != null)
        {
            dummy.LookAt(target);
        }
    }
}
