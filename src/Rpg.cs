/*
 * Gun whose Fire plays its fire effect at firePosition and its trajectory effect at
 * trajectoryPosition through the effects manager.
 */
using UnityEngine;
using Jalrinor.Cs;

public class Rpg : AbsGun
{
    public GameObject missile;
    
    public override void Fire(IWeaponHolder holder)
    {
        EffectsManager.Instance.Effect(firePosition.transform.position, firePosition.transform.rotation, fireEffect, 0.3f);
        EffectsManager.Instance.Effect(trajectoryPosition.transform.position, trajectoryPosition.transform.rotation, trajectoryEffect, 0.4f);
    }
}
