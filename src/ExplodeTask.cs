using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter.Messages;
using Jalrinor.Tasks;

/// <summary>
/// Tells of an explosion at a point: every item of another camp than source within radius, and
/// the player wherever it is, gets Explode with the point.
/// </summary>
public class ExplodeTask : AbsNormalTask
{
    private AbsItem source;
    private Vector3 position;
    private float radius;
    private bool isGetPosition;

    public ExplodeTask(AbsItem source, Vector3 position, float radius, bool isGetPosition)
    {
        this.source = source;
        this.position = position;
        this.radius = radius;
        this.isGetPosition = isGetPosition;
    }

    public override void OnProccess()
    {
        if (isGetPosition)
        {
            position = Get<Vector3>(TaskKey.POSITION);
        }

        AbsShooterHit[] hits = ShooterHitHelper.OverlapSphere(position, radius);
        for (int i = 0; i < hits.Length; i++)
        {
            AbsItem item = hits[i].gameObject.GetComponent<AbsItem>();
            if (item != null && item.camp != source.camp)
            {
                item.Handle(source, MessageType.Explode, position);
            }
        }

        SingletonScript<GameManager>.Instance.inputController.Handle(source, MessageType.Explode, position);
    }
}
