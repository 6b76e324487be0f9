/*
 * Turns parentTrans so that childTrans reaches a wanted rotation given as euler angles relative to
 * refrenceTrans. Two helper transforms copy the child's and parent's poses; by re-parenting them,
 * the needed parent rotation is found without moving the real bones. CalcEuler gives the angles
 * that aim the child at a point, and LateUpdate clamps euler and applies it.
 */
using UnityEngine;

public class IkRotation : MonoBehaviour
{
    public Transform selfTransform;
    public Transform refrenceTrans;
    public Transform childTrans;
    public Transform parentTrans;
    public Transform tempChildTrans;
    public Transform tempParentTrans;

    public Vector3 euler;

    public Vector2 eulerXRange;
    public Vector2 eulerYRange;
    public Vector2 eulerZRange;

    public float t = 0.1f;

    public IkRotation()
    {

    }

    public void Awake()
    {
        Init();
    }
    public Vector3 CalcEuler(Vector3 target)
    {
        Vector3 euler = Vector3.zero;

        tempChildTrans.position = childTrans.position;
        tempChildTrans.rotation = childTrans.rotation;

        tempParentTrans.position = parentTrans.position;
        tempParentTrans.rotation = parentTrans.rotation;

        // Parenting the parent copy under the child copy lets it turn along with the child copy.
        tempParentTrans.parent = tempChildTrans;

        tempChildTrans.LookAt(target);

        // Re-parenting under refrenceTrans keeps the world pose, so the local angles read next are
        // relative to the reference.
        tempChildTrans.parent = refrenceTrans;

        euler = tempChildTrans.localEulerAngles;

        // Both helpers go back under this object so that no nesting carries over into the next
        // call.
        tempChildTrans.parent = selfTransform;
        tempParentTrans.parent = selfTransform;

        // Wraps angles into -180 to 180, so 270 becomes -90; these angles are not clamped here,
        // because LateUpdate clamps them.
        euler.x = euler.x <= 180 ? euler.x : euler.x - 360;
        euler.y = euler.y <= 180 ? euler.y : euler.y - 360;
        euler.z = euler.z <= 180 ? euler.z : euler.z - 360;

        return euler;
    }

    public void Init()
    {
        selfTransform = transform;

        if (tempChildTrans == null)
        {
            tempChildTrans = new GameObject("tempChildGo").transform;
            tempChildTrans.parent = selfTransform;
        }

        if (tempParentTrans == null)
        {
            tempParentTrans = new GameObject("tempParentGo").transform;
            tempParentTrans.parent = selfTransform;
        }
    }

    public void LateUpdate()
    {
        euler.x = Mathf.Min(Mathf.Max(eulerXRange.x, euler.x), eulerXRange.y);
        euler.y = Mathf.Min(Mathf.Max(eulerYRange.x, euler.y), eulerYRange.y);
        euler.z = Mathf.Min(Mathf.Max(eulerZRange.x, euler.z), eulerZRange.y);

        tempChildTrans.position = childTrans.position;
        tempChildTrans.rotation = childTrans.rotation;

        tempParentTrans.position = parentTrans.position;
        tempParentTrans.rotation = parentTrans.rotation;

        // Links the parent copy to the child copy so that rotating the child copy carries the
        // parent copy with it, keeping their relative offset.
        tempParentTrans.parent = tempChildTrans;

        // Sets the child copy's rotation to the goal; the parent copy now holds the rotation the
        // parent needs for that.
        tempChildTrans.rotation = refrenceTrans.rotation * Quaternion.Euler(euler);

        // When childTrans is under parentTrans and nothing between them moves, this puts
        // childTrans at refrenceTrans.rotation times the euler rotation.
        parentTrans.rotation = tempParentTrans.rotation;

        tempChildTrans.parent = selfTransform;
        tempParentTrans.parent = selfTransform;
    }
}
