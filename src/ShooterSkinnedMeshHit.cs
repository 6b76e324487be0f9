/*
 * Wraps a skinned-mesh collider hit as an AbsShooterHit. Distance, object, normal, point and uv
 * are read straight from the stored HitInfo, with a caller-supplied tag kept alongside.
 */
using UnityEngine;

public class ShooterSkinnedMeshHit : AbsShooterHit
{
    public SkinnedMeshCollider.HitInfo hit;
    /// <summary>
    /// Set only through the constructor; nothing in this class reads it.
    /// </summary>
    public string hitTag;
    
    public ShooterSkinnedMeshHit(SkinnedMeshCollider.HitInfo hit, string hitTag)
    {
        this.hit = hit;
        this.hitTag = hitTag;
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
