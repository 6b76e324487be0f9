using UnityEngine;
using Jalrinor.Tasks;

/// <summary>
/// Makes a copy of an object where the object is, and hands the copy to the next tasks of the
/// chain (TaskKey.OBJECT), which move or destroy it.
/// </summary>
public class DuplicateTask : AbsNormalTask
{
    private GameObject original;

    public DuplicateTask(GameObject original)
    {
        this.original = original;
    }

    public override void OnProccess()
    {
        GameObject go = (GameObject)Object.Instantiate(original, original.transform.position, original.transform.rotation);
        Set<Object>(TaskKey.OBJECT, go);
    }
}
