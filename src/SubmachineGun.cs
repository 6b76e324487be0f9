/*
 * A gun type whose firing and recoil pass straight through to AbsGun's behaviour, with nothing
 * added.
 */
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Shooter;
using Jalrinor.Shooter.Messages;

public class SubmachineGun : AbsGun {

    public override void Fire(IWeaponHolder holder)
    {
        base.Fire(holder);
    }

    public override void Recoil(IWeaponHolder holder) {
        base.Recoil(holder);
    }
}
