/*
 * Drives the shop panel's tabs: Reset clears the shop and chest adapters and opens a first tab,
 * and ShowChest switches tabs by calling SetTab once for each tab it handles, which shows or hides
 * that tab's scroll and restyles its button and label. The assault and sniper tabs are handled
 * only when SysInfoManager.IsSysLevelHigh holds, and their adapters are filled from ShooterData
 * the first time they are empty. LastState sends back navigation to the main state when the shop
 * was reached from a loading state.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Cs;
using Jalrinor.Excel;

public class ShopState : AbsShooterPanelCoroutineUIState
{
    /// <summary>
    /// Tab passed to ShowChest; Assaults and Snipers take effect only on high-level systems, while
    /// Chests and Packages are set on every call.
    /// </summary>
    public enum ShopTab
    {
        Assaults,
        Snipers,
        Chests,
        Packages,
    }

    const string sNormal = "btn_01";
    const string sPressed = "btn_01P";


    public override string GoName()
    {
        return "special_01panel";
    }

    /// <summary>
    /// Other states compare against this key, as LastState does with the loading keys.
    /// </summary>
    public override string Key()
    {
        return "STATE_SHOP";
    }

    /// <summary>
    /// Both adapters are reset before a tab is picked; high-level systems open on Assaults, others
    /// on Chests.
    /// </summary>
    public override void Reset(Jalrinor.UI.AbsUIState fromState, params object[] messages)
    {
        GameObjectPool.Instance.FindComponent<ShopAdapter>("ShopAdapter").Reset();
        GameObjectPool.Instance.FindComponent<ChestAdapter>("ChestAdapter").Reset();

        if (SysInfoManager.IsSysLevelHigh)
        {
            ShowChest(ShopTab.Assaults);
        }
        else
        {
            ShowChest(ShopTab.Chests);
        }
    }

    /// <summary>
    /// show toggles the tab's scroll object, the button's sprite set, the label color and the
    /// button's "light" child, and pos picks the sprite family, "dianji" when true and "dianji_2"
    /// when false. Within a family, shown and hidden swap the normal and pressed sprites: with pos
    /// true, shown gives normal "dianji_1" and pressed "dianji", and hidden gives normal "dianji"
    /// and pressed "dianji_1".
    /// </summary>
    public static void SetTab(bool show, bool pos, string btnName, string labelName, string scrollName)
    {
        GameObjectPool.Instance.Find(scrollName).SetActiveRecursively(show);

        var btn = GameObjectPool.Instance.FindComponent<UIButton>(btnName);
        var lb = GameObjectPool.Instance.FindComponent<UILabel>(labelName);
        if (show)
        {
            if (pos)
            {
                btn.normalSprite = "dianji_1";
                btn.hoverSprite = "dianji_1";
                btn.pressedSprite = "dianji";
                btn.disabledSprite = "dianji_1";

                btn.GetComponent<UISprite>().spriteName = "dianji_1";
            }
            else
            {
                btn.normalSprite = "dianji_2_2";
                btn.hoverSprite = "dianji_2_2";
                btn.pressedSprite = "dianji_2_1";
                btn.disabledSprite = "dianji_2_2";

                btn.GetComponent<UISprite>().spriteName = "dianji_2_2";
            }
            lb.color = UnityEngine.Color.white;
            btn.transform.FindChild("light").gameObject.SetActive(true);
        }
        else
        {
            if (pos)
            {
                btn.normalSprite = "dianji";
                btn.hoverSprite = "dianji";
                btn.pressedSprite = "dianji_1";
                btn.disabledSprite = "dianji";

                btn.GetComponent<UISprite>().spriteName = "dianji";
            }
            else
            {
                btn.normalSprite = "dianji_2_1";
                btn.hoverSprite = "dianji_2_1";
                btn.pressedSprite = "dianji_2_2";
                btn.disabledSprite = "dianji_2_1";

                btn.GetComponent<UISprite>().spriteName = "dianji_2_1";
            }
            // UnityEngine.Color takes 0..1 floats, so the byte values 200 and 255 are divided by
            // 255.
            lb.color = new UnityEngine.Color(0f, 200f / 255f, 255f / 255f);
            btn.transform.FindChild("light").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// On high-level systems the two weapon tabs are filled and toggled first; the chest and
    /// package tabs are toggled on every call.
    /// </summary>
    public static void ShowChest(ShopTab shopTab)
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            var assaultAdapter = GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopAssualtAdapter");
            var sniperAdapter = GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopSniperAdapter");

            // The list is filled only while the adapter is empty, so switching tabs again keeps
            // the existing rows and does not duplicate them.
            if (assaultAdapter.GetItemCount() <= 0)
            {
                assaultAdapter.Items = new List<WeaponInfo>();
                var assualtInfos = ShooterData.Instance.GetWeaponInfos(1);
                // Items at even indexes come first, then the odd ones, so five infos a,b,c,d,e
                // become a,c,e,b,d.
                for (var i = 0; i <  assualtInfos.Count; i += 2)
                {
                    assaultAdapter.Items.Add(assualtInfos[i]);
                }
                for (var i = 1; i < assualtInfos.Count; i += 2)
                {
                    assaultAdapter.Items.Add(assualtInfos[i]);
                }
            }

            if (sniperAdapter.GetItemCount() <= 0)
            {
                sniperAdapter.Items = new List<WeaponInfo>();
                // Same even-then-odd order as the assault list, applied to the type 2 weapon
                // infos.
                var sniperInfos = ShooterData.Instance.GetWeaponInfos(2);
                for (var i = 0; i < sniperInfos.Count; i += 2)
                {
                    sniperAdapter.Items.Add(sniperInfos[i]);
                }
                for (var i = 1; i < sniperInfos.Count; i += 2)
                {
                    sniperAdapter.Items.Add(sniperInfos [i]);
                }
            }

            SetTab(shopTab == ShopTab.Assaults, true, "special_01_btnassualt", "special_01_labelassualt", "special_01_scroll03");
            SetTab(shopTab == ShopTab.Snipers, false, "special_01_btnsniper", "special_01_labelsniper", "special_01_scroll04");

            switch (shopTab)
            {
                case ShopTab.Assaults:
                    GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopAssualtAdapter").Reset();
                    break;
                case ShopTab.Snipers:
                    GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopSniperAdapter").Reset();
                    break;
                default:
                    break;
            }
            // The selected adapter is rebuilt again 0.2 s later; shopTab is captured, so the
            // delayed call rebuilds the tab chosen in this call even if another tab has been
            // chosen since.
            SingletonScript<Handler>.Instance.HandleDelay(a =>
            {
                switch (shopTab)
                {
                    case ShopTab.Assaults:
                        GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopAssualtAdapter").Reset();
                        break;

                    case ShopTab.Snipers:
                        GameObjectPool.Instance.FindComponent<ShopWeaponAdapter>("ShopSniperAdapter").Reset();
                        break;
                }
            }, 0.2f);
        }


        // These two calls run on every system level, so on low-level systems they alone decide
        // which of the shop's scrolls are visible.
        SetTab(shopTab == ShopTab.Chests, false, "special_01_btnchest", "special_01_labelchest", "special_01_scroll02");
        SetTab(shopTab == ShopTab.Packages, true, "special_01_btnshop", "special_01_labelshop", "special_01_scroll01");
    }


    /// <summary>
    /// A previous state that is null or one of the two loading states is replaced by STATE_MAIN;
    /// any other previous state is returned as stored.
    /// </summary>
    public override Jalrinor.UI.AbsUIState LastState
    {
        get
        {
            if (base.LastState == null || base.LastState.Key().Equals("STATE_LOADING")
                || base.LastState.Key().Equals("STATE_LOADING_MISSION"))
            {
                return SingletonScript<ShooterUIManager>.Instance.Get("STATE_MAIN");
            }
            else
            {
                return base.LastState;
            }
        }
        set
        {
            base.LastState = value;
        }
    }
}
