/*
 * Coroutine task that moves a GameObject along a straight line from a source to a destination at a
 * fixed speed, one step per frame. The object comes from the constructor or, if none was given,
 * from the task's shared data under TaskKey.OBJECT. Each frame's position is written back under
 * TaskKey.POSITION. Elapsed time can follow Unity's frame time, the game manager's delta time or
 * real time.
 */
using UnityEngine;
using System.Collections;
using Jalrinor.Cs;
using Jalrinor.Tasks;

public class MovingTask : AbsCoroutineTask
{
    public Vector3 srcPosition;
    public Vector3 dstPosition;
    public float velocity = 10f;
    public bool IsLookAt;
    public TimeType timeType = TimeType.Game;
    public GameObject target;

    public MovingTask(Vector3 srcPosition, Vector3 dstPosition, float velocity = 10f,
                      bool IsLookAt = false, TimeType timeType = TimeType.Game)
    {
        this.srcPosition = srcPosition;
        this.dstPosition = dstPosition;
        this.velocity = velocity;
        this.IsLookAt = IsLookAt;
        this.timeType = timeType;
    }

    public MovingTask(Vector3 srcPosition, Vector3 dstPosition, GameObject target, float velocity = 10f,
                      bool IsLookAt = false, TimeType timeType = TimeType.Game){
        this.srcPosition = srcPosition;
        this.dstPosition = dstPosition;
        this.target = target;
        this.velocity = velocity;
        this.IsLookAt = IsLookAt;
        this.timeType = timeType;
    }

    public override IEnumerator OnProccess(){
        if(target == null){
            target = Get<GameObject>(TaskKey.OBJECT);
        }
        // Duration is distance over speed, so 20 units at velocity 10 take 2 seconds. Velocity
        // must be positive. When source and destination match, the duration is 0, the loop is
        // skipped, and the object is placed at the destination at once.
        float totalTime = Vector3.Distance(srcPosition, dstPosition) / velocity;
        float currentTime = 0f;
        float realTime = Time.realtimeSinceStartup;

        float t = 0f;
        Vector3 tempPosition = Vector3.zero;
        Transform targetTransform = target.transform;
        // The loop stops once time is used up or the target is destroyed; the object is then
        // placed exactly at the destination.
        while(totalTime > currentTime && targetTransform != null){
            // t runs from 0 toward 1; one second into a 2-second move it is 0.5 and the object
            // sits at the midpoint.
            t = currentTime/totalTime;
            tempPosition.x = Mathf.Lerp(srcPosition.x, dstPosition.x, t);
            tempPosition.z = Mathf.Lerp(srcPosition.z, dstPosition.z, t);
            tempPosition.y = Mathf.Lerp(srcPosition.y, dstPosition.y, t);
            targetTransform.position = tempPosition;
            if(IsLookAt){
                targetTransform.LookAt(dstPosition);
            }

            switch(timeType){
                case TimeType.Normal:
                    currentTime += Time.deltaTime;
                    break;
                case TimeType.Game:
                    currentTime += GameManager.Instance.DeltaTime;
                    break;
                case TimeType.Real:
                    // Real time is measured from the start of the move instead of summed per
                    // frame, so it ignores Time.timeScale.
                    currentTime = Time.realtimeSinceStartup - realTime;
                    break;
            }

            // The position is stored after time advances, so the stored value is the one just
            // applied to the transform.
            Set(TaskKey.POSITION, tempPosition);
            yield return null;
        }
        if(targetTransform != null){
            targetTransform.position = dstPosition;
        }
    }
}
