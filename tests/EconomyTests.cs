/*
 * Drives the game economy through DataTest's Data: item limits, purchases and unlocks paid in
 * another item, chest rewards, levels from exp, the free-roll and energy timers, daily challenges,
 * achievements, card collections and mission stars. Each test calls Start first. Posted<T> gathers
 * what is posted of a type from then on. Host.Frame runs one frame so the timer managers act.
 * Restart starts again from what was saved, so the checks after it show what persists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalrinor.Excel;
using UnityEngine;
using Xunit;

public class EconomyTests : DataTest
{
    [Fact]
    public void ItemsAreAddedAndSpentWithinZeroAndTheirLimitAndEachChangeIsPosted()
    {
        Start();
        List<ItemInfo> posted = Posted<ItemInfo>();
        ItemInfo card = Data.GetItemInfo("card_01");

        // The "Mission" add of 150 is cut to count_limit, so that limit is below 150.
        Data.UpdateItemInfo("Mission", "card_01", 150);
        Assert.Equal(card.count_limit, card.count);
        Data.UpdateItemInfo("Use", card, -30);
        Assert.Equal(card.count_limit - 30, card.count);
        // Spending more than is held stops at zero.
        Data.UpdateItemInfo("Use", card, -500);
        Assert.Equal(0, card.count);
        // With the collection type and these flags the limit is not applied, so 150 is kept
        // although the earlier add of 150 was cut.
        Data.UpdateItemInfo(ShooterData.TYPE_COLLECTION, card, 150, true, false);
        Assert.Equal(150, card.count);
        // There is one post per call, four in all, each carrying the card's own ItemInfo object.
        Assert.Equal(4, posted.Count);
        Assert.All(posted, p => Assert.Same(card, p));

        Restart();
        Assert.Equal(150, Data.GetItemInfo("card_01").count);
    }

    [Fact]
    public void BuyingPaysThePriceTimesTheCountOrPostsNotEnoughAndChangesNothing()
    {
        Start();
        List<ShooterData.ItemInfoEvent> notEnough = Posted<ShooterData.ItemInfoEvent>();
        ItemInfo skill = Data.GetItemInfo("SkillInfo_01");
        // The skill's price field names the item it is paid in, and price_count is the price of
        // one.
        ItemInfo money = Data.GetItemInfo(skill.price);
        var bought = new List<ItemInfo>();

        Data.BuyItemInfo(skill, 2, bought.Add);
        // Money starts at 1000 and two skills cost twice price_count. The skill count ends at 5,
        // so 3 were held before.
        Assert.Equal(1000 - 2 * skill.price_count, money.count);
        Assert.Equal(5, skill.count);
        Assert.Equal(new[] { skill }, bought);
        Assert.Empty(notEnough);

        var failed = new List<ItemInfo>();
        // Money is 800 here, so price_count is 100 and nine cost 900. The buy fails, the counts
        // stay, the failure callback gets the skill and one NotEnough event is posted.
        Data.BuyItemInfo("SkillInfo_01", 9, bought.Add, failed.Add);
        Assert.Equal(800, money.count);
        Assert.Equal(5, skill.count);
        Assert.Equal(new[] { skill }, failed);
        Assert.Same(skill, Assert.Single(notEnough).itemInfo);
        Assert.Equal(ShooterData.ItemInfoEvent.Type.NotEnough, notEnough[0].type);

        // This buy leaves the weapon unowned. After 4200 more money the same call owns it and
        // raises the owned and purchased statistics.
        Data.BuyItemInfo(Data.GetItemInfo("WeaponInfo_07"), 1, bought.Add);
        Assert.False(Data.GetWeaponInfo("WeaponInfo_07").isOwned);
        Data.UpdateItemInfo("Buy", money, 4200);
        Data.BuyItemInfo(Data.GetItemInfo("WeaponInfo_07"), 1, bought.Add);
        Assert.True(Data.GetWeaponInfo("WeaponInfo_07").isOwned);
        Assert.Equal(3, Context.st_weapon_owned);
        Assert.Equal(1, Context.st_weapon_purchased);
    }

    [Fact]
    public void UnlockingAWeaponPaysItsUnlockPriceAndOwnsItOnceTheCurrencyIsThere()
    {
        Start();
        List<ShooterData.ItemInfoEvent> notEnough = Posted<ShooterData.ItemInfoEvent>();
        WeaponInfo weapon = Data.GetWeaponInfo("WeaponInfo_101");
        ItemInfo gold = Data.GetItemInfo(weapon.limit_price_type);
        var unlocked = new List<ItemInfo>();
        var failed = new List<ItemInfo>();
        // The player's level is below the weapon's limit level, and the gold held is short of the
        // unlock price.
        Assert.True(weapon.limit_level > Context.player_level);
        Assert.True(gold.count < weapon.limit_price_count);

        // With too little gold the failure callback runs once, and one NotEnough event is posted
        // whose item's price names the unlock currency.
        Data.UnlockWeaponInfo(weapon, unlocked.Add, failed.Add);
        Assert.False(weapon.isOwned);
        Assert.False(weapon.limit_unlocked);
        Assert.Single(failed);
        Assert.Equal(weapon.limit_price_type, Assert.Single(notEnough).itemInfo.price);

        Data.UpdateItemInfo("Buy", gold, weapon.limit_price_count);
        Data.UnlockWeaponInfo(weapon, unlocked.Add, failed.Add);
        // Adding exactly limit_price_count and then unlocking leaves 50, the amount held before,
        // so the unlock takes the whole price.
        Assert.Equal(50, gold.count);
        Assert.True(weapon.isOwned);
        // The success callback gets the ItemInfo with the weapon's ID, not the WeaponInfo.
        Assert.Same(Data.GetItemInfo(weapon.ID), Assert.Single(unlocked));
        Assert.Equal(3, Context.st_weapon_owned);

        Restart();
        // Both the unlock flag and ownership are saved.
        Assert.True(Data.GetWeaponInfo("WeaponInfo_101").limit_unlocked);
        Assert.True(Data.GetWeaponInfo("WeaponInfo_101").isOwned);
    }

    [Fact]
    public void AChestRollDrawsByWeightWithReplacementAndAnotherDrawsDistinctEntriesWithout()
    {
        Start();
        ItemInfo money = Data.GetItemInfo("item01");
        // This makes 300 draws with replacement, tallied per reward row in table order.
        List<RewardInfo> drawn = Data.Reward("Chest_01", 300);
        Assert.Equal(300, drawn.Count);
        int[] counts = Data.GetRewardInfos("Chest_01").Select(r => drawn.Count(d => d == r)).ToArray();
        // The draw counts must fall from row to row, and the third row must still be drawn. The
        // counts are printed on failure.
        Assert.True(counts[0] > counts[1] && counts[1] > counts[2] && counts[2] > 0, string.Join(",", counts));
        // The bounds take each draw of the first row as paying 100 to 200 of item01 on top of
        // 1000. For example, 150 such draws allow 16000 to 31000.
        Assert.InRange(money.count, 1000 + 100 * counts[0], 1000 + 200 * counts[0]);

        for (int i = 0; i < 20; i++)
        {
            // Each Chest_02 roll gives two different entries, each with a count from min to max
            // minus one.
            List<RewardInfo> two = Data.Reward("Chest_02");
            Assert.Equal(2, two.Count);
            Assert.NotSame(two[0], two[1]);
            Assert.All(two, r => Assert.InRange(r.rewardCount, r.min, r.max - 1));
        }
        // Drawing without replacement leaves the table's four rows in place for the next roll.
        Assert.Equal(4, Data.GetRewardInfos("Chest_02").Count);
    }

    [Fact]
    public void LevelHpAndEnergyLimitFollowTheAddedUpExpAndTheLevelRowNamesItsReward()
    {
        Start();
        Assert.Equal(1, Context.player_level);
        // Level 1 has an energy limit of 10, and each later level adds one: 12 at level 3 and 13
        // at level 4.
        Assert.Equal(10, Data.GetEnergyInfo().count_limit);

        Context.player_exp = 350;
        // On Restart the level comes from the saved exp, and 350 lies between the level 3 step of
        // 300 and the next step of 600.
        Restart();
        Assert.Equal(3, Context.player_level);
        Assert.Equal(1200, Context.player_hp);
        Assert.Equal(12, Data.GetEnergyInfo().count_limit);
        Assert.Equal(300, Data.currentExpStep);
        Assert.Equal(600, Data.nextExpStep);

        // After a mission the exp is counted again on ThreadHandler (LevelUp), one energy is
        // added, and the level-up screen pays the new level's row.
        Levelup levelup;
        // With 700 exp the call returns level 4. Energy ends at 11 and its limit at 13.
        Assert.Equal(4, Data.CalcPlayerInfo(700, out levelup));
        Assert.Equal(11, Data.GetEnergyInfo().count);
        Assert.Equal(13, Data.GetEnergyInfo().count_limit);
        // GetLevelup reads the row of Context.player_level, so the level is set first. It returns
        // the same object CalcPlayerInfo gave out.
        Context.player_level = 4;
        Assert.Same(levelup, Data.GetLevelup());
        Assert.Equal("item02", levelup.type);
        Assert.Equal(20, levelup.count);
        // Exp past the last level gives -1 and no row.
        Assert.Equal(-1, Data.CalcPlayerInfo(100000, out levelup));
        Assert.Null(levelup);
    }

    [Fact]
    public void AFreeRollComesBackTwelveHoursAfterItWasUsedUpToItsLimit()
    {
        Start();
        ItemInfo freeRoll = Data.GetFreeRoll();
        FreeRollManager manager = FreeRollManager.Instance;
        // One frame runs first so the manager is running before the roll is used.
        Host.Frame();
        Data.UpdateItemInfo("Use", freeRoll, -1);
        // With the roll used down to 0, Trigger schedules its return 12 hours ahead, checked to
        // within 5 seconds.
        manager.Trigger();
        Assert.Equal(DateTime.UtcNow.AddHours(12), manager.item.time, TimeSpan.FromSeconds(5));

        Restart();
        Assert.Equal(0, Data.GetFreeRoll().count);
        BgTimer.BgTimerItem saved = BgTimer.Instance.GetItem(FreeRollManager.FREE_ROLL);
        // Moving the saved timer an hour into the past makes it due on the next frame.
        saved.time = DateTime.UtcNow.AddHours(-1);
        Host.Frame();
        Assert.Equal(1, Data.GetFreeRoll().count);
        // Once the roll is paid back, the timer is gone from both BgTimer and the manager.
        Assert.Null(BgTimer.Instance.GetItem(FreeRollManager.FREE_ROLL));
        Assert.Null(FreeRollManager.Instance.item);
    }

    [Fact]
    public void EnergyIsChargedToStartAMissionAndComesBackOnePointPerInterval()
    {
        Start();
        ItemInfo energy = Data.GetEnergyInfo();
        MissionInfo mission = Data.GetMissionInfos()[0];
        EnergyManager manager = EnergyManager.Instance;
        Host.Frame();
        Assert.Null(manager.item);

        // Three times the first mission's cost leaves 4 energy and starts the recharge timer one
        // interval ahead.
        Assert.True(manager.CostEnergy(mission.energy_cost * 3));
        Assert.Equal(4, energy.count);
        // Asking for more than is held fails and takes nothing.
        Assert.False(manager.CostEnergy(5));
        Assert.Equal(4, energy.count);
        Assert.Equal(DateTime.UtcNow.AddMinutes(GameContext.c_energy_interval), manager.item.time, TimeSpan.FromSeconds(5));

        // The game was closed for two and a half intervals.
        Restart();
        BgTimer.BgTimerItem saved = BgTimer.Instance.GetItem(EnergyManager.ENERGY);
        // A timer due 1.5 intervals ago pays one point at the due time and one an interval later.
        // The count goes from 4 to 6, and the next point is half an interval away.
        saved.time = DateTime.UtcNow.AddMinutes(-GameContext.c_energy_interval * 1.5);
        Host.Frame();
        Assert.Equal(6, Data.GetEnergyInfo().count);
        Assert.Equal(DateTime.UtcNow.AddMinutes(GameContext.c_energy_interval * 0.5), EnergyManager.Instance.item.time, TimeSpan.FromSeconds(5));

        // Nine overdue intervals would pass the limit, so the count stops at 10 and the full bar
        // drops its timer.
        BgTimer.Instance.GetItem(EnergyManager.ENERGY).time = DateTime.UtcNow.AddMinutes(-GameContext.c_energy_interval * 9);
        Host.Frame();
        Assert.Equal(10, Data.GetEnergyInfo().count);
        Assert.Null(EnergyManager.Instance.item);
        Assert.Null(BgTimer.Instance.GetItem(EnergyManager.ENERGY));
    }

    [Fact]
    public void SixChallengesFromSixGroupsAreKeptForTheDayCountProgressAndPayWhenClaimed()
    {
        Start();
        List<DailyChallengeInfo> today = DailyChallengeManager.Instance.GetTodayChallenges();
        // The day's six challenges come from six different groups, and none can be claimed at the
        // start.
        Assert.Equal(6, today.Select(c => c.group_id).Distinct().Count());
        Assert.Equal(0, DailyChallengeManager.Instance.AvailableCount());
        Context.st_enemy_killed_total = 5;
        // An id the data no longer holds is passed over.
        PlayerPrefs.SetString(DailyChallengeManager.KEY_CHALLENGE_IDS, "gone," + PlayerPrefs.GetString(DailyChallengeManager.KEY_CHALLENGE_IDS));

        Restart();
        List<DailyChallengeInfo> again = DailyChallengeManager.Instance.GetTodayChallenges();
        // The saved ids come back in the same order, with the unknown "gone" id passed over.
        Assert.Equal(today.Select(c => c.id), again.Select(c => c.id));
        DailyChallengeInfo kills = again[0];
        Assert.Equal("st_enemy_killed_total", kills.target_key);
        // The challenge is done at exactly init_value plus target_value, and one below that is
        // not.
        Context.st_enemy_killed_total = kills.init_value + kills.target_value - 1;
        Assert.False(kills.isDone);
        Context.st_enemy_killed_total++;
        Assert.True(kills.isDone);
        Assert.Equal(1, DailyChallengeManager.Instance.AvailableCount());
        int before = Data.GetItemInfo(kills.reward_id).count;
        // Claiming pays reward_count of reward_id, leaves nothing to claim and counts one claimed
        // challenge.
        kills.Reward();
        Assert.Equal(before + kills.reward_count, Data.GetItemInfo(kills.reward_id).count);
        Assert.Equal(0, DailyChallengeManager.Instance.AvailableCount());
        Assert.Equal(1, Context.st_challeng_count);

        // The next day brings a new pick that counts from where the keys are then.
        PlayerPrefs.SetString(DailyChallengeManager.KEY_CHALLENGE_DATE, Jalrinor.Achievements.AbsDailyBonusEvent.GetYestoday().ToString());
        // A saved date of yesterday makes the restart pick afresh.
        Restart();
        List<DailyChallengeInfo> next = DailyChallengeManager.Instance.GetTodayChallenges();
        Assert.All(next, c => Assert.False(c.is_rewarded || c.isDone));
    }

    [Fact]
    public void AnAchievementIsAnnouncedOnceWhenItsCounterReachesTheTargetAndPaysOnce()
    {
        Start();
        List<AchievementInfo> announced = Posted<AchievementInfo>();
        AchievementInfo first = Data.GetAvailableAchievementInfos()[0];
        Assert.Equal("st_enemy_killed_total", first.gc_key);

        // The announcement comes once, on reaching gc_value, and the step past it posts nothing
        // more.
        Context.st_enemy_killed_total = first.gc_value - 1;
        Assert.Empty(announced);
        Context.st_enemy_killed_total = first.gc_value;
        Context.st_enemy_killed_total = first.gc_value + 1;
        Assert.Equal(new[] { first }, announced);
        Assert.Equal(1, Data.GetDoneAchivementInfosCount());

        Restart();
        announced = Posted<AchievementInfo>();
        first = Data.GetAvailableAchievementInfos()[0];
        // isShowed is saved, so raising the counter after the restart announces nothing.
        Assert.True(first.isShowed);
        Context.st_enemy_killed_total++;
        Assert.Empty(announced);
        int gold = Data.GetItemInfo(first.reward_id).count;
        // Claiming pays the reward, clears the done count and shows the group's next entry,
        // AchievementInfo_02 with two stars.
        first.Reward();
        Assert.Equal(gold + first.reward_count, Data.GetItemInfo(first.reward_id).count);
        Assert.Equal(0, Data.GetDoneAchivementInfosCount());
        AchievementInfo shown = Data.GetAvailableAchievementInfos().First(a => a.group_id == first.group_id);
        Assert.Equal("AchievementInfo_02", shown.id);
        Assert.Equal(2, shown.currentStar);
    }

    [Fact]
    public void FourCardsAreExchangedForTheirItemOnlyWhenAllAreHeld()
    {
        Start();
        CollectionInfo collection = Data.SelectAll<CollectionInfo>()[0];
        ItemInfo gold = Data.GetItemInfo(collection.item_id);
        Assert.False(Data.IsCollectionsAvailable());
        foreach (string card in new[] { "card_01", "card_02", "card_03" })
        {
            Data.UpdateItemInfo("Mission", card, 1);
        }
        // With three of the four cards held, Collect changes nothing: gold stays at 50 and no
        // exchange is available.
        Data.Collect(collection, null, null);
        Assert.Equal(50, gold.count);
        Assert.Equal(0, Data.CollectionsAvailableCount());

        Data.UpdateItemInfo("Mission", "card_04", 1);
        Assert.Equal(1, Data.CollectionsAvailableCount());
        int paid = 0;
        // The count callback receives item_count. The exchange takes one of each card, leaving
        // card_04 at 0, and adds one to st_cards_exchange.
        Data.Collect(collection, null, (item, count) => paid = count);
        Assert.Equal(collection.item_count, paid);
        Assert.Equal(50 + collection.item_count, gold.count);
        Assert.Equal(0, Data.GetItemInfo("card_04").count);
        Assert.Equal(1, Context.st_cards_exchange);

        foreach (string card in new[] { "card_01", "card_02", "card_03", "card_04" })
        {
            Data.UpdateItemInfo("Mission", card, 2);
        }
        List<RewardInfo> rolled = null;
        // The second collection pays with a reward roll handed to the first callback instead of an
        // item count.
        Data.Collect(Data.SelectAll<CollectionInfo>()[1], r => rolled = r, null);
        Assert.Equal("RewardKey_05", Assert.Single(rolled).key);
        Assert.False(Data.IsCollectionsAvailable());
    }

    [Fact]
    public void AMissionRecordsItsFinishedTasksAndDropsAndItsStarsOpenTheNextGroup()
    {
        Start();
        MissionInfo mission = Data.GetMissionInfos()[0];
        Assert.Same(Data.GetMissionInfos()[1], Data.GetNextMissionInfo(mission.ID));
        Context.og_win = true;
        Context.og_hp_left = 0.8f;
        Context.og_head_shot = 2;
        // A win with 80% hp left and two head shots meets two of the three tasks.
        Assert.Equal(2, mission.CalcFinishedTaskCount());

        mission.Reset();
        // Drop is tried up to 100 times until it gives something, and AddDroped saves that drop.
        for (int i = 0; i < 100 && mission.Drop() == null; i++)
        {
        }
        mission.AddDroped();
        Restart();
        mission = Data.GetMissionInfos()[0];
        Assert.True(mission.isTask1Complete && mission.isTask2Complete && !mission.isTask3Complete);
        Assert.Equal(2, Data.GetMissionStarCount());
        // Exactly one of the two drop items was gained, and the collected-card statistic counts
        // it.
        Assert.Equal(1, Data.GetItemInfo(mission.drop_item1).count + Data.GetItemInfo(mission.drop_item2).count);
        Assert.Equal(1, Context.st_cards_collect);
        MissionInfo nextGroup = Data.GetMissionInfos()[3];
        // The fourth mission, first of the next group, stays locked at two stars.
        Assert.True(nextGroup.is_locked);

        Context.og_head_shot = 3;
        mission.CalcFinishedTaskCount();
        // A third head shot meets the last task. Three stars open the next group and raise
        // st_mission_max to 4, and the unlock survives a restart.
        Assert.Equal(3, Data.GetMissionStarCount());
        Assert.False(Data.GetMissionInfos()[3].is_locked);
        Assert.Equal(4, Context.st_mission_max);
        Restart();
        Assert.False(Data.GetMissionInfos()[3].is_locked);
    }
}
