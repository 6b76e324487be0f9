/*
 * Each frame, shows in the label the time left on a background timer; Reset hides the sprite and
 * the label.
 */
using UnityEngine;

using System;

public class SpecialSaleTime : MonoBehaviour
{
    public UISprite us;
    public UILabel ul;

    BgTimer.BgTimerItem item;
    TimeSpan ts;

    public void Reset()
    {
        us.gameObject.SetActiveRecursively(false);
        ul.gameObject.SetActiveRecursively(false);
    }

    void Update()
    {
        if (item != null)
        {
            ts = item.time - DateTime.UtcNow;
            // Days are dropped from the shown time.
            this.ts = new TimeSpan(ts.Hours, ts.Minutes, ts.Seconds);
            this.ul.text = this.ts.ToString();
        }
    }

}
