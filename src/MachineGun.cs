/*
 * Gun whose Fire and Recoil only pass through to AbsGun's versions.
 */
using UnityEngine;

public class MachineGun : AbsGun {

	public override void Fire(IWeaponHolder holder)
	{
		base.Fire(holder);
	}
	
	public override void Recoil (IWeaponHolder holder)
	{
		base.Recoil(holder);
	}
}
