/*
 * Runs a repeating 12-hour background timer for free rolls. Start registers for timer events and
 * picks up any pending FREE_ROLL item. Each expiry updates free_roll through ShooterData and
 * rearms the timer while the count stays below its limit.
 */
using System;
using Jalrinor.Cs;
using Jalrinor.Events;
using Jalrinor.Excel;

public class FreeRollManager : SingletonScript<FreeRollManager>
{
	public const string FREE_ROLL = "FREE_ROLL";

    [UnityEngine.HideInInspector]
    public BgTimer.BgTimerItem item;

    void OnFreeRoll(BgTimer.BgTimerItem bgTimerItem)
    {
        // Every BgTimerItem event reaches this handler, so items from other sessions are ignored.
        if (FREE_ROLL.Equals(bgTimerItem.session))
        {
            ShooterData.Instance.UpdateItemInfo("Use", "free_roll", 1, false, true);
            ItemInfo itemInfo = ShooterData.Instance.GetItemInfo("free_roll");
            // At count_limit the timer is removed and item cleared, so no more rolls come until
            // Trigger is called again.
            if (itemInfo.count < itemInfo.count_limit)
            {
                Trigger();
            }
            else
            {
                SingletonScript<BgTimer>.Instance.Remove(bgTimerItem);
                item = null;
            }
        }
    }
	public void Start() {
		EventManager.Instance.Register<BgTimer.BgTimerItem>(OnFreeRoll);
		item = SingletonScript<BgTimer>.Instance.GetItem (FREE_ROLL);
	}
	public void Trigger() {
		item = new BgTimer.BgTimerItem();
		item.session = FREE_ROLL;
		item.time = System.DateTime.UtcNow.AddHours(12);
		SingletonScript<BgTimer>.Instance.Add(item);
	}
}
