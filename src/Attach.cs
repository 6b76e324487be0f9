using UnityEngine;

/// <summary>
/// Attaches itemTrans to this object in Awake: it becomes a child placed at this object's
/// position and rotation, and moves with it from then on.
/// </summary>
public class Attach : MonoBehaviour
{
    public Transform itemTrans;

    public virtual void Awake()
    {
        itemTrans.parent = transform;
        itemTrans.position = transform.position;
        itemTrans.rotation = transform.rotation;
    }
}
