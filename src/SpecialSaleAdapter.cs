/*
 * Drives the special sale dialog for one weapon. Show fills the labels and fetches the sale's
 * background timer, and Update counts that timer down each frame. OnBuy buys at the sale price and
 * equips the weapon, and OnTimer backs out of the dialog when a weapon sale timer event arrives.
 * Awake registers the timer handler and OnDestroy removes it.
 */
using UnityEngine;
using Jalrinor.Events;
using Jalrinor.UI;
using Jalrinor.Excel;
using Jalrinor.Cs;

public class SpecialSaleAdapter : MonoBehaviour
{
    public UISprite icon;
    public UILabel name;
    public UISprite priceIcon;
    public UILabel priceBefore;
    public UILabel priceAfter;
    public UILabel power;
    public UILabel time;
    public NGUIClick buy;
    public NGUIClick close;

    const string sTimeLeft = "Time Left:\n";

    public BgTimer.BgTimerItem item;

    void Awake()
    {
        // The buy button carries the WeaponInfo that Show stores in buy.obj.
        this.buy.onClick += OnBuy;
        this.close.onClick += OnClose;
        EventManager.Instance.Register<BgTimer.BgTimerItem>(this.OnTimer);
    }

    void OnBuy(GameObject go, object obj)
    {
        if (obj != null)
        {
            // The click payload must be a WeaponInfo, and only weapons flagged as special sale are
            // bought.
            WeaponInfo weaponInfo = (WeaponInfo)obj;
            if (weaponInfo.isSpecialSale)
            {
                ShooterData.Instance.BuySpecial(weaponInfo,
                (itemInfo) =>
                {
                    WeaponInfo weapon1Info = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
                    // The bought weapon replaces weapon 1 when it has the same type, otherwise
                    // weapon 2.
                    if (weaponInfo.type == weapon1Info.type)
                    {
                        Singleton<GameContext>.Instance.player_weapon1 = weaponInfo.ID;
                    }
                    else
                    {
                        Singleton<GameContext>.Instance.player_weapon2 = weaponInfo.ID;
                    }
                    // Remaining time is read before the sale is removed. ts.Hours is only the
                    // hours part, so 1 day 3 hours logs 3.
                    var ts = this.item.time - System.DateTime.UtcNow;
                    SingletonScript<WeaponAssembler>.Instance.RemoveSpecialSale(this.item);
                    SingletonScript<ShooterUIManager>.Instance.Last();

                    Singleton<FlurryLogger>.Instance.LimitedOffer_Purchase(weaponInfo.special_price, ts.Hours, weaponInfo.ID);
                });
            }
        }
    }

    void OnClose(GameObject go, object obj)
    {
        SingletonScript<ShooterUIManager>.Instance.Last();
    }

    void OnDestroy()
    {
        EventManager.Instance.Unregister<BgTimer.BgTimerItem>(this.OnTimer);
    }

    void OnTimer(BgTimer.BgTimerItem item)
    {
        // Any weapon sale timer event clears the countdown; the dialog backs out only if it is the
        // current state.
        if (item.session.Contains("WEAPON_SPECIAL"))
        {
            this.item = null;
            if (SingletonScript<ShooterUIManager>.Instance.currentStateName == "STATE_SPECIALSALE")
            {
                SingletonScript<ShooterUIManager>.Instance.Last();
            }
        }
    }

    public void Show(WeaponInfo weaponInfo)
    {
        if (weaponInfo != null)
        {
            this.item = SingletonScript<BgTimer>.Instance.GetItem("WEAPON_SPECIAL" + weaponInfo.ID);
            var i1 = ShooterData.Instance.GetItemInfo(weaponInfo.ID);
            var i2 = ShooterData.Instance.GetItemInfo(weaponInfo.special_price_tye);
            NGUIRes.SetIcon(icon, weaponInfo.icon_id, true);
            icon.MakePixelPerfect();
            NGUIRes.SetIcon(priceIcon, i2.icon, true);
            NGUIRes.SetText(priceBefore, i1.price_count.ToString());
            NGUIRes.SetText(priceAfter, weaponInfo.special_price.ToString());
            NGUIRes.SetText(name, weaponInfo.name);
            var pp = ShooterData.Instance.Weapon1().power + ShooterData.Instance.Weapon2().power;
            // If the equipped weapons' combined power reaches the initial power, the label shows
            // initial/max. Otherwise it shows combined->initial, for example 40->60.
            if (pp >= weaponInfo.power_init)
            {
                NGUIRes.SetText(power, Localization.Get("Power") + weaponInfo.power_init + "/" + weaponInfo.powerMax);
            }
            else
            {
                NGUIRes.SetText(power, Localization.Get("Power") + pp + "->" + weaponInfo.power_init);
            }
            this.buy.obj = weaponInfo;
        }
    }

    void Update()
    {
        if (this.item != null)
        {
            var ts = this.item.time - System.DateTime.UtcNow;
            // Days are dropped: 1 day 2:03:04 left shows 02:03:04.
            this.time.text = Localization.Get("TimeLeft") + new System.TimeSpan(ts.Hours, ts.Minutes, ts.Seconds).ToString();
        }
    }
}
