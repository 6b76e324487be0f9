/*
 * Loads the object at path through ResManager, optionally parents it, applies the stored local
 * position and Euler angles, and stores the result under TaskKey.OBJECT.
 */
using UnityEngine;
using Jalrinor.Tasks;
using Jalrinor.Res;

public class InstantiateTask : AbsNormalTask
{
    public string path;
    public Transform parentTrans;
    public Vector3 localPosition;
    public Vector3 localEulerAngles;

    public InstantiateTask(string path, Transform parentTrans, Vector3 localPosition, Vector3 localEulerAngles)
    {
        this.path = path;
        this.parentTrans = parentTrans;
        this.localPosition = localPosition;
        this.localEulerAngles = localEulerAngles;
    }

    public override void OnProccess()
    {
        GameObject go = ResManager.Instantiate(path) as GameObject;

        if (parentTrans != null)
        {
            // Parenting comes before the local values, so they end up relative to parentTrans;
            // with no parent, local values equal world values.
            go.transform.parent = parentTrans;
        }

        go.transform.localPosition = localPosition;
        go.transform.localEulerAngles = localEulerAngles;
        Set<Object>(TaskKey.OBJECT, go);
    }
}
