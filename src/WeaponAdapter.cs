using Jalrinor.Excel;

/// <summary>
/// Shows one equipped weapon on its button; the object "_UI" holds one adapter per button. The
/// button carries the WeaponInfo, which the weapon screen opens with.
/// </summary>
public class WeaponAdapter : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// true shows player_weapon1, false player_weapon2.
    /// </summary>
    public bool isWeapon1 = true;
    public UISprite icon;
    public NGUIClick click;

    public void Reset()
    {
        WeaponInfo weaponInfo = isWeapon1 ? ShooterData.Instance.Weapon1() : ShooterData.Instance.Weapon2();
        NGUIRes.SetIcon(icon, weaponInfo.icon_id, true);
        click.obj = weaponInfo;
    }
}
