/*
 * Serves as the shared data layer of a shooter game on top of a SQLite ORM model. Tables of items,
 * weapons, missions, achievements, skills, rewards and level steps are read whole with SelectAll,
 * filtered in memory with LINQ or loops, and written back with Update. A lazily created singleton,
 * Instance, is the entry point, and CloseConnection clears it so a later access builds a fresh
 * model. Purchases, unlocks, collections and rewards mostly route item count changes through
 * UpdateItemInfo, which clamps, saves, posts events and logs currency movement. Progress values
 * such as player level, HP, the highest unlocked mission and purchase counters are pushed into the
 * GameContext singleton.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

using static Dev;

using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm;
using Jalrinor.Events;
using Jalrinor.Excel;

public class ShooterData : SqliteOrmModel
{
    /// <summary>
    /// Cumulative experience at the start of the level row last examined by CalcPlayerInfo or
    /// LevelUp. With rows of 100 and 150 exp and a player at 180, the loop stops on the second row
    /// with this field at 100 and nextExpStep at 250.
    /// </summary>
    public int currentExpStep;
    /// <summary>
    /// Shared by NewGenerator and WorkaroundNewGenerator. Whichever runs first creates it, and only
    /// WorkaroundNewGenerator calls GetGenerateInfos when creating it.
    /// </summary>
    private static Generator sGenerator;
    /// <summary>
    /// Guards the null check and creation in the Instance getter.
    /// </summary>
    private static object sLock = new object();
    /// <summary>
    /// Set to null by CloseConnection, so the next Instance access creates a new model.
    /// </summary>
    private static ShooterData sInstance;
    /// <summary>
    /// Scratch sum written by RandomSkill(List). Reward declares its own local of the same name and
    /// does not touch this field.
    /// </summary>
    private int totalWeight;
    public const string PARTS = "Fragment1,Fragment2";
    public const string PARTS_PVP = "Fragment3,Fragment4,Fragment5,Fragment6";
    public const string PVP = "PVP";
    public static bool sPrepared = false;

    /// <summary>
    /// Collect treats any item id containing this text as a reward key to expand through Reward,
    /// although it uses the literal rather than this constant.
    /// </summary>
    public const string REWARD_KEY = "RewardKey";
    /// <summary>
    /// Update-type tags passed to UpdateItemInfo. In that method only the value "Buy" changes
    /// behaviour: it suppresses income logging for gold and money gains.
    /// </summary>
    public const string TYPE_ACHIEVEMENT = "Achievement";
    public const string TYPE_BUY = "Buy";
    public const string TYPE_DAILYCHALLENGE = "DailyChallenge";
    public const string TYPE_DAILYREWARD = "DailyReward";
    public const string TYPE_INNER = "Inner";
    public const string TYPE_LOTTERY = "Lottery";
    public const string TYPE_MISSION = "Mission";
    public const string TYPE_REWARD = "Reward";
    public const string TYPE_SPECIALSALE = "SpecialSale";
    public const string TYPE_UNLOCK = "Unlock";
    public const string TYPE_UPGRADE = "Upgrade";
    public const string TYPE_COLLECTION = "Collection";

    /// <summary>
    /// Icon paths that GetEmotionStr maps to localized description strings.
    /// </summary>
    public const string MONEY_ICON = "UI/All0.money_02";
    public const string MONEY_EMO = "(money)";
    public const string ID_SCORE = "score";
    public int nextExpStep;
    public const string DB_NAME = "shooter.db";

    public const string ENERGY_EMO = "(energy)";
    public const string ENERGY_ICON = "UI/All0.power_02";

    public const string GOLD_EMO = "(gold)";
    public const string GOLD_ICON = "UI/All0.gold_02";

    /// <summary>
    /// Row ids of ItemInfo records looked up through GetItemInfo. ID_GOLD and ID_MONEY also select
    /// which currency branch UpdateItemInfo logs.
    /// </summary>
    public const string ID_ENERGY = "item03";
    public const string ID_EXTRA_SLOT = "extra_slot";
    public const string ID_FREE_ROLL = "free_roll";
    public const string ID_GOLD = "item02";
    public const string ID_GOLD_ROLL = "gold_roll";
    public const string ID_MEDAL = "medal";

    public const string ID_MONEY = "item01";
    public const string ID_RANDOM = "random_skill";

    public const string TYPE_USE = "Use";

    /// <summary>
    /// Deducts price_count times count from the currency row named by price and adds count to
    /// itemInfo. Both rows are written directly with Update, so there is no clamp to count_limit,
    /// no event and no logging. It returns false on every path, and a null itemInfo does nothing.
    /// </summary>
    public bool Buy(ItemInfo itemInfo, int count)
    {
        if (itemInfo != null)
        {
            ItemInfo money = this.GetItemInfo(itemInfo.price);
            // Example: price_count 50 and count 3 need at least 150 of the currency. With 120 on
            // hand, nothing changes.
            if (money.count >= (itemInfo.price_count * count))
            {
                money.count -= (itemInfo.price_count * count);
                itemInfo.count += count;
                this.Update<ItemInfo>(money);
                this.Update<ItemInfo>(itemInfo);
            }
        }
        return false;
    }

    /// <summary>
    /// Looks up the row by id and hands it to the ItemInfo overload.
    /// </summary>
    public void BuyItemInfo(string id, int count, Action<ItemInfo> onSuccess, Action<ItemInfo> onFailed = null)
    {
        this.BuyItemInfo(this.GetItemInfo(id), count, onSuccess, onFailed);
    }

    /// <summary>
    /// Charges the price currency and grants count items, clamped to count_limit. On success it
    /// calls onSuccess and refreshes the weapon stats. Otherwise it calls onFailed and posts a
    /// NotEnough ItemInfoEvent carrying the item itself.
    /// </summary>
    public void BuyItemInfo(ItemInfo itemInfo, int count, Action<ItemInfo> onSuccess, Action<ItemInfo> onFailed = null)
    {
        // When UpdateItemInfo logs a negative gold or money change, it reads tmp_buy_type and then
        // clears it. The value therefore has to be set here, before the cost is charged.
        Singleton<GameContext>.Instance.tmp_open_type = itemInfo.ID;
        Singleton<GameContext>.Instance.tmp_buy_type = itemInfo.ID;
        ItemInfo costItemInfo = this.GetItemInfo(itemInfo.price);
        int cost = itemInfo.price_count * count;
        if (costItemInfo.count >= cost)
        {
            // The count is clamped here and the row is then saved with a zero delta, so the clamp
            // in UpdateItemInfo leaves it unchanged. Example: count 8, count_limit 10 and buying 5
            // gives 10, and the full cost is still charged.
            itemInfo.count = Mathf.Max(0, Mathf.Min(itemInfo.count_limit, itemInfo.count + count));
            // A negative delta on the currency takes the consume-logging branch in UpdateItemInfo
            // when the currency is gold or money.
            this.UpdateItemInfo(TYPE_BUY, costItemInfo, -cost);
            this.UpdateItemInfo(TYPE_BUY, itemInfo, 0);
            if (onSuccess != null)
            {
                onSuccess(itemInfo);
            }
            // Items whose id contains WeaponInfo count as weapon purchases, so the owned total and
            // the purchased counter are refreshed.
            if (itemInfo.ID.Contains("WeaponInfo"))
            {
                Singleton<GameContext>.Instance.st_weapon_owned = this.GetOwnedWeaponCount();
                Singleton<GameContext>.Instance.st_weapon_purchased = Singleton<GameContext>.Instance.st_weapon_purchased + 1;
            }
        }
        else
        {
            if (onFailed != null)
            {
                onFailed(itemInfo);
            }
            EventManager.Instance.Post<ItemInfoEvent>(new ItemInfoEvent(itemInfo, ItemInfoEvent.Type.NotEnough));
        }
    }

    /// <summary>
    /// Buys a weapon at its special price, paid in the item named by special_price_tye. On success
    /// the weapon is flagged as sold and no longer on sale, so GetSpecialSaleWeapon stops returning
    /// it.
    /// </summary>
    public void BuySpecial(WeaponInfo weaponInfo, Action<WeaponInfo> onSuccess, Action<WeaponInfo> onFailed = null)
    {
        Singleton<GameContext>.Instance.tmp_open_type = weaponInfo.ID;
        Singleton<GameContext>.Instance.tmp_buy_type = weaponInfo.ID;
        ItemInfo priceItemInfo = this.GetItemInfo(weaponInfo.special_price_tye);
        int cost = weaponInfo.special_price;
        if (priceItemInfo.count >= cost)
        {
            // The currency is reduced here directly and then saved with a zero delta.
            // UpdateItemInfo therefore sees count 0 and takes neither the income nor the consume
            // logging branch, although its clamp still applies.
            priceItemInfo.count -= cost;
            weaponInfo.isSpecialSaled = true;
            weaponInfo.isSpecialSale = false;
            // Grants one unit of the item row whose id equals the weapon id, clamped to that row's
            // count_limit.
            this.UpdateItemInfo(TYPE_SPECIALSALE, weaponInfo.ID, 1);
            this.UpdateItemInfo(TYPE_SPECIALSALE, priceItemInfo, 0);
            this.Update<WeaponInfo>(weaponInfo);
            if (onSuccess != null)
            {
                onSuccess(weaponInfo);
            }
            Singleton<GameContext>.Instance.st_weapon_owned = this.GetOwnedWeaponCount();
            Singleton<GameContext>.Instance.st_weapon_purchased = Singleton<GameContext>.Instance.st_weapon_purchased + 1;
        }
        else
        {
            if (onFailed != null)
            {
                onFailed(weaponInfo);
            }
            // A placeholder ItemInfo carries the missing currency id in both ID and price for
            // NotEnough listeners.
            ItemInfo missingCurrency = new ItemInfo();
            missingCurrency.ID = weaponInfo.special_price_tye;
            missingCurrency.price = weaponInfo.special_price_tye;
            EventManager.Instance.Post<ItemInfoEvent>(new ItemInfoEvent(missingCurrency, ItemInfoEvent.Type.NotEnough));
        }
    }

    /// <summary>
    /// Walks the Levelup rows in stored order, summing exp, and stops at the first row whose
    /// running total reaches player_exp. That row's index plus one becomes player_level, its hp
    /// becomes player HP, and its energy becomes the energy cap. If player_exp exceeds the sum of
    /// all rows, the loop ends without changing level, HP or energy, and the step fields keep the
    /// last row's range.
    /// </summary>
    public void CalcPlayerInfo()
    {
        List<Levelup> list = this.SelectAll<Levelup>();
        int player_exp = Singleton<GameContext>.Instance.player_exp;
        int cumulativeExp = 0;
        for (int i = 0; i < list.Count; i++)
        {
            Levelup levelup = list[i];
            this.currentExpStep = cumulativeExp;
            cumulativeExp += levelup.exp;
            this.nextExpStep = cumulativeExp;
            // Uses <=, so experience exactly at a boundary stays on the lower level. With rows of
            // 100 and 150, exp 100 gives level 1 and exp 101 gives level 2.
            if (player_exp <= cumulativeExp)
            {
                Singleton<GameContext>.Instance.player_level = i + 1;
                Singleton<GameContext>.Instance.player_hp = levelup.hp;
                ItemInfo energyInfo = Instance.GetEnergyInfo();
                energyInfo.count_limit = levelup.energy;
                // Saved with a zero delta, so UpdateItemInfo's clamp pulls the current energy down
                // to the new limit if it is above it.
                this.UpdateItemInfo(TYPE_INNER, energyInfo, 0);
                break;
            }
        }
    }

    /// <summary>
    /// Runs the same lookup for any exp value without writing level or HP into GameContext. It
    /// returns the 1-based level and the matched row, or -1 and null when exp is past every row. It
    /// still updates the energy row and the step fields.
    /// </summary>
    public int CalcPlayerInfo(int exp, out Levelup levelUp)
    {
        List<Levelup> list = this.SelectAll<Levelup>();
        int cumulativeExp = 0;
        for (int i = 0; i < list.Count; i++)
        {
            Levelup levelup = list[i];
            this.currentExpStep = cumulativeExp;
            cumulativeExp += levelup.exp;
            this.nextExpStep = cumulativeExp;
            if (exp <= cumulativeExp)
            {
                levelUp = levelup;
                ItemInfo energyInfo = Instance.GetEnergyInfo();
                energyInfo.count_limit = levelup.energy;
                // Adds one energy, capped at the new limit. Count 3 with limit 5 becomes 4, and
                // count 5 stays 5. Each call adds one again.
                energyInfo.count = Mathf.Min(energyInfo.count + 1, energyInfo.count_limit);
                this.UpdateItemInfo(TYPE_INNER, energyInfo, 0);
                return i + 1;
            }
        }
        levelUp = null;
        return -1;
    }

    /// <summary>
    /// Dropping the singleton after closing makes the next Instance access create a new model
    /// instead of returning this closed one.
    /// </summary>
    public override void CloseConnection()
    {
        base.CloseConnection();
        sInstance = null;
    }

    /// <summary>
    /// Exchanges four collection items for a reward, but only when all four required counts are
    /// met. Otherwise nothing is changed and neither callback runs.
    /// </summary>
    public void Collect(CollectionInfo item, Action<List<RewardInfo>> onRewardKey, Action<ItemInfo, int> onItem)
    {
        ItemInfo collectionInfo01 = Instance.GetItemInfo(item.collection_01);
        ItemInfo collectionInfo02 = Instance.GetItemInfo(item.collection_02);
        ItemInfo collectionInfo03 = Instance.GetItemInfo(item.collection_03);
        ItemInfo collectionInfo04 = Instance.GetItemInfo(item.collection_04);
        if (((collectionInfo01.count >= item.collection_01_count) && (collectionInfo02.count >= item.collection_02_count)) && ((collectionInfo03.count >= item.collection_03_count) && (collectionInfo04.count >= item.collection_04_count)))
        {
            // The four counts are reduced and saved with Update, bypassing UpdateItemInfo, so no
            // item events are posted for them.
            collectionInfo01.count -= item.collection_01_count;
            collectionInfo02.count -= item.collection_02_count;
            collectionInfo03.count -= item.collection_03_count;
            collectionInfo04.count -= item.collection_04_count;
            this.Update<ItemInfo>(collectionInfo01);
            this.Update<ItemInfo>(collectionInfo02);
            this.Update<ItemInfo>(collectionInfo03);
            this.Update<ItemInfo>(collectionInfo04);
            // Ids containing RewardKey are expanded through the reward table: Reward makes
            // item_count draw rounds and grants the results before onRewardKey receives the list.
            if (item.item_id.Contains("RewardKey"))
            {
                List<RewardInfo> rewards = this.Reward(item.item_id, item.item_count, true);
                if (onRewardKey != null)
                {
                    onRewardKey(rewards);
                }
            }
            else
            {
                // onItem runs before the grant, so it sees the count from before item_count is
                // added.
                ItemInfo itemInfo = Instance.GetItemInfo(item.item_id);
                if (onItem != null)
                {
                    onItem(itemInfo, item.item_count);
                }
                // limit is false here, so the grant can push the count past count_limit. notify
                // keeps its default of true.
                this.UpdateItemInfo(TYPE_COLLECTION, itemInfo, item.item_count, false);
            }
            Singleton<GameContext>.Instance.st_cards_exchange = Singleton<GameContext>.Instance.st_cards_exchange + 1;
            Singleton<FlurryLogger>.Instance.Collection(item.id);
        }
    }

    /// <summary>
    /// Counts collections whose IsAvailable holds. IsCollectionsAvailable applies the same test but
    /// stops at the first match.
    /// </summary>
    public int CollectionsAvailableCount()
    {
        int availableCount = 0;
        List<CollectionInfo> list = this.SelectAll<CollectionInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            CollectionInfo info = list[i];
            if (info.IsAvailable())
            {
                availableCount++;
            }
        }
        return availableCount;
    }

    /// <summary>
    /// Picks one achievement per group to show. Rows are sorted by id as strings. Within each run
    /// of equal group_id values, the first available row is chosen, or the run's last row if none
    /// is available. Group ends are found by comparing neighbours after the sort, so a group whose
    /// ids do not sort together forms several runs, and only the first shown run counts.
    /// </summary>
    public List<AchievementInfo> GetAvailableAchievementInfos()
    {
        List<AchievementInfo> list = this.SelectAll<AchievementInfo>().OrderBy<AchievementInfo, string>(left => left.id).ToList<AchievementInfo>();
        List<AchievementInfo> shownInfos = new List<AchievementInfo>();
        List<string> shownGroupIds = new List<string>();
        for (int i = 0; i < list.Count; i++)
        {
            AchievementInfo info = list[i];
            // True for the final row overall and for any row whose successor in id order has
            // another group_id.
            bool isLastOfGroup = (i < (list.Count - 1)) ? (info.group_id != list[i + 1].group_id) : true;
            if (info.IsAwailable() || isLastOfGroup)
            {
                // Once a group has an entry, later rows of it are skipped. Example: group rows a1
                // (not available), a2 (available) and a3 give a2, with currentStar 2 and maxStar
                // 3.
                if (!shownGroupIds.Contains(info.group_id))
                {
                    shownInfos.Add(info);
                    info.currentStar = this.GetCurrentStar(info);
                    info.maxStar = this.GetMaxStar(info);
                    shownGroupIds.Add(info.group_id);
                }
            }
        }
        return shownInfos;
    }

    /// <summary>
    /// Returns the first character row whose ID matches, or null for a null or empty id. An id with
    /// no match makes the [0] index throw, since this lookup has no catch.
    /// </summary>
    public CharacterInfo GetCharacterInfo(string characterId)
    {
        if (!string.IsNullOrEmpty(characterId))
        {
            return this.GetCharacterInfos().Where<CharacterInfo>(characterInfo => characterId.Equals(characterInfo.ID)).ToList<CharacterInfo>()[0];
        }
        return null;
    }

    public List<CharacterInfo> GetCharacterInfos()
    {
        return this.SelectAll<CharacterInfo>();
    }

    /// <summary>
    /// Looks up four fixed chest rows in that order. A missing row adds null to the list, because
    /// GetItemInfo returns null for it.
    /// </summary>
    public List<ItemInfo> GetChestItemInfo()
    {
        char[] separator = new char[] { ',' };
        string[] chestIds = "Chest_01,Chest_02,Chest_03,Chest_04".Split(separator);
        List<ItemInfo> list = new List<ItemInfo>();
        for (int i = 0; i < chestIds.Length; i++)
        {
            list.Add(this.GetItemInfo(chestIds[i]));
        }
        return list;
    }

    /// <summary>
    /// Returns the item rows with the four collection ids in table order, or null if the query
    /// throws.
    /// </summary>
    public List<ItemInfo> GetCollectionRoll()
    {
        try
        {
            return this.SelectAll<ItemInfo>().Where<ItemInfo>(info => ("collection01".Equals(info.ID) || "collection02".Equals(info.ID) || "collection03".Equals(info.ID)) || "collection04".Equals(info.ID)).ToList<ItemInfo>();
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Returns the currency row that the item is priced in, or null when the item itself is not
    /// found.
    /// </summary>
    public ItemInfo GetCostItemInfo(string id)
    {
        ItemInfo itemInfo = this.GetItemInfo(id);
        if (itemInfo != null)
        {
            return this.GetItemInfo(itemInfo.price);
        }
        return null;
    }

    /// <summary>
    /// Returns the 1-based position of the achievement within its group, in id order. If the id is
    /// not found among the group's rows, the result is the group size plus one.
    /// </summary>
    public int GetCurrentStar(AchievementInfo achievementInfo)
    {
        List<AchievementInfo> list = this.SelectAll<AchievementInfo>().OrderBy<AchievementInfo, string>(left => left.id).ToList<AchievementInfo>();
        int star = 1;
        List<AchievementInfo> groupInfos = list.Where<AchievementInfo>(info => info.group_id.Equals(achievementInfo.group_id)).ToList<AchievementInfo>();
        for (int i = 0; i < groupInfos.Count; i++)
        {
            if (groupInfos[i].id.Equals(achievementInfo.id))
            {
                return star;
            }
            star++;
        }
        return star;
    }

    /// <summary>
    /// Generic lookup by DataId in the table for TDataItem. A null or empty id gives null, and a
    /// miss also gives null because the exception from the [0] index is caught.
    /// </summary>
    public TDataItem GetDataItem<TDataItem>(string dataId) 
        where TDataItem : class, IDataItem<string>
    {
        try
        {
            if (!string.IsNullOrEmpty(dataId))
            {
                return this.SelectAll<TDataItem>().Where<TDataItem>(dataItem => dataId.Equals(dataItem.DataId)).ToList<TDataItem>()[0];
            }
        }
        catch (Exception)
        {
        }
        return default(TDataItem);
    }

    public IDataItem<string> GetDataItem(string dataId)
    {
        try
        {
            if (!string.IsNullOrEmpty(dataId))
            {
                char[] separator = new char[] { '_' };
                // The table type is the text before the first underscore in dataId, looked up in
                // the Jalrinor.Excel namespace.
                Type type = Type.GetType("Jalrinor.Excel." + dataId.Split(separator)[0]);
                // Any failure along this path, such as no type being found or the result not being
                // an IList, is logged by the catch below, and null is returned.
                var list = this.SelectAll(type) as System.Collections.IList;
                for (int i = 0; i < list.Count; i++)
                {
                    object row = list[i];
                    if (dataId.Equals(((IDataItem<string>)row).DataId))
                    {
                        return row as IDataItem<string>;
                    }
                }
            }
        }
        catch (Exception exception)
        {
            Log.E(exception.ToString());
        }
        return null;
    }

    protected override string GetDbName()
    {
        return DB_NAME;
    }

    /// <summary>
    /// Counts achievements that report done but have not yet been rewarded.
    /// </summary>
    public int GetDoneAchivementInfosCount()
    {
        int doneCount = 0;
        List<AchievementInfo> list = this.SelectAll<AchievementInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            AchievementInfo info = list[i];
            if (info.IsDone() && (!info.isRewarded))
            {
                doneCount++;
            }
        }
        return doneCount;
    }

    /// <summary>
    /// Maps one of the three icon constants to its localized description. Any other icon, including
    /// null, gives the empty string.
    /// </summary>
    public string GetEmotionStr(string icon)
    {
        string emotion = string.Empty;
        if (MONEY_ICON.Equals(icon))
        {
            return Localization.Get("money_d");
        }
        if (GOLD_ICON.Equals(icon))
        {
            return Localization.Get("gold_d");
        }
        if (ENERGY_ICON.Equals(icon))
        {
            return Localization.Get("energy_d");
        }
        return emotion;
    }

    public ItemInfo GetEnergyInfo()
    {
        return this.GetItemInfo(ID_ENERGY);
    }

    /// <summary>
    /// Returns the first MissionGroup row whose comma-separated mission_group list contains the
    /// given number, or null.
    /// </summary>
    public MissionGroup GetExtraMissionGroup(int missionGroup)
    {
        List<MissionGroup> list = this.GetExtraMissionGroups();
        for (int i = 0; i < list.Count; i++)
        {
            if (this.InMissionGroup(list[i], missionGroup))
            {
                return list[i];
            }
        }
        return null;
    }

    public List<MissionGroup> GetExtraMissionGroups()
    {
        return this.SelectAll<MissionGroup>();
    }

    public ItemInfo GetExtraSlot()
    {
        return this.GetItemInfo(ID_EXTRA_SLOT);
    }

    public ItemInfo GetFreeRoll()
    {
        return this.GetItemInfo(ID_FREE_ROLL);
    }

    public ItemInfo GetGoldRoll()
    {
        return this.GetItemInfo(ID_GOLD_ROLL);
    }

    /// <summary>
    /// The central row lookup used throughout this class. It reads the whole ItemInfo table and
    /// returns the first row whose ID matches. A null or empty id, a miss or any exception gives
    /// null, so callers that dereference the result without a check throw on a missing id.
    /// </summary>
    public ItemInfo GetItemInfo(string id)
    {
        try
        {
            if (!string.IsNullOrEmpty(id))
            {
                return this.SelectAll<ItemInfo>().Where<ItemInfo>(info => id.Equals(info.ID)).ToList<ItemInfo>()[0];
            }
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Returns the Levelup row before the current level. Level 3 reads index 1, and levels 0, 1 and
    /// 2 all read index 0.
    /// </summary>
    public Levelup GetLastLevelup()
    {
        return this.SelectAll<Levelup>()[Mathf.Max((Singleton<GameContext>.Instance.player_level - 2), 0)];
    }

    /// <summary>
    /// Returns the mission just before id in table order. It returns null when id is the first
    /// mission or is absent. It goes through GetMissionInfos, so the unlock pass runs too.
    /// </summary>
    public MissionInfo GetLastMissionInfo(string id)
    {
        MissionInfo previousMission = null;
        List<MissionInfo> missionInfos = this.GetMissionInfos();
        for (int i = 0; i < missionInfos.Count; i++)
        {
            MissionInfo mission = missionInfos[i];
            if (mission.ID.Equals(id))
            {
                return previousMission;
            }
            previousMission = mission;
        }
        return null;
    }

    /// <summary>
    /// Scans from the end, so the highest-indexed available mission decides. With none available
    /// the result is 0, the same as for group 1.
    /// </summary>
    public int GetLatestMissionGroup()
    {
        List<MissionInfo> missionInfos = this.GetMissionInfos();
        for (int i = missionInfos.Count - 1; i >= 0; i--)
        {
            MissionInfo info = missionInfos[i];
            if (info.IsAvailable())
            {
                // mission_group counts from 1, the page from 0: group 2 gives page 1.
                return info.mission_group - 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Row of the current level: level 3 reads index 2, and level 0 or 1 reads index 0.
    /// </summary>
    public Levelup GetLevelup()
    {
        return this.SelectAll<Levelup>()[Mathf.Max((Singleton<GameContext>.Instance.player_level - 1), 0)];
    }

    /// <summary>
    /// Counts the achievements sharing the given group_id. The sort has no effect on the count.
    /// </summary>
    public int GetMaxStar(AchievementInfo achievementInfo)
    {
        return (int)this.SelectAll<AchievementInfo>().OrderBy<AchievementInfo, string>(left => left.id).ToList<AchievementInfo>().Where<AchievementInfo>(info => info.group_id.Equals(achievementInfo.group_id)).LongCount<AchievementInfo>();
    }

    /// <summary>
    /// Maps rank to an icon in bands. Ranks 0–9, 10–49, 50–99, 100–299 and 300–499 get _06 down to
    /// _02. Ranks of 500 and above, and negative ranks, fall through to _01. Example: rank 120
    /// gives _03.
    /// </summary>
    public static string GetMilitaryIcon(long rank)
    {
        if ((rank >= 0) && (rank <= 9))
        {
            return "UI/weapons.militaryrank_06";
        }
        if ((rank > 9) && (rank <= 49))
        {
            return "UI/weapons.militaryrank_05";
        }
        if ((rank > 49) && (rank <= 99))
        {
            return "UI/weapons.militaryrank_04";
        }
        if ((rank > 99) && (rank <= 299))
        {
            return "UI/weapons.militaryrank_03";
        }
        if ((rank > 299) && (rank <= 499))
        {
            return "UI/weapons.militaryrank_02";
        }
        return "UI/weapons.militaryrank_01";
    }

    /// <summary>
    /// Uses the mission id stored in GameContext.tmp_current_mission.
    /// </summary>
    public List<AIInfo> GetMissionAIInfos()
    {
        return this.GetMissionAIInfos(Singleton<GameContext>.Instance.tmp_current_mission);
    }

    /// <summary>
    /// Returns the AI rows for the mission. For each row it resets generated, runs CalcAI and
    /// attaches the matching character row. These changes are made on the loaded objects, and this
    /// method does not save them. A null or empty mission id gives null.
    /// </summary>
    public List<AIInfo> GetMissionAIInfos(string missionId)
    {
        if (!string.IsNullOrEmpty(missionId))
        {
            List<AIInfo> list = this.SelectAll<AIInfo>().Where<AIInfo>(aiInfo => missionId.Equals(aiInfo.MissionInfo_ID)).ToList<AIInfo>();
            for (int i = 0; i < list.Count; i++)
            {
                AIInfo info = list[i];
                info.generated = false;
                info.CalcAI();
                info.characterInfo = this.GetCharacterInfo(info.character_id);
            }
            return list;
        }
        return null;
    }

    /// <summary>
    /// Returns the highest mission_group value, or 0 for an empty table. It reads through
    /// GetMissionInfos, so it can also unlock missions and rewrite st_mission_max.
    /// </summary>
    public int GetMissionGroupCount()
    {
        int maxGroup = 0;
        List<MissionInfo> missionInfos = this.GetMissionInfos();
        for (int i = 0; i < missionInfos.Count; i++)
        {
            MissionInfo info = missionInfos[i];
            if (info.mission_group > maxGroup)
            {
                maxGroup = info.mission_group;
            }
        }
        return maxGroup;
    }

    /// <summary>
    /// Besides returning every mission, this unlocks missions that now qualify, saving each one. It
    /// also writes st_mission_max.
    /// </summary>
    public List<MissionInfo> GetMissionInfos()
    {
        List<MissionInfo> list = this.SelectAll<MissionInfo>();
        int missionStarCount = this.GetMissionStarCount();
        MissionInfo previousMission = null;
        int missionMax = 1;
        for (int i = 0; i < list.Count; i++)
        {
            MissionInfo mission = list[i];
            // The first row dereferences previousMission while it is still null. mission unlocks
            // only when the star total reaches its star_limit and it starts a new mission group
            // compared with the previous row.
            if (((missionStarCount >= mission.star_limit) && mission.is_locked) && (mission.mission_group != previousMission.mission_group))
            {
                mission.is_locked = false;
                this.Update<MissionInfo>(mission);
            }
            previousMission = mission;
            // missionMax tracks the position of the last unlocked row, not a count. Rows unlocked
            // at indices 0, 1 and 4 give 5. It starts at 1, so with no unlocked rows the stored
            // value is 1.
            if (!mission.is_locked)
            {
                missionMax = i + 1;
            }
        }
        Singleton<GameContext>.Instance.st_mission_max = missionMax;
        return list;
    }

    /// <summary>
    /// Filters by group after running the same unlock pass.
    /// </summary>
    public List<MissionInfo> GetMissionInfos(int mission_group)
    {
        return this.GetMissionInfos().Where<MissionInfo>(mi => mi.mission_group == mission_group).ToList<MissionInfo>();
    }

    /// <summary>
    /// Sums finished tasks over missions read straight from the table, so no unlock pass runs.
    /// GetMissionInfos calls this before its loop, so one pass judges star_limit against the stars
    /// counted before that pass.
    /// </summary>
    public int GetMissionStarCount()
    {
        int starCount = 0;
        List<MissionInfo> list = this.SelectAll<MissionInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            starCount += list[i].GetFinishedTaskCount();
        }
        return starCount;
    }

    /// <summary>
    /// Returns the TaskInfo rows whose ID appears in the comma-separated tasks string, in table
    /// order rather than listed order. Empty tasks give null. Ids are compared exactly, so a space
    /// after a comma stops a match.
    /// </summary>
    public List<TaskInfo> GetMissionTaskInfos(MissionInfo missionInfo)
    {
        if (!string.IsNullOrEmpty(missionInfo.tasks))
        {
            char[] separator = new char[] { ',' };
            string[] taskInfoIds = missionInfo.tasks.Split(separator);
            return this.SelectAll<TaskInfo>().Where<TaskInfo>(taskInfo =>
            {
                for (int i = 0; i < taskInfoIds.Length; i++)
                {
                    if (taskInfoIds[i].Equals(taskInfo.ID))
                    {
                        return true;
                    }
                }
                return false;
            }).ToList<TaskInfo>();
        }
        return null;
    }

    /// <summary>
    /// Returns the first weapon within the player's level that is not owned and is flagged as a new
    /// unlock, or null.
    /// </summary>
    public WeaponInfo GetNewUnlock()
    {
        List<WeaponInfo> list = this.SelectAll<WeaponInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            WeaponInfo info = list[i];
            if (info.limit_level <= Singleton<GameContext>.Instance.player_level)
            {
                if ((!info.isOwned) && info.isNewUnlock)
                {
                    return info;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// For the last mission the index is capped, so that same mission is returned. An unknown id
    /// gives null.
    /// </summary>
    public MissionInfo GetNextMissionInfo(string id)
    {
        List<MissionInfo> missionInfos = this.GetMissionInfos();
        for (int i = 0; i < missionInfos.Count; i++)
        {
            MissionInfo info = missionInfos[i];
            if (info.ID.Equals(id))
            {
                return missionInfos[Mathf.Min((i + 1), (missionInfos.Count - 1))];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first unowned weapon in table order that shares a type with an equipped weapon
    /// and has more power than that weapon. If an equipped id has no row, weapon1 or weapon2 is
    /// null, and reaching an unowned weapon then throws.
    /// </summary>
    public WeaponInfo GetNotOwnedWeapon()
    {
        List<WeaponInfo> weaponInfos = this.GetWeaponInfos();
        WeaponInfo weapon1 = this.Weapon1();
        WeaponInfo weapon2 = this.Weapon2();
        for (int i = 0; i < weaponInfos.Count; i++)
        {
            WeaponInfo weapon = weaponInfos[i];
            if (!weapon.isOwned)
            {
                if ((weapon.type == weapon1.type) && (weapon.power > weapon1.power))
                {
                    return weapon;
                }
                if ((weapon.type == weapon2.type) && (weapon.power > weapon2.power))
                {
                    return weapon;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Counts weapons flagged isOwned. The buy and unlock methods store this value in
    /// st_weapon_owned after each success.
    /// </summary>
    public int GetOwnedWeaponCount()
    {
        int ownedCount = 0;
        List<WeaponInfo> list = this.SelectAll<WeaponInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            WeaponInfo info = list[i];
            if (info.isOwned)
            {
                ownedCount++;
            }
        }
        return ownedCount;
    }

    /// <summary>
    /// Collects up to three available missions that drop id in any of their three drop slots. It
    /// scans from the last mission backwards, so later missions come first. The size check runs
    /// before each row, so the list stops at three.
    /// </summary>
    public List<MissionInfo> GetPartFragMission(string id)
    {
        List<MissionInfo> missionInfos = this.GetMissionInfos();
        List<MissionInfo> droppingMissions = new List<MissionInfo>();
        for (int i = missionInfos.Count - 1; i >= 0; i--)
        {
            if (droppingMissions.Count >= 3)
            {
                return droppingMissions;
            }
            MissionInfo info = missionInfos[i];
            if (info.IsAvailable())
            {
                if ((info.drop_item1.Equals(id) || info.drop_item2.Equals(id)) || info.drop_item3.Equals(id))
                {
                    droppingMissions.Add(info);
                }
            }
        }
        return droppingMissions;
    }

    public ItemInfo GetRandomSkill()
    {
        return this.GetItemInfo(ID_RANDOM);
    }

    /// <summary>
    /// Returns every reward row with the given key, or null for a null or empty key.
    /// </summary>
    public List<RewardInfo> GetRewardInfos(string rewardKey)
    {
        if (!string.IsNullOrEmpty(rewardKey))
        {
            return this.SelectAll<RewardInfo>().Where<RewardInfo>(rewardInfo => rewardKey.Equals(rewardInfo.key)).ToList<RewardInfo>();
        }
        return null;
    }

    /// <summary>
    /// Looks up three fixed package rows in order. A missing one adds null.
    /// </summary>
    public List<ItemInfo> GetShopItemInfo()
    {
        char[] separator = new char[] { ',' };
        string[] packageIds = "Package_01,Package_02,Package_03".Split(separator);
        List<ItemInfo> list = new List<ItemInfo>();
        for (int i = 0; i < packageIds.Length; i++)
        {
            list.Add(this.GetItemInfo(packageIds[i]));
        }
        return list;
    }

    /// <summary>
    /// Unlike the other lookups, this calls Equals on the row's ID, so a row with a null ID throws
    /// inside the query. The catch turns that, and any miss, into null.
    /// </summary>
    public SkillInfo GetSkillInfo(string id)
    {
        try
        {
            if (!string.IsNullOrEmpty(id))
            {
                return this.SelectAll<SkillInfo>().Where<SkillInfo>(info => info.ID.Equals(id)).ToList<SkillInfo>()[0];
            }
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Returns the first weapon flagged isSpecialSale, or null.
    /// </summary>
    public WeaponInfo GetSpecialSaleWeapon()
    {
        List<WeaponInfo> weaponInfos = this.GetWeaponInfos();
        for (int i = 0; i < weaponInfos.Count; i++)
        {
            WeaponInfo info = weaponInfos[i];
            if (info.isSpecialSale)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Walks the missions before currentMission and returns the support weapon of the first earlier
    /// mission whose weapon is not on special sale, not already special-sold and not owned. It
    /// returns null when none qualifies. If currentMission's ID is absent, every mission is
    /// scanned.
    /// </summary>
    public WeaponInfo GetTriedWeaponInfo(MissionInfo currentMission)
    {
        WeaponInfo triedWeapon = null;
        List<MissionInfo> missionInfos = this.GetMissionInfos();
        for (int i = 0; i < missionInfos.Count; i++)
        {
            MissionInfo mission = missionInfos[i];
            if (mission.ID.Equals(currentMission.ID))
            {
                return triedWeapon;
            }
            if (!string.IsNullOrEmpty(mission.support))
            {
                WeaponInfo supportWeapon = this.GetWeaponInfo(mission.support);
                if (((supportWeapon != null) && !supportWeapon.isSpecialSale) && (!supportWeapon.isSpecialSaled && !supportWeapon.isOwned))
                {
                    return supportWeapon;
                }
            }
        }
        return triedWeapon;
    }

    /// <summary>
    /// Same lookup pattern as GetItemInfo, over the weapon table.
    /// </summary>
    public WeaponInfo GetWeaponInfo(string id)
    {
        try
        {
            if (!string.IsNullOrEmpty(id))
            {
                return this.SelectAll<WeaponInfo>().Where<WeaponInfo>(info => id.Equals(info.ID)).ToList<WeaponInfo>()[0];
            }
        }
        catch (Exception)
        {
        }
        return null;
    }

    public List<WeaponInfo> GetWeaponInfos()
    {
        return this.SelectAll<WeaponInfo>();
    }

    /// <summary>
    /// Weapons whose type equals the given one, or null if the query throws.
    /// </summary>
    public List<WeaponInfo> GetWeaponInfos(int type)
    {
        try
        {
            return this.SelectAll<WeaponInfo>().Where<WeaponInfo>(info => type.Equals(info.type)).ToList<WeaponInfo>();
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Same filter using weaponInfo's type. A null weaponInfo gives null.
    /// </summary>
    public List<WeaponInfo> GetWeaponInfos(WeaponInfo weaponInfo)
    {
        try
        {
            if (weaponInfo != null)
            {
                return this.SelectAll<WeaponInfo>().Where<WeaponInfo>(info => weaponInfo.type.Equals(info.type)).ToList<WeaponInfo>();
            }
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Parses each comma-separated entry of the group's mission_group text and returns true on the
    /// first entry equal to missionGroupIndex. For example, "3,4" matches 4. A non-numeric entry
    /// makes int.Parse throw, because there is no catch here.
    /// </summary>
    private bool InMissionGroup(MissionGroup missionGroup, int missionGroupIndex)
    {
        char[] separator = new char[] { ',' };
        string[] groupIndices = missionGroup.mission_group.Split(separator);
        for (int i = 0; i < groupIndices.Length; i++)
        {
            if (int.Parse(groupIndices[i]) == missionGroupIndex)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsCollectionsAvailable()
    {
        List<CollectionInfo> list = this.SelectAll<CollectionInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].IsAvailable())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The first MissionGroup that lists the number decides the result through isDownloaded. A
    /// number that no group lists gives false.
    /// </summary>
    public bool IsDownloaded(int missionGroup)
    {
        List<MissionGroup> extraMissionGroups = this.GetExtraMissionGroups();
        for (int i = 0; i < extraMissionGroups.Count; i++)
        {
            if (this.InMissionGroup(extraMissionGroups[i], missionGroup))
            {
                return extraMissionGroups[i].isDownloaded();
            }
        }
        return false;
    }

    /// <summary>
    /// True whenever any extra group lists the number, whatever its download state.
    /// </summary>
    public bool IsNeedDownload(int missionGroup)
    {
        List<MissionGroup> extraMissionGroups = this.GetExtraMissionGroups();
        for (int i = 0; i < extraMissionGroups.Count; i++)
        {
            if (this.InMissionGroup(extraMissionGroups[i], missionGroup))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Finds the first row whose running total exceeds player_exp, then sets player_level to that
    /// row's position and player_exp to that total. HP and the energy cap come from the next row,
    /// clamped to the last row. Example with rows of 100, 150 and 200 and player_exp 120: the
    /// second row matches, so level becomes 2, exp becomes 250, and hp and energy come from the
    /// third row.
    /// </summary>
    public void LevelUp()
    {
        List<Levelup> list = this.SelectAll<Levelup>();
        int player_exp = Singleton<GameContext>.Instance.player_exp;
        int cumulativeExp = 0;
        for (int i = 0; i < list.Count; i++)
        {
            Levelup levelup = list[i];
            this.currentExpStep = cumulativeExp;
            cumulativeExp += levelup.exp;
            this.nextExpStep = cumulativeExp;
            // Uses < instead of CalcPlayerInfo's <=, so exp exactly at a boundary moves to the
            // next row. With exp 100, the first row's total of 100 does not match.
            if (player_exp < cumulativeExp)
            {
                levelup = list[Mathf.Min((i + 1), (list.Count - 1))];
                Singleton<GameContext>.Instance.player_level = i + 1;
                Singleton<GameContext>.Instance.player_hp = levelup.hp;
                Singleton<GameContext>.Instance.player_exp = cumulativeExp;
                ItemInfo energyInfo = Instance.GetEnergyInfo();
                energyInfo.count_limit = levelup.energy;
                this.UpdateItemInfo(TYPE_INNER, energyInfo, 0);
                break;
            }
        }
    }

    /// <summary>
    /// Returns the shared ShooterGenerator, creating it without GetGenerateInfos if
    /// WorkaroundNewGenerator has not already made it.
    /// </summary>
    protected override Generator NewGenerator()
    {
        if (sGenerator == null)
        {
            sGenerator = new ShooterGenerator();
        }
        return sGenerator;
    }

    /// <summary>
    /// Runs Init on every mission, achievement and weapon row, then recomputes player level, HP and
    /// the energy cap from experience. Missions are read through GetMissionInfos, so the unlock
    /// pass and the st_mission_max update happen first.
    /// </summary>
    public void Prepare()
    {
        List<MissionInfo> missionInfos = this.GetMissionInfos();
        for (int i = 0; i < missionInfos.Count; i++)
        {
            missionInfos[i].Init();
        }
        List<AchievementInfo> achievementInfos = this.SelectAll<AchievementInfo>();
        for (int j = 0; j < achievementInfos.Count; j++)
        {
            achievementInfos[j].Init();
        }
        List<WeaponInfo> weaponInfos = this.SelectAll<WeaponInfo>();
        for (int k = 0; k < weaponInfos.Count; k++)
        {
            weaponInfos[k].Init();
        }
        this.CalcPlayerInfo();
    }

    public SkillInfo RandomBuySkill()
    {
        try
        {
            // Range(0f, 2.9f) truncates to 0, 1 or 2, so one of the first three skill rows is
            // picked. With fewer rows the index can be out of range, and the catch returns null.
            return this.SelectAll<SkillInfo>()[(int)UnityEngine.Random.Range(0f, 2.9f)];
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Chooses the skill pool from the playing scene's mission. One specific mission id, or type 2,
    /// restricts the pool to skills with level above 0. Type 5 restricts it to levels 0 or 2.
    /// Anything else, including no mission, uses every skill.
    /// </summary>
    public SkillInfo RandomSkill()
    {
        PlayingSceneParam sceneParam = ShooterSceneParam.GetSceneParam<PlayingSceneParam>("ShooterPlaying");
        if ((sceneParam.missionInfo != null) && (sceneParam.missionInfo.ID.Equals("MissionInfo_02") || sceneParam.missionInfo.type == 2))
        {
            return this.RandomSkill(this.SelectAll<SkillInfo>().Where<SkillInfo>(s => s.level > 0).ToList<SkillInfo>());
        }
        if ((sceneParam.missionInfo != null) && (sceneParam.missionInfo.type == 5))
        {
            return this.RandomSkill(this.SelectAll<SkillInfo>().Where<SkillInfo>(s => (s.level == 0 || s.level == 2)).ToList<SkillInfo>());
        }
        return this.RandomSkill(this.SelectAll<SkillInfo>());
    }

    /// <summary>
    /// Weighted pick: sums the weights, rolls an integer in [0, total), and returns the first
    /// positive-weight skill whose running sum reaches the roll. Example: weights 5, 0 and 3 give
    /// total 8. Rolls 0–5 pick the first, and rolls 6–7 pick the third. An empty list or a zero
    /// total rolls 0, finds nothing and returns null.
    /// </summary>
    public SkillInfo RandomSkill(List<SkillInfo> skillInfos)
    {
        try
        {
            this.totalWeight = 0;
            for (int i = 0; i < skillInfos.Count; i++)
            {
                this.totalWeight += skillInfos[i].weight;
            }
            int roll = UnityEngine.Random.Range(0, this.totalWeight);
            int cumulativeWeight = 0;
            for (int j = 0; j < skillInfos.Count; j++)
            {
                int weight = skillInfos[j].weight;
                if (weight > 0)
                {
                    cumulativeWeight += weight;
                    if (cumulativeWeight >= roll)
                    {
                        return skillInfos[j];
                    }
                }
            }
            return null;
        }
        catch (Exception)
        {
        }
        return null;
    }

    /// <summary>
    /// Draws rewards by weight and grants them. The sample value on the first row sets the mode. A
    /// positive value draws that many times with replacement, a negative value draws its magnitude
    /// without replacement, and zero draws nothing. The whole draw repeats rewardCount times, and
    /// reading the first row throws on an empty list.
    /// </summary>
    public List<RewardInfo> Reward(List<RewardInfo> rewardInfos, int rewardCount = 1, bool limit = true)
    {
        List<RewardInfo> list = new List<RewardInfo>();
        int totalWeight = 0;
        for (int i = 0; i < rewardInfos.Count; i++)
        {
            totalWeight += rewardInfos[i].weight;
        }
        for (int j = 0; j < rewardCount; j++)
        {
            int remainingWeight = totalWeight;
            int sample = rewardInfos[0].sample;
            if (sample > 0)
            {
                for (int k = 0; k < sample; k++)
                {
                    // Forward scan: the roll is compared with each weight and reduced by it until
                    // it fits. With weights 4 and 6 (total 10), rolls 0–4 give the first entry,
                    // and rolls 5–9 give the second, since 5 minus 4 leaves 1, which is no more
                    // than 6.
                    int roll = UnityEngine.Random.Range(0, remainingWeight);
                    for (int m = 0; m < rewardInfos.Count; m++)
                    {
                        RewardInfo item = rewardInfos[m];
                        if (item.weight >= roll)
                        {
                            list.Add(item);
                            break;
                        }
                        roll -= item.weight;
                    }
                }
                continue;
            }
            if (sample < 0)
            {
                for (int n = 0; n > sample; n--)
                {
                    int roll = UnityEngine.Random.Range(0, remainingWeight);
                    // Scans from the last entry toward the first, reducing the roll the same way.
                    for (int index = rewardInfos.Count - 1; index >= 0; index--)
                    {
                        RewardInfo item = rewardInfos[index];
                        if (item.weight >= roll)
                        {
                            list.Add(item);
                            // This removes the entry from the caller's list. A list passed in
                            // directly is mutated. remainingWeight shrinks by the same weight, so later
                            // rolls stay within the remaining total.
                            rewardInfos.Remove(item);
                            remainingWeight -= item.weight;
                            break;
                        }
                        roll -= item.weight;
                    }
                }
            }
        }
        for (int index = 0; index < list.Count; index++)
        {
            RewardInfo item = list[index];
            // Unity's integer Range excludes max, so min 1 and max 3 grant 1 or 2. An entry drawn
            // twice is granted twice. Both list slots hold the same object, so it keeps only the
            // last rewardCount. The "Buy" type keeps gold and money gains out of income logging.
            item.rewardCount = UnityEngine.Random.Range(item.min, item.max);
            this.UpdateItemInfo("Buy", item.ItemInfo_ID, item.rewardCount, true, limit);
        }
        return list;
    }

    /// <summary>
    /// Looks up the rows for the key and draws from them. A null or empty key passes null to the
    /// list overload.
    /// </summary>
    public List<RewardInfo> Reward(string rewardKey, int rewardCount = 1, bool limit = true)
    {
        return this.Reward(this.GetRewardInfos(rewardKey), rewardCount, limit);
    }

    /// <summary>
    /// Completes one task: the first mission in table order with an incomplete task has its lowest
    /// incomplete task set, is unlocked and is saved. If every task is complete, nothing changes.
    /// </summary>
    public void StarUp()
    {
        List<MissionInfo> list = this.SelectAll<MissionInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            MissionInfo item = list[i];
            if (!item.isTask1Complete)
            {
                item.isTask1Complete = true;
                item.is_locked = false;
                this.Update<MissionInfo>(item);
                break;
            }
            if (!item.isTask2Complete)
            {
                item.isTask2Complete = true;
                item.is_locked = false;
                this.Update<MissionInfo>(item);
                break;
            }
            if (!item.isTask3Complete)
            {
                item.isTask3Complete = true;
                item.is_locked = false;
                this.Update<MissionInfo>(item);
                break;
            }
        }
    }

    /// <summary>
    /// Takes a zero-based page number: group 0 unlocks every mission with mission_group 1.
    /// </summary>
    public void UnlockMissionGroup(int group)
    {
        List<MissionInfo> list = this.SelectAll<MissionInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            MissionInfo item = list[i];
            if (item.mission_group == (group + 1))
            {
                item.is_locked = false;
                this.Update<MissionInfo>(item);
            }
        }
    }

    /// <summary>
    /// Pays the weapon's unlock price in the item named by limit_price_type. On success it sets the
    /// weapon's item row to one unit, flags limit_unlocked and refreshes the weapon stats.
    /// </summary>
    public void UnlockWeaponInfo(WeaponInfo weaponInfo, Action<ItemInfo> onSuccess, Action<ItemInfo> onFailed)
    {
        Singleton<GameContext>.Instance.tmp_open_type = weaponInfo.ID;
        Singleton<GameContext>.Instance.tmp_buy_type = weaponInfo.ID;
        ItemInfo priceItemInfo = this.GetItemInfo(weaponInfo.limit_price_type);
        ItemInfo itemInfo = this.GetItemInfo(weaponInfo.ID);
        int limit_price_count = weaponInfo.limit_price_count;
        if (priceItemInfo.count >= limit_price_count)
        {
            // Sets the count to exactly 1 rather than adding, then saves it with a zero delta.
            itemInfo.count = 1;
            this.UpdateItemInfo(TYPE_UNLOCK, priceItemInfo, -limit_price_count);
            this.UpdateItemInfo(TYPE_UNLOCK, itemInfo, 0);
            weaponInfo.limit_unlocked = true;
            this.Update<WeaponInfo>(weaponInfo);
            if (onSuccess != null)
            {
                onSuccess(itemInfo);
            }
            Singleton<GameContext>.Instance.st_weapon_owned = this.GetOwnedWeaponCount();
            Singleton<GameContext>.Instance.st_weapon_purchased = Singleton<GameContext>.Instance.st_weapon_purchased + 1;
        }
        else
        {
            // Only price is filled on the placeholder here, where BuySpecial also sets ID. The
            // event is posted before onFailed runs, the reverse of the other buy methods.
            ItemInfo missingCurrency = new ItemInfo();
            missingCurrency.price = weaponInfo.limit_price_type;
            EventManager.Instance.Post<ItemInfoEvent>(new ItemInfoEvent(missingCurrency, ItemInfoEvent.Type.NotEnough));
            if (onFailed != null)
            {
                onFailed(itemInfo);
            }
        }
    }

    /// <summary>
    /// Resolves the id first. An id with no row passes null on to the ItemInfo overload.
    /// </summary>
    public void UpdateItemInfo(string updateType, string id, int count, bool notify = true, bool limit = true)
    {
        ItemInfo itemInfo = this.GetItemInfo(id);
        this.UpdateItemInfo(updateType, itemInfo, count, notify, limit);
    }

    /// <summary>
    /// Only the id medal_num changes anything. It adds amount to an integer kept in PlayerPrefs
    /// rather than the database, and a negative amount subtracts with no floor.
    /// </summary>
    public void Updatemedal(string id, int amount)
    {
        if ("medal_num".Equals(id))
        {
            int medals = PlayerPrefs.GetInt("Self_medal", 0);
            medals += amount;
            PlayerPrefs.SetInt("Self_medal", medals);
        }
    }

    /// <summary>
    /// Applies a delta to an item and saves it. With notify, it also posts the ItemInfo through
    /// EventManager and logs gold or money movement. A zero delta saves and posts but logs nothing.
    /// </summary>
    public void UpdateItemInfo(string updateType, ItemInfo itemInfo, int count = 0, bool notify = true, bool limit = true)
    {
        if (limit)
        {
            // With limit, the result is clamped to 0..count_limit: count 95 with limit 100 and +10
            // gives 100, and count 3 with -5 gives 0. Without limit, the delta is added as is, so
            // a count can pass its cap or drop below zero.
            itemInfo.count = Mathf.Max(0, Mathf.Min(itemInfo.count_limit, itemInfo.count + count));
        }
        else
        {
            itemInfo.count += count;
        }
        this.Update<ItemInfo>(itemInfo);
        if (notify)
        {
            EventManager.Instance.Post<ItemInfo>(itemInfo);
            if (itemInfo.ID.Equals(ID_GOLD))
            {
                // Positive deltas are logged as income under updateType unless the type is "Buy".
                // The logged amount is the requested delta, not the change left after clamping.
                if (count > 0)
                {
                    string incomeType = updateType;
                    if (((incomeType != null) && (incomeType == "Buy")))
                    {
                        return;
                    }
                    Singleton<FlurryLogger>.Instance.Golds_Out(updateType, count);
					return;
                }
                if (count < 0)
                {
                    // Negative deltas are logged as spending against tmp_buy_type, which the buy
                    // and unlock methods set, and then the buy type is cleared. The first such
                    // spend is also logged separately, once, guarded by first_golds_consume.
                    Singleton<FlurryLogger>.Instance.Golds_Consume(Singleton<GameContext>.Instance.tmp_buy_type, Singleton<GameContext>.Instance.st_install_day, Singleton<GameContext>.Instance.st_mission_max, -count);
                    if (!Singleton<GameContext>.Instance.first_golds_consume)
                    {
                        Singleton<GameContext>.Instance.first_golds_consume = true;
                        Singleton<FlurryLogger>.Instance.First_Golds_Consume(Singleton<GameContext>.Instance.tmp_buy_type, Singleton<GameContext>.Instance.st_install_day, Singleton<GameContext>.Instance.st_mission_max, -count);
                    }
                    Singleton<GameContext>.Instance.tmp_buy_type = string.Empty;
                }
                return;
            }
            // Same pattern as gold for the money item, with its own first-spend flag.
            if (itemInfo.ID.Equals(ID_MONEY))
            {
                if (count > 0)
                {
                    string incomeType = updateType;
                    if (((incomeType != null) && (incomeType == "Buy")))
                    {
                        return;
                    }
                    Singleton<FlurryLogger>.Instance.Bucks_Out(updateType, count);
                    return;
                }
                if (count < 0)
                {
                    Singleton<FlurryLogger>.Instance.Bucks_Consume(Singleton<GameContext>.Instance.tmp_buy_type, Singleton<GameContext>.Instance.st_install_day, Singleton<GameContext>.Instance.st_mission_max, -count);
                    if (!Singleton<GameContext>.Instance.first_bucks_consume)
                    {
                        Singleton<GameContext>.Instance.first_bucks_consume = true;
                        Singleton<FlurryLogger>.Instance.First_Bucks_Consume(Singleton<GameContext>.Instance.tmp_buy_type, Singleton<GameContext>.Instance.st_install_day, Singleton<GameContext>.Instance.st_mission_max, -count);
                    }
                    Singleton<GameContext>.Instance.tmp_buy_type = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Equipped weapon rows from GameContext ids. Each is null when its id is empty or has no row.
    /// </summary>
    public WeaponInfo Weapon1()
    {
        return this.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon1);
    }

    public WeaponInfo Weapon2()
    {
        return this.GetWeaponInfo(Singleton<GameContext>.Instance.player_weapon2);
    }

    /// <summary>
    /// Static creator that also calls GetGenerateInfos. If NewGenerator created the shared
    /// generator first, that call is not made here.
    /// </summary>
    public static Generator WorkaroundNewGenerator()
    {
        if (sGenerator == null)
        {
            sGenerator = new ShooterGenerator();
            sGenerator.GetGenerateInfos();
        }
        return sGenerator;
    }

    /// <summary>
    /// Creates the model on first access while holding sLock. CloseConnection resets the field, so
    /// the access after it builds another model.
    /// </summary>
    public static ShooterData Instance
    {
        get
        {
            lock (sLock)
            {
                if (sInstance == null)
                {
                    sInstance = new ShooterData();
                }
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Posted when a purchase or unlock lacks currency. itemInfo is the item itself in BuyItemInfo,
    /// or a placeholder carrying the currency id in BuySpecial and UnlockWeaponInfo.
    /// </summary>
    public class ItemInfoEvent
    {
        public ItemInfo itemInfo;
        public Type type;

        public ItemInfoEvent(ItemInfo itemInfo, Type type)
        {
            this.itemInfo = itemInfo;
            this.type = type;
        }

        /// <summary>
        /// NotEnough is the only value. Inside this class the name Type refers to this enum rather
        /// than System.Type.
        /// </summary>
        public enum Type
        {
            NotEnough
        }
    }

    public class RewardResult
    {
        public int count;
        public int index;
        public RewardInfo rewardInfo;
    }
}
