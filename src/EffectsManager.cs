using UnityEngine;
using Jalrinor.Cs;

/// <summary>
/// Plays particle effects: each effect is a child of this object named after its EffectType (the
/// _EffectsManager prefab holds them), copied to where it is wanted and removed after its time.
/// </summary>
public class EffectsManager : SingletonScript<EffectsManager>
{
    public enum EffectType
    {
        FX_Bloodshot_01,
        FX_Explosion_01,
        WFXM_BImpactMetalHoleLit,
        WFXM_BImpactSoftBodyHole,
        WFXM_ExplosiveSmokeGroundSmall,
    }

    /// <summary>
    /// Shows the effect at position for time seconds; an effect this manager does not hold is not
    /// shown.
    /// </summary>
    public void Effect(Vector3 position, Quaternion rotation, EffectType effectType, float time)
    {
        Transform effect = transform.Find(effectType.ToString());
        if (effect != null)
        {
            GameObject go = (GameObject)Instantiate(effect.gameObject, position, rotation);
            go.SetActiveRecursively(true);
            Destroy(go, time);
        }
    }

    /// <summary>
    /// An impact on a surface: the effect faces along the surface normal and moves with parent.
    /// </summary>
    public void Effect(Vector3 point, Vector3 normal, Transform parent, EffectType effectType, float time)
    {
        Transform effect = transform.Find(effectType.ToString());
        if (effect != null)
        {
            GameObject go = (GameObject)Instantiate(effect.gameObject, point, Quaternion.LookRotation(normal));
            go.transform.parent = parent;
            go.SetActiveRecursively(true);
            Destroy(go, time);
        }
    }
}
