using System;
using System.Collections;
using UnityEngine;
using Jalrinor.Excel;
using Jalrinor.Res;

/// <summary>
/// A weapon model with its WeaponInfo. The weapon and its holder call each other: the weapon fires
/// and asks the holder for damage, recoil and reload, and the holder asks the weapon to be used.
/// </summary>
public abstract class AbsWeapon : MonoBehaviour, IWeapon
{
    /// <summary>
    /// Resources folder of the weapon models, each named after its WeaponInfo ID.
    /// </summary>
    public const string WEAPON_PATH = "Prefabs/Weapon/";

    public WeaponInfo weaponInfo;

    // 枪口
    public GameObject firePosition;

    /// <summary>
    /// Tracers leave the muzzle in a spread around its forward axis instead of flying to the aim
    /// point.
    /// </summary>
    public bool isRandomTrajectory;

    /// <summary>
    /// Creates the model of the weapon with this ID and gives it the weapon's WeaponInfo; null when
    /// the model is missing.
    /// </summary>
    public static AbsWeapon CreateWeapon(string id)
    {
        AbsWeapon weapon = ResManager.InstantiateComponent<AbsWeapon>(WEAPON_PATH + id);
        if (weapon != null)
        {
            weapon.SetWeaponInfo(ShooterData.Instance.GetWeaponInfo(id));
        }
        return weapon;
    }

    /// <summary>
    /// Like CreateWeapon(id), in a later frame; a downloaded weapon comes from its asset bundle.
    /// onCreated gets null when the model is missing.
    /// </summary>
    public static void CreateWeapon(string id, Action<AbsWeapon> onCreated)
    {
        string bundle = AssetBundleLoader.Instance.GetAssetBundleName(id);
        string path = bundle != null ? "r://" + bundle + "." + id : WEAPON_PATH + id;
        ResManager.InstantiateAsync<GameObject>(path, go =>
        {
            AbsWeapon weapon = go != null ? go.GetComponent<AbsWeapon>() : null;
            if (weapon != null)
            {
                weapon.SetWeaponInfo(ShooterData.Instance.GetWeaponInfo(id));
            }
            onCreated(weapon);
        });
    }

    /// <summary>
    /// True while a round is left in the magazine.
    /// </summary>
    public virtual bool CartEnough()
    {
        return weaponInfo.currentCart > 0;
    }

    public virtual void Damage(IWeaponHolder holder)
    {
        holder.Damage(this);
    }

    public abstract void Fire(IWeaponHolder holder);

    public virtual WeaponInfo GetWeaponInfo()
    {
        return weaponInfo;
    }

    public virtual void Recoil(IWeaponHolder holder)
    {
        holder.Recoil(this);
    }

    public virtual void Reload(IWeaponHolder holder)
    {
        holder.Reload(this);
    }

    public virtual void SetWeaponInfo(WeaponInfo weaponInfo)
    {
        this.weaponInfo = weaponInfo;
    }

    public abstract IEnumerator Use(IWeaponHolder holder);
}
