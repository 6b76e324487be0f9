/*
 * Tests WeaponAssembler against loaded game data. It covers part upgrades paid with part items,
 * upgrades queued on BgTimer and delivered either when due or at once for the quick price, and the
 * one-day special weapon sale. Queued writes a WEAPON_UPDATE item as if an earlier run had left
 * it. Start then has the assembler pick it up, and Restart reloads everything from saved data.
 * WeaponRender registers the "weapon_render" object in GameObjectPool before any delivery is
 * expected.
 */
using System;
using System.Collections.Generic;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;

public class WeaponAssemblerTests : DataTest
{
    /// <summary>Runs frames until the wall clock has passed the time.</summary>
    static void RunUntil(DateTime utc)
    {
        while (DateTime.UtcNow <= utc)
        {
            Host.Frame();
            System.Threading.Thread.Sleep(5);
        }
        Host.Frame();
    }

    /// <summary>An upgrade the assembler had queued on BgTimer before the game was closed.</summary>
    static BgTimer.BgTimerItem Queued(string tag, double seconds)
    {
        var item = new BgTimer.BgTimerItem();
        item.session = WeaponAssembler.WEAPON_UPDATE;
        item.tag = tag;
        item.time = DateTime.UtcNow.AddSeconds(seconds);
        BgTimer.Instance.Add(item);
        return item;
    }

    /// <summary>The weapon view the delivery halo is shown at, as the main menu holds it.</summary>
    static void WeaponRender()
    {
        new GameObject("weapon_render").AddComponent<GameObjectPoolRegister>();
    }

    [Fact]
    public void APartUpgradeIsPaidWithItsPartItemAndRaisesThePartLevelAndPower()
    {
        Start();
        WeaponRender();
        // Collects the ItemInfoEvents posted during the test.
        List<ShooterData.ItemInfoEvent> notEnough = Posted<ShooterData.ItemInfoEvent>();
        WeaponInfo weapon = Data.Weapon1();
        ItemInfo part = Data.GetItemInfo(weapon.GetUpPriceType(WeaponAssembler.PART_ATT));
        Assert.True(weapon.IsUpdatable(WeaponAssembler.PART_ATT));

        // The player has no part items yet, so the upgrade leaves the level at 0. It posts an
        // event whose price names the missing part item.
        WeaponAssembler.Instance.UpdateWeapon(weapon, WeaponAssembler.PART_ATT);
        Assert.Equal(0, weapon.dmgLevel);
        Assert.Equal(part.ID, Assert.Single(notEnough).itemInfo.price);

        Data.UpdateItemInfo("Reward", part, 7);
        float dmg = weapon.dmg;
        int price = weapon.GetUpPrice(WeaponAssembler.PART_ATT);
        WeaponAssembler.Instance.UpdateWeapon(weapon, WeaponAssembler.PART_ATT);
        // Starting from 7 granted parts, the upgrade takes the price. It raises the level to 1 and
        // the power to 110, and counts one upgrade. It is not queued, so the assembler stays free.
        Assert.Equal(7 - price, part.count);
        Assert.Equal(1, weapon.dmgLevel);
        Assert.Equal(110, weapon.power);
        Assert.True(weapon.dmg > dmg);
        Assert.Equal(1, Context.st_weapon_upgrade);
        Assert.True(WeaponAssembler.Instance.IsUpdatable());

        Restart();
        // The weapon is fetched again because Restart reloads the data.
        Assert.Equal(1, Data.Weapon1().dmgLevel);
    }

    [Fact]
    public void AQueuedUpgradeIsDeliveredWhenItsTimeComesOrAtOnceForTheQuickPrice()
    {
        BgTimer.BgTimerItem cri = Queued("WeaponInfo_01-PART_CRI-1", 3);
        Start();
        WeaponAssembler assembler = WeaponAssembler.Instance;
        Host.Frame();
        // Because the upgrade was queued before Start, the assembler comes up busy, with both the
        // weapon and the part reported as updating.
        Assert.False(assembler.IsUpdatable());
        Assert.True(assembler.IsUpdating(Data.Weapon1()));
        Assert.True(assembler.IsUpdating(WeaponAssembler.PART_CRI));

        Host.Run(1.2f);
        WeaponRender();
        RunUntil(cri.time);
        Assert.Equal(1, Data.Weapon1().criLevel);
        Assert.True(assembler.IsUpdatable());

        Queued("WeaponInfo_02-PART_RLD-1", 3600);
        Restart();
        WeaponRender();
        WeaponInfo sniper = Data.Weapon2();
        ItemInfo gold = Data.GetItemInfo(sniper.GetQuickPriceType(WeaponAssembler.PART_RLD));
        int quickPrice = sniper.GetQuickPrice(WeaponAssembler.PART_RLD);
        // Leaves the player with quickPrice - 1 gold. The count after using gold.count -
        // quickPrice + 1 is quickPrice - 1, so the first DeliveryNow cannot pay and the timer item
        // stays.
        Data.UpdateItemInfo("Use", gold, -(gold.count - quickPrice + 1));
        assembler = WeaponAssembler.Instance;
        Host.Frame();
        assembler.DeliveryNow();
        Assert.Equal(0, sniper.rldLevel);
        Assert.NotNull(BgTimer.Instance.GetItem(WeaponAssembler.WEAPON_UPDATE));

        Data.UpdateItemInfo("Reward", gold, 1);
        // With exactly quickPrice gold, delivery spends all of it. It raises the level, removes
        // the timer item, frees the assembler and counts one quick delivery.
        assembler.DeliveryNow();
        Assert.Equal(1, sniper.rldLevel);
        Assert.Equal(0, gold.count);
        Assert.Null(BgTimer.Instance.GetItem(WeaponAssembler.WEAPON_UPDATE));
        Assert.True(assembler.IsUpdatable());
        Assert.Equal(1, Context.st_quick_delivery);
    }

    [Fact]
    public void OneWeaponIsOnSpecialSaleForADayAndCanBeBoughtForTheSalePriceUntilItEnds()
    {
        Start();
        WeaponAssembler assembler = WeaponAssembler.Instance;
        Host.Frame();
        WeaponInfo first = Data.GetWeaponInfo("WeaponInfo_09");
        WeaponInfo second = Data.GetWeaponInfo("WeaponInfo_102");

        BgTimer.BgTimerItem sale = assembler.AddSpecialSale(first);
        // The sale ends 24 h from now. The check allows 5 s of slack.
        Assert.Equal(DateTime.UtcNow.AddHours(24), sale.time, TimeSpan.FromSeconds(5));
        Assert.Same(first, Data.GetSpecialSaleWeapon());
        Assert.Equal(0, first.limit_level);
        // Starting a second sale ends the first, and exactly one timer item remains.
        assembler.AddSpecialSale(second);
        Assert.False(first.isSpecialSale);
        Assert.Same(second, Data.GetSpecialSaleWeapon());
        Assert.Same(BgTimer.Instance.GetItem(WeaponAssembler.WEAPON_SPECIAL + second.ID), assembler.GetSpecialSale());
        Assert.Single(BgTimer.Instance.bgTimerItems);

        // Bought for the sale price, not the shop price.
        ItemInfo gold = Data.GetItemInfo(second.special_price_tye);
        var bought = new List<WeaponInfo>();
        // Without the sale price in gold the purchase fails, and the callback never runs.
        Data.BuySpecial(second, bought.Add, null);
        Assert.Empty(bought);
        Data.UpdateItemInfo("Reward", gold, second.special_price);
        Data.BuySpecial(second, bought.Add, null);
        // After the grant and the purchase, gold is back to 50, the amount held before the grant,
        // so exactly the sale price was spent.
        Assert.Equal(50, gold.count);
        Assert.True(second.isOwned);
        Assert.True(second.isSpecialSaled);
        Assert.Null(Data.GetSpecialSaleWeapon());

        // A sale left to its end is over.
        assembler.AddSpecialSale(first);
        Restart();
        // Moves the restored sale 1 s into the past. It still counts as running until the next
        // frame processes it. The weapon is looked up again by ID because Restart reloaded the
        // data.
        BgTimer.Instance.GetItem(WeaponAssembler.WEAPON_SPECIAL + first.ID).time = DateTime.UtcNow.AddSeconds(-1);
        Assert.Same(Data.GetWeaponInfo(first.ID), Data.GetSpecialSaleWeapon());
        Host.Frame();
        Assert.Null(Data.GetSpecialSaleWeapon());
        Assert.Null(WeaponAssembler.Instance.GetSpecialSale());
        Assert.False(Data.GetWeaponInfo(first.ID).isOwned);
    }
}
