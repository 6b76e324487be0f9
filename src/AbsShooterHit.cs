/*
 * Abstract hit result exposing distance, object, normal and point, with an optional chained
 * extraHit.
 */
using UnityEngine;

public abstract class AbsShooterHit 
{
	public AbsShooterHit extraHit;
	
	public abstract float distance { get; }
    public abstract GameObject gameObject { get; }
    public abstract Vector3 normal { get; }
    public abstract Vector3 point { get; }
}
