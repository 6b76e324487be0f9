/*
 * Shows the free lottery spin count on a badge, hides it when none are left, and updates it on
 * item events.
 */
using System;
using UnityEngine;
using Jalrinor.Events;
using Jalrinor.Excel;

public class LotteryCount : MonoBehaviour
{
    public UISprite us;
    public UILabel text;

    void Awake()
    {
        OnItemUpdate(ShooterData.Instance.GetItemInfo("free_roll"));
        EventManager.Instance.Register<ItemInfo>(OnItemUpdate);
    }
    void OnDestroy()
    {
        // Unregisters so item events stop reaching a destroyed badge.
        EventManager.Instance.Unregister<ItemInfo>(OnItemUpdate);
    }
    void OnItemUpdate(ItemInfo itemInfo)
    {
        // Other items are ignored. A count of 3 shows "3"; a count of 0 or less hides both sprite
        // and label.
        if (itemInfo !=null && "free_roll".Equals(itemInfo.ID))
        {
            if (itemInfo.count > 0)
            {
                us.enabled = true;
                text.enabled = true;
                text.text = itemInfo.count.ToString();
            }
            else
            {
                us.enabled = false;
                text.enabled = false;
            }
        }
    }
}
