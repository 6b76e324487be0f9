// Stand-in for NGUI's TweenRotation (the UI library is not rebuilt): turns its object's local rotation between two sets of Euler angles.
using UnityEngine;

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    /// <summary>Each angle is interpolated on its own, so 0 to 360 turns a full circle.</summary>
    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.localRotation = Quaternion.Euler(Mathf.Lerp(from.x, to.x, factor), Mathf.Lerp(from.y, to.y, factor), Mathf.Lerp(from.z, to.z, factor));
    }
}
