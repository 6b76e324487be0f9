using System;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;

/// <summary>
/// Charges the energy (item03) that starting a mission costs and gives one point back every
/// GameContext.c_energy_interval minutes up to its limit, on a BgTimer item so that the refill goes
/// on while the game is closed.
/// </summary>
public class EnergyManager : SingletonScript<EnergyManager>
{
    public const string ENERGY = "ENERGY";

    [UnityEngine.HideInInspector]
    public BgTimer.BgTimerItem item;

    /// <summary>
    /// False, and nothing is taken, when the energy is short of the cost.
    /// </summary>
    public bool CostEnergy(int cost)
    {
        ItemInfo itemInfo = ShooterData.Instance.GetEnergyInfo();
        if (itemInfo.count < cost)
        {
            return false;
        }
        ShooterData.Instance.UpdateItemInfo(ShooterData.TYPE_USE, itemInfo, -cost);
        if (item == null && itemInfo.count < itemInfo.count_limit)
        {
            Trigger(DateTime.UtcNow);
        }
        return true;
    }

    void OnEnergy(BgTimer.BgTimerItem bgTimerItem)
    {
        if (ENERGY.Equals(bgTimerItem.session))
        {
            // Intervals that passed while the game was closed count too.
            int count = 1 + (int)((DateTime.UtcNow - bgTimerItem.time).TotalMinutes / GameContext.c_energy_interval);
            ShooterData.Instance.UpdateItemInfo(ShooterData.TYPE_INNER, ShooterData.ID_ENERGY, count);
            ItemInfo itemInfo = ShooterData.Instance.GetEnergyInfo();
            if (itemInfo.count < itemInfo.count_limit)
            {
                Trigger(bgTimerItem.time.AddMinutes(GameContext.c_energy_interval * (count - 1)));
            }
            else
            {
                item = null;
            }
        }
    }

    public void Start() {
        EventManager.Instance.Register<BgTimer.BgTimerItem>(OnEnergy);
        item = SingletonScript<BgTimer>.Instance.GetItem(ENERGY);
        ItemInfo itemInfo = ShooterData.Instance.GetEnergyInfo();
        if (item == null && itemInfo.count < itemInfo.count_limit)
        {
            Trigger(DateTime.UtcNow);
        }
    }

    /// <summary>
    /// The next point comes one interval after from.
    /// </summary>
    public void Trigger(DateTime from) {
        item = new BgTimer.BgTimerItem();
        item.session = ENERGY;
        item.time = from.AddMinutes(GameContext.c_energy_interval);
        SingletonScript<BgTimer>.Instance.Add(item);
    }
}
