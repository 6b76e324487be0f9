/// <summary>
/// Gun whose fire and recoil only defer to AbsGun's behavior.
/// </summary>
public class ShotGun : AbsGun
{
    public override void Fire(IWeaponHolder holder)
    {
        base.Fire(holder);
    }

    public override void Recoil(IWeaponHolder holder)
    {
        base.Recoil(holder);
    }
}
