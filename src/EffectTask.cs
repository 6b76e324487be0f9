using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Tasks;

/// <summary>
/// Shows an effect at a point for a time. When isGetPosition is set, the point is the one an
/// earlier task of the chain published.
/// </summary>
public class EffectTask : AbsNormalTask
{
    private EffectsManager.EffectType effectType;
    private Vector3 position;
    private float time;
    private bool isGetPosition;

    public EffectTask(EffectsManager.EffectType effectType, Vector3 position, float time, bool isGetPosition)
    {
        this.effectType = effectType;
        this.position = position;
        this.time = time;
        this.isGetPosition = isGetPosition;
    }

    public override void OnProccess()
    {
        if (isGetPosition)
        {
            position = Get<Vector3>(TaskKey.POSITION);
        }
        SingletonScript<EffectsManager>.Instance.Effect(position, Quaternion.identity, effectType, time);
    }
}
