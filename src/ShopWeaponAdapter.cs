/*
 * Renders the weapon rows of one shop tab and handles their buttons. Reset walks every item
 * through ResetView, which picks one of four panels per row (special sale, level lock, buy, or
 * owned with upgrade and equip) and wires that panel's button to a click handler. The equip, buy,
 * sale and unlock handlers call ShooterData, put the weapon into player_weapon1 or player_weapon2
 * by matching type, and call Reset to redraw. Update and OnTimer share the countdown state that
 * ResetView sets: Update rewrites the sale countdown each frame, and a WEAPON_SPECIAL timer event
 * rebuilds the list.
 */
using System;
using Jalrinor.Cs;
using Jalrinor.Excel;
using Jalrinor.Events;
using UnityEngine;

public class ShopWeaponAdapter : AbsUITableListAdapter<WeaponInfo>
{
    /// <summary>
    /// The handler registered here is removed again in OnDestroy, so a destroyed adapter receives
    /// no more timer events.
    /// </summary>
    void Start()
    {
        EventManager.Instance.Register<BgTimer.BgTimerItem>(OnTimer);
    }

    void OnDestroy()
    {
        EventManager.Instance.Unregister<BgTimer.BgTimerItem>(OnTimer);
    }

    /// <summary>
    /// Until ResetView has drawn a special-sale row, specialTime and specialItem are null and the
    /// countdown is skipped.
    /// </summary>
    void Update()
    {
        now = System.DateTime.UtcNow;
        if (specialTime != null && specialItem != null)
        {
            var delt = specialItem.time - now;
            // Days are kept, so a delta of 1 day 2 h 3 min shows as 1.02:03:00; a past deadline
            // shows as zero.
            if (delt < System.TimeSpan.Zero)
            {
                delt = System.TimeSpan.Zero;
            }
            // Rebuilding the span from its parts drops fractions of a second, so 1:02:03.750 shows
            // as 01:02:03.
            specialTime.text = new System.TimeSpan(delt.Days, delt.Hours, delt.Minutes, delt.Seconds).ToString();
        }
    }

    void OnTimer(BgTimer.BgTimerItem item)
    {
        // Any session starting with "WEAPON_SPECIAL" triggers a rebuild; row timers are looked up as
        // "WEAPON_SPECIAL" plus the weapon ID.
        if (item.session.StartsWith("WEAPON_SPECIAL"))
        {
            Reset();
        }
    }

    /// <summary>
    /// The clicked weapon goes into the slot whose weapon has the same type: if player_weapon1
    /// holds a type 1 weapon, a type 1 weapon replaces it and a type 2 weapon goes to
    /// player_weapon2. Reset then moves the equipped button.
    /// </summary>
    public void OnEquipClick(GameObject go, object obj)
    {
        if (obj != null)
        {
            var info = (WeaponInfo)obj;
            var equipedSniper = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
            if (info.type == equipedSniper.type)
            {
                Singleton<GameContext>.Instance.player_weapon1 = info.ID;
            }
            else
            {
                Singleton<GameContext>.Instance.player_weapon2 = info.ID;
            }
            Reset();
        }
    }

    /// <summary>
    /// Buys one unit of the weapon; everything else happens in BuyItemInfo's callback, whose
    /// itemInfo argument supplies the last value of the purchase log.
    /// </summary>
    public void OnBuyClick(GameObject go, object obj)
    {
        if (obj != null)
        {
            var weaponInfo = (WeaponInfo)obj;
            ShooterData.Instance.BuyItemInfo(weaponInfo.ID, 1, itemInfo =>
            {
                Singleton<GameContext>.Instance.tutorials_upgrade = true;
                var equipedSniper = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
                if (weaponInfo.type == equipedSniper.type)
                {
                    Singleton<GameContext>.Instance.player_weapon1 = weaponInfo.ID;
                }
                else
                {
                    Singleton<GameContext>.Instance.player_weapon2 = weaponInfo.ID;
                }

                SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_levelup");
                Singleton<FlurryLogger>.Instance.Weapon_Purchase(weaponInfo.ID,
                    Singleton<GameContext>.Instance.st_install_day,
                    Singleton<GameContext>.Instance.st_mission_max, itemInfo.ID);
                // The list is redrawn 0.2 s after the purchase has been handled, not at once.
                SingletonScript<Handler>.Instance.HandleDelay(_ =>
                {
                    Reset();
                }, 0.2f);
            });
        }
    }

    /// <summary>
    /// Only rows flagged isSpecialSale start a purchase, but the delayed Reset at the end runs for
    /// every non-null click, whatever the flag.
    /// </summary>
    public void OnSpecialClick(GameObject go, object obj)
    {
        if (obj != null)
        {
            var weaponInfo = (WeaponInfo)obj;
            if (weaponInfo.isSpecialSale)
            {
                ShooterData.Instance.BuySpecial(weaponInfo, itemInfo =>
                {
                    Singleton<GameContext>.Instance.tutorials_upgrade = true;
                    var equipedSniper = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
                    if (weaponInfo.type == equipedSniper.type)
                    {
                        Singleton<GameContext>.Instance.player_weapon1 = weaponInfo.ID;
                    }
                    else
                    {
                        Singleton<GameContext>.Instance.player_weapon2 = weaponInfo.ID;
                    }

                    // The remaining time comes from this row's timer.
                    var saleItem = SingletonScript<BgTimer>.Instance.GetItem("WEAPON_SPECIAL" + weaponInfo.ID);
                    // The remaining time is taken before RemoveSpecialSale receives the timer
                    // item; only its Hours part is logged, so 1 day 3 h left logs 3.
                    var specialTimeSpan = saleItem.time - DateTime.UtcNow;
                    SingletonScript<WeaponAssembler>.Instance.RemoveSpecialSale(
                        saleItem);
                    Reset();
                    Singleton<FlurryLogger>.Instance.LimitedOffer_Purchase(
                        weaponInfo.special_price,
                        specialTimeSpan.Hours,
                        weaponInfo.ID);
                });
            }
            SingletonScript<Handler>.Instance.HandleDelay(a =>
            {
                Reset();
            }, 0.2f);
        }
    }

    /// <summary>
    /// Opens the STATE_UNLOCK dialog instead of unlocking at once; the cancel callback returns with
    /// Last(), and the confirm callback calls UnlockWeaponInfo, whose result callback plays the
    /// unlock sound, equips the weapon and returns with Last().
    /// </summary>
    public void OnUnlockClick(GameObject go, object obj)
    {
        if (obj != null)
        {
            var weaponInfo = (WeaponInfo)obj;
            var itemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.limit_price_type);


            // With limit_level 10 and limit_price_count 500, the body reads the unlock text, 10, a
            // comma, the follow-up text, the price item's emotion string and 500 in green, ending
            // with a period; [00ff00]...[-] is NGUI color markup.
            SingletonScript<ShooterUIManager>.Instance.Next("STATE_UNLOCK", new TipsDialog.Message(
                string.Empty
                , Localization.Get("WeaponUnlockTitle")
                , string.Format(Localization.Get("WeaponUnlockContant") + "{0}," + Localization.Get("WeaponUnlockContantnext") + "{1}[00ff00]{2}[-].",
                    weaponInfo.limit_level,
                    ShooterData.Instance.GetEmotionStr(itemInfo.icon), weaponInfo.limit_price_count)
                    , weaponInfo.limit_price_count.ToString()
                    , itemInfo.icon, () =>
                    {
                        ShooterData.Instance.UnlockWeaponInfo(weaponInfo, unlockedItem =>
                        {
                            SingletonScript<ShooterSoundManager>.Instance.PlayEffect("fx_unlock");

                            var equipedSniper = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
                            if (weaponInfo.type == equipedSniper.type)
                            {
                                Singleton<GameContext>.Instance.player_weapon1 = weaponInfo.ID;
                            }
                            else
                            {
                                Singleton<GameContext>.Instance.player_weapon2 = weaponInfo.ID;
                            }

                            SingletonScript<ShooterUIManager>.Instance.Last();
                        }, null);
                        // UnlockWeaponInfo answers before it returns, so this runs after its callback
                        // and shows the row's new state.
                        Reset();
                    }, () =>
                    {
                        SingletonScript<ShooterUIManager>.Instance.Last();
                    }, false));
        }
    }

    /// <summary>
    /// Opens STATE_WEAPON and passes the row's WeaponInfo as its message.
    /// </summary>
    public void OnUpgradeClick(GameObject go, object obj)
    {
        if (obj != null)
        {
            var weaponInfo = (WeaponInfo)obj;
            SingletonScript<ShooterUIManager>.Instance.Next("STATE_WEAPON", weaponInfo);
        }
    }

    /// <summary>
    /// now is written and read only in Update.
    /// </summary>
    DateTime now;
    int repositionCount = 0;

    /// <summary>
    /// Countdown label and timer item of the last special-sale row that ResetView drew; all rows
    /// share this one pair, so with two special rows only the later one counts down.
    /// </summary>
    UILabel specialTime;
    BgTimer.BgTimerItem specialItem;
    /// <summary>
    /// Activates the table, or the grid when no table is set, refreshes or creates one view per
    /// item, removes views past the item count and repositions. An exception in one row is logged
    /// and the loop moves on to the next row.
    /// </summary>
    public override void Reset()
    {
        if (uiTable != null)
        {
            this.uiTable.gameObject.SetActiveRecursively(true);
        }
        else
        {
            this.UIGrid.gameObject.SetActiveRecursively(true);
        }
        for (var i = 0; i < this.GetItemCount(); i++)
        {
            try
            {
                ResetView(i, this.GetOrNewView(i));
            }
            catch (System.Exception e)
            {
                Dev.Log.E(e);
            }
        }
        // Removes the extra views from the last one down, so the shrinking view count does not
        // shift the indexes still to be removed.
        for (var i = this.GetViewCount() - 1; i >= this.GetItemCount(); i--)
        {
            // With 5 views and 3 items, views 4 and then 3 are removed.
            RemoveView(i);
        }
        if (uiTable != null)
        {
            this.uiTable.Reposition();
        }
        else
        {
            this.UIGrid.Reposition();
        }
    }

    /// <summary>
    /// Panels are chosen in priority order: a not-owned special-sale weapon shows the sale panel
    /// even when level-locked; otherwise a not-owned weapon that is not limit_unlocked and whose
    /// limit_level exceeds player_level shows the unlock panel; any other not-owned weapon shows
    /// the buy panel; owned weapons show the upgrade panel. With limit_level 10, the unlock panel
    /// shows at player level 9 and the buy panel from level 10 on.
    /// </summary>
    public override void ResetView(int index, GameObject view)
    {
        var weaponInfo = this.GetItem(index);

        NGUIRes.SetIcon(this.GetViewComponent<UISprite>(view, "weapon_item_gun_icon"), weaponInfo.icon_id, true);
        this.GetViewComponent<UISprite>(view, "weapon_item_gun_icon").MakePixelPerfect();


        NGUIRes.SetText(this.GetViewComponent<UILabel>(view, "weapon_item_gun_name"), weaponInfo.name);
        // With power 40 and powerMax 90 the label reads Power40->90, with the word in F6DC97 and
        // the arrow part in green.
        NGUIRes.SetText(this.GetViewComponent<UILabel>(view, "weapon_item_gun_power"), string.Format("[F6DC97]Power[-]{0}[00ff00]->{1}[-]", weaponInfo.power, weaponInfo.powerMax));

        if (!weaponInfo.isOwned && weaponInfo.isSpecialSale)
        {
            // All four panels are set in every branch, so a redrawn view never keeps the panel of
            // an earlier state.
            view.transform.Find("special").gameObject.SetActiveRecursively(true);
            view.transform.Find("buy").gameObject.SetActiveRecursively(false);
            view.transform.Find("unlock").gameObject.SetActiveRecursively(false);
            view.transform.Find("upgrade").gameObject.SetActiveRecursively(false);

            var btnBuy00 = this.GetViewComponent<NGUIClick>(view, "special/weapon_item_buy_btn");
            // Listeners are cleared before the handler is added, so redrawing a view does not
            // attach the handler twice.
            btnBuy00.ClearListener();
            btnBuy00.obj = weaponInfo;
            btnBuy00.onClick += OnSpecialClick;
            var itemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.ID);
            // The weapon's item info gives the currency item through its price field; the currency
            // item supplies the icon and the weapon item the amount. The sale price uses
            // special_price_tye and special_price instead.
            var itemPriceInfo2 = ShooterData.Instance.GetItemInfo(itemInfo.price);
            NGUIRes.SetIcon(this.GetViewComponent<UISprite>(view, "special/weapon_item_buy_btn/weapon_item_price_icon"), itemPriceInfo2.icon, true);
            NGUIRes.SetText(this.GetViewComponent<UILabel>(view, "special/weapon_item_buy_btn/weapon_item_price_label"), itemInfo.price_count.ToString());

            var specialPriceInfo = ShooterData.Instance.GetItemInfo(weaponInfo.special_price_tye);
            NGUIRes.SetIcon(this.GetViewComponent<UISprite>(view, "special/weapon_item_buy_btn/weapon_item_new_price_icon"), specialPriceInfo.icon, true);
            NGUIRes.SetText(this.GetViewComponent<UILabel>(view, "special/weapon_item_buy_btn/weapon_item_new_price_label"), weaponInfo.special_price.ToString());

            specialTime = this.GetViewComponent<UILabel>(view, "special/mainmenu_01_shoptime01/mainmenu_01_time01");
            specialItem = SingletonScript<BgTimer>.Instance.GetItem("WEAPON_SPECIAL" + weaponInfo.ID);
        }
        else if (!weaponInfo.isOwned && !weaponInfo.limit_unlocked && weaponInfo.limit_level > Singleton<GameContext>.Instance.player_level)
        {
            view.transform.Find("special").gameObject.SetActiveRecursively(false);
            view.transform.Find("buy").gameObject.SetActiveRecursively(false);
            view.transform.Find("unlock").gameObject.SetActiveRecursively(true);
            view.transform.Find("upgrade").gameObject.SetActiveRecursively(false);

            var btnBuy00 = this.GetViewComponent<NGUIClick>(view, "unlock/weapon_item_buy_btn");
            btnBuy00.ClearListener();
            btnBuy00.obj = weaponInfo;
            btnBuy00.onClick += OnUnlockClick;
            // The unlock cost comes from limit_price_type and limit_price_count, the same values
            // OnUnlockClick shows in its dialog.
            var priceInfo = ShooterData.Instance.GetItemInfo(weaponInfo.limit_price_type);
            NGUIRes.SetIcon(this.GetViewComponent<UISprite>(view, "unlock/weapon_item_buy_btn/weapon_item_price_icon"), priceInfo.icon, true);
            NGUIRes.SetText(this.GetViewComponent<UILabel>(view, "unlock/weapon_item_buy_btn/weapon_item_price_label"), weaponInfo.limit_price_count.ToString());

            NGUIRes.SetText(this.GetViewComponent<UILabel>(view, "unlock/weapon_item_gun_unlock_label"), "Lv." + weaponInfo.limit_level.ToString());
        }
        else if (!weaponInfo.isOwned)
        {
            view.transform.Find("special").gameObject.SetActiveRecursively(false);
            view.transform.Find("buy").gameObject.SetActiveRecursively(true);
            view.transform.Find("unlock").gameObject.SetActiveRecursively(false);
            view.transform.Find("upgrade").gameObject.SetActiveRecursively(false);

            var btnBuy11 = this.GetViewComponent<NGUIClick>(view, "buy/weapon_item_buy_btn");
            btnBuy11.ClearListener();
            btnBuy11.obj = weaponInfo;
            btnBuy11.onClick += OnBuyClick;
            var itemInfo = ShooterData.Instance.GetItemInfo(weaponInfo.ID);
            var itemPriceInfo = ShooterData.Instance.GetItemInfo(itemInfo.price);
            NGUIRes.SetIcon(this.GetViewComponent<UISprite>(view, "buy/weapon_item_buy_btn/weapon_item_price_icon"), itemPriceInfo.icon, true);
            NGUIRes.SetText(this.GetViewComponent<UILabel>(view, "buy/weapon_item_buy_btn/weapon_item_price_label"), itemInfo.price_count.ToString());
        }
        else
        {
            view.transform.Find("special").gameObject.SetActiveRecursively(false);
            view.transform.Find("buy").gameObject.SetActiveRecursively(false);
            view.transform.Find("unlock").gameObject.SetActiveRecursively(false);
            view.transform.Find("upgrade").gameObject.SetActiveRecursively(true);

            // A weapon counts as equipped when its ID matches the weapon in either slot; both
            // matches show the equipped button instead of the equip button.
            var currAssual = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
            var currSniper = ShooterData.Instance.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon2);
            if (weaponInfo.ID.Equals(currAssual.ID))
            {
                view.transform.Find("upgrade/weapon_item_equip_btn").gameObject.SetActiveRecursively(false);
                view.transform.Find("upgrade/weapon_item_equiped_btn").gameObject.SetActiveRecursively(true);
            }
            else if (weaponInfo.ID.Equals(currSniper.ID))
            {
                view.transform.Find("upgrade/weapon_item_equip_btn").gameObject.SetActiveRecursively(false);
                view.transform.Find("upgrade/weapon_item_equiped_btn").gameObject.SetActiveRecursively(true);
            }
            else
            {
                view.transform.Find("upgrade/weapon_item_equip_btn").gameObject.SetActiveRecursively(true);
                view.transform.Find("upgrade/weapon_item_equiped_btn").gameObject.SetActiveRecursively(false);
            }
            var btnUpgrade = this.GetViewComponent<NGUIClick>(view, "upgrade/weapon_item_upgrade_btn");
            btnUpgrade.ClearListener();
            btnUpgrade.obj = weaponInfo;
            btnUpgrade.onClick += OnUpgradeClick;

            var btnEquip = this.GetViewComponent<NGUIClick>(view, "upgrade/weapon_item_equip_btn");
            btnEquip.ClearListener();
            btnEquip.obj = weaponInfo;
            btnEquip.onClick += OnEquipClick;
        }
    }
}
