/*
 * Wraps a static-mesh collider hit as an AbsShooterHit, forwarding distance, object, normal, point
 * and uv from the stored HitInfo.
 */
using UnityEngine;

public class ShooterStaticMeshHit : AbsShooterHit
{
    /// <summary>
    /// Public, so callers can read or replace the hit that every property forwards from.
    /// </summary>
    public StaticMeshCollider.HitInfo hit;
    
    public ShooterStaticMeshHit(StaticMeshCollider.HitInfo hit)
    {
        this.hit = hit;
        return;
    }
    
    public override float distance
    {
        get
        {
            return hit.distance;
        }
    }
    
    public override GameObject gameObject
    {
        get
        {
            return hit.transform.gameObject;
        }
    }
    
    public override Vector3 normal
    {
        get
        {
            return hit.normal;
        }
    }
    
    public override Vector3 point
    {
        get
        {
            return hit.point;
        }
    }
    
    public virtual Vector2 uv
    {
        get
        {
            return hit.uv;
        }
    }
}
