/*
 * Keeps two weapon objects for the player, one held at the hand mount and one hung on the back
 * mount, each matching a weapon ID stored in the game context. Start loads both and listens on
 * both context keys, so a change to either key reloads both weapons. OnDestroy removes those
 * listeners. Loading places the weapon under the hand mount, zeroes its local pose, hides it and
 * puts it on the "Weapon" layer. Each slot destroys the weapon it held before taking the new one.
 */
using UnityEngine;
using Jalrinor.Cs;

public class PlayerWeaponLoader : MonoBehaviour
{
    /// <summary>
    /// 当前武器1
    /// </summary>
    public AbsWeapon currentWeapon1;
    /// <summary>
    /// 当前武器2
    /// </summary>
    public AbsWeapon currentWeapon2;
    /// <summary>
    /// 手部挂点
    /// </summary>
    public Transform hand;
    /// <summary>
    /// 背部挂点
    /// </summary>
    public Transform back;

    /// <summary>
    /// 把武器放在背后
    /// </summary>
    /// <param name="weapon">武器</param>
    private void BackWeapon(AbsWeapon weapon)
    {
        // 销毁上一把武器
        if (currentWeapon2 != null)
        {
            // Hidden first because Destroy only removes the object later in the frame, so the old
            // weapon disappears at once.
            currentWeapon2.gameObject.SetActiveRecursively(false);
            Destroy(currentWeapon2.gameObject);
        }              

        // Loading parented the weapon to the hand, so it is moved to the back mount and its local
        // pose is zeroed again there.
        weapon.transform.parent = back;
        weapon.transform.localPosition = Vector3.zero;
        weapon.transform.localEulerAngles = Vector3.zero;
        weapon.gameObject.SetActiveRecursively(true);
        currentWeapon2 = weapon;          
    }

    /// <summary>
    /// 把武器放在手上
    /// </summary>
    /// <param name="weapon">武器</param>
    private void ChangeWeapon(AbsWeapon weapon)
    {
        // 销毁上一把武器  
        if (currentWeapon1 != null)
        {
            currentWeapon1.gameObject.SetActiveRecursively(false);
            Destroy(currentWeapon1.gameObject); 
        }

        // No reparenting here, because loading already left the weapon at the hand mount.
        weapon.gameObject.SetActiveRecursively(true);
        currentWeapon1 = weapon;
    }

    /// <summary>
    /// 载入武器
    /// </summary>
    /// <param name="id">武器ID</param>
    /// <returns>copy之后的武器脚本</returns>
    private AbsWeapon LoadWeapon(string id)
    {
        // Does the same setup as the async version but returns the weapon directly.
        AbsWeapon weapon = AbsWeapon.CreateWeapon(id);
        
        weapon.transform.parent = hand;
        weapon.transform.localPosition = Vector3.zero;
        weapon.transform.localEulerAngles = Vector3.zero;
        weapon.gameObject.SetActiveRecursively(false);
        Jalrinor.GameObjects.GameObjectHelper.SetLayerRecursively(weapon.gameObject, LayerMask.NameToLayer("Weapon"));
        return weapon;
    }

    /// <summary>
    /// 载入武器(异步版)
    /// </summary>
    /// <param name="id">武器ID</param>
    private void LoadWeaponAsync(string id, System.Action<AbsWeapon> callback)
    {
        // Setup runs inside the creation callback, so the caller receives a weapon that is already
        // mounted, hidden and layered.
        AbsWeapon.CreateWeapon(id, (weapon)=> {
            weapon.transform.parent = hand;
            weapon.transform.localPosition = Vector3.zero;
            weapon.transform.localEulerAngles = Vector3.zero;
            weapon.gameObject.SetActiveRecursively(false);
            Jalrinor.GameObjects.GameObjectHelper.SetLayerRecursively(weapon.gameObject, LayerMask.NameToLayer("Weapon"));
            callback(weapon);
        });
    }

    #region Unity

     /// <summary>
     /// Called one time right before this object is destroyed.
     /// </summary>
    private void OnDestroy()
    {
        // Uses the same keys and handler that Start registered.
        Singleton<GameContext>.Instance.UnregisterKvListener<string>("player_weapon1", OnWeaponChange);
        Singleton<GameContext>.Instance.UnregisterKvListener<string>("player_weapon2", OnWeaponChange);
    }

    /// <summary>
    /// Ignores the key and both values, because Reset reads the current IDs straight from the
    /// context.
    /// </summary>
    private void OnWeaponChange(string key, string oldValue, string newValue, System.Object[] messages)
    {
        Reset();
    }

    /// <summary>
    /// Reloads both slots even when only one key changed.
    /// </summary>
    public void Reset()
    {
        // 载入 Weapon
        LoadWeaponAsync(Singleton<GameContext>.Instance.player_weapon1, (AbsWeapon weapon) =>
        {
            ChangeWeapon(weapon);
        });
        LoadWeaponAsync(Singleton<GameContext>.Instance.player_weapon2, (AbsWeapon weapon) =>
        {
            BackWeapon(weapon);
        });
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        Reset();

        // 注册武器更换监听器
        Singleton<GameContext>.Instance.RegisterKvListener<string>("player_weapon1", OnWeaponChange);
        Singleton<GameContext>.Instance.RegisterKvListener<string>("player_weapon2", OnWeaponChange);
    }
    #endregion

}
