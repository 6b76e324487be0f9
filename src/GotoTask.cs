/*
 * Coroutine task that moves and turns the source transform toward the target over totalTime
 * seconds, then snaps it exactly onto the target.
 */
using System.Collections;

using UnityEngine;

using Jalrinor.Tasks;

public class GotoTask : AbsCoroutineTask
{
    public Transform source;
    public Transform target;
    public float totalTime;

    public GotoTask(Transform source, Transform target, float totalTime)
    {
        this.source = source;
        this.target = target;
        this.totalTime = totalTime;
    }

    public override IEnumerator OnProccess()
    {
        // When either transform is missing, it waits one frame and ends without moving anything.
        if (target == null || source == null)
        {
            yield return null;

            yield break;
        }

        float currentTime = 0;

        // The start pose is captured once, so each frame blends from that fixed start toward the
        // target's current pose; a moving target is still reached.
        Vector3 srcPosition = source.position;
        Quaternion srcRotation = source.rotation;

        // Example: with totalTime 2, at 0.5 seconds t is 0.25 and the source sits a quarter of the
        // way; with totalTime 0 or less, the loop is skipped and it snaps at once.
        while (currentTime < totalTime)
        {
            float t = currentTime / totalTime;

            source.position = Vector3.Lerp(srcPosition, target.position, t);
            source.rotation = Quaternion.Lerp(srcRotation, target.rotation, t);

            currentTime += Time.deltaTime;

            yield return null;
        }

        // The last frame's t is below 1, so this final assignment makes the end pose exact.
        source.position = target.position;
        source.rotation = target.rotation;
    }
}
