using System.Collections;
using UnityEngine;
using Jalrinor.Cs;

/// <summary>
/// A gun: each Use fires one round, or asks the holder to reload when the magazine is empty.
/// Firing spends the round, shows the muzzle flash and the tracer when the holder wants them, and
/// leaves the damage to the holder.
/// </summary>
public abstract class AbsGun : AbsWeapon
{
    // 弹道起点
    public GameObject trajectoryPosition;

    public EffectsManager.EffectType fireEffect;
    public EffectsManager.EffectType trajectoryEffect;

    /// <summary>
    /// Seconds between two rounds.
    /// </summary>
    public float fireTime = 0.1f;

    /// <summary>
    /// Half angle, in degrees, of the spread of random tracers.
    /// </summary>
    public float trajectorySpread = 5f;

    // Guns that set themselves up or follow their aim each frame extend these.
    public virtual void Awake()
    {
    }

    public virtual void LateUpdate()
    {
    }

    public override void Fire(IWeaponHolder holder)
    {
        weaponInfo.currentCart--;

        if (holder.IsShowFire())
        {
            SingletonScript<EffectsManager>.Instance.Effect(firePosition.transform.position, firePosition.transform.rotation, fireEffect, 0.3f);
        }

        if (holder.IsShowTrajectory())
        {
            Quaternion rotation;
            if (isRandomTrajectory)
            {
                rotation = firePosition.transform.rotation * Quaternion.Euler(Random.Range(-trajectorySpread, trajectorySpread), Random.Range(-trajectorySpread, trajectorySpread), 0);
            }
            else
            {
                rotation = Quaternion.LookRotation(holder.GetAimPosition() - trajectoryPosition.transform.position);
            }
            SingletonScript<EffectsManager>.Instance.Effect(trajectoryPosition.transform.position, rotation, trajectoryEffect, 0.4f);
        }

        Damage(holder);
    }

    public override IEnumerator Use(IWeaponHolder holder)
    {
        if (!CartEnough())
        {
            Reload(holder);
            yield break;
        }

        Fire(holder);
        Recoil(holder);

        yield return new WaitForSeconds(fireTime);
    }
}
