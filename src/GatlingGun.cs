/*
 * Gun component that passes firing and recoil straight to AbsGun; its only addition is calling
 * Init on weaponInfo in Awake when one is assigned.
 */
using UnityEngine;

[AddComponentMenu("Jalrinor/Weapon/GatlingGun")]
public class GatlingGun : AbsGun
{
    public override void Awake()
    {
        base.Awake();
        if (weaponInfo != null)
        {
            weaponInfo.Init();
        }
    }

    public override void Fire(IWeaponHolder holder)
    {
        base.Fire(holder);
    }

    public override void Recoil(IWeaponHolder holder)
    {
        base.Recoil(holder);
    }
}
