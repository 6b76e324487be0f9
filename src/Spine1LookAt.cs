/*
 * Each LateUpdate, aims a helper bone at the target and copies its position and rotation, plus the
 * offsets, onto the spine bone, overriding the animated pose.
 */
using UnityEngine;

public class Spine1LookAt : MonoBehaviour
{
    public Transform spine1;
    public Transform fakeSpine1;
    public Transform spine;
    public Transform target;
    public Vector3 positionOffset;
    public Vector3 rotationOffset;

    void LateUpdate()
    {
        this.fakeSpine1.LookAt(this.target.position);
        this.spine1.position = this.fakeSpine1.position + this.positionOffset;
        var rt = this.fakeSpine1.rotation;
        rt.eulerAngles += this.rotationOffset;
        this.spine1.rotation = rt;
    }
}
