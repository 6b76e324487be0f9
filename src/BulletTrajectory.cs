/*
 * Moves a tracer along its velocity until it nears target or touches an AbsItem of another camp.
 * It tells listeners through onBulletTrajectoryDestroy when it stops or is destroyed. Start makes
 * it the handler of every CollisionWrapper beneath it, so those colliders report back here. Only
 * trigger contacts also send MessageType.Hitted to GameManager.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;

public class BulletTrajectory : Up2Camera, CollisionWrapper.ICollisionHandler
{
    public delegate void OnBulletTrajectoryDestroy(GameObject go);
    public event OnBulletTrajectoryDestroy onBulletTrajectoryDestroy;
    public Transform headTran;
    public Transform tailTran;
    public AbsItem source;
    public Vector3 velocity;
    public float length = 5;
    public bool isStarted = false;

    void CollisionWrapper.ICollisionHandler.OnWrapperCollisionEnter(CollisionWrapper wrapper, Collision collision)
    {
        var litem = collision.gameObject.GetComponent<AbsItem>();
        // source must be assigned before any contact, since its camp is read here; items of the
        // same camp are passed through.
        if (litem != null && litem.camp != source.camp)
        {
            BulletTrajectoryDestroy();
        }
    }

    void CollisionWrapper.ICollisionHandler.OnWrapperTriggerEnter(CollisionWrapper wrapper, Collider other)
    {
        var litem = other.GetComponent<AbsItem>();
        if (litem != null && litem.camp != source.camp)
        {
            SingletonScript<GameManager>.Instance.Handle(source, litem, MessageType.Hitted);
            BulletTrajectoryDestroy();
        }
    }

    public void BulletTrajectoryDestroy()
    {
        isStarted = false;
        if (onBulletTrajectoryDestroy != null)
            onBulletTrajectoryDestroy(gameObject);
    }

    public virtual void OnDestroy()
    {
        if (onBulletTrajectoryDestroy != null)
            onBulletTrajectoryDestroy(gameObject);
    }

    public override void Start()
    {
        base.Start();
        var wrappers = GetComponentsInChildren<CollisionWrapper>();
        for (var i = 0; i < wrappers.Length; i++)
        {
            wrappers[i].collisionHandler = this;
        }

        // length is recomputed from the head and tail transforms, replacing the field's default.
        length = Vector3.Distance(headTran.position, tailTran.position);
    }

    public override void Update()
    {
        if (isStarted)
        {
            // velocity is local: it is rotated by the tracer's rotation and applied per
            // Time.deltaTime.
            var step = selfTransform.rotation * velocity * Time.deltaTime;
            var t = step.sqrMagnitude > 0f ? Mathf.Clamp01(Vector3.Dot(target - selfTransform.position, step) / step.sqrMagnitude) : 1f;
            var closest = selfTransform.position + step * t;
            if (Vector3.Distance(closest, target) < 0.1f)
            {
                selfTransform.position = closest;
                BulletTrajectoryDestroy();
            }
            else
            {
                selfTransform.position += step;
            }
        }
    }
}
