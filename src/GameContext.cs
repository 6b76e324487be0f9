/*
 * Holds game state as string-keyed values in two stores: in-memory dictionaries split by value
 * type, reached through GetKv and SetKv, and Unity PlayerPrefs, reached through GetKvPref and
 * SetKvPref, which keeps values between runs. Each write through either setter then calls three
 * listener lists for that key: typed listeners that get old and new values, object listeners that
 * get the same values boxed, and key listeners that get only the key and messages. The constructor
 * rewrites in-memory values every time it runs, but writes a PlayerPrefs default only when that
 * key is absent, so saved values survive. GetValue, GetMethodInfo and GetMethodName find the store
 * and type that hold a key by probing in a fixed order, then cache the answer per key. A separate
 * table maps keys to answer functions that Ask calls, and the named properties wrap single keys
 * for typed access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Jalrinor.Cs;

/// <summary>
/// Each key's property decides which store it uses: the ST_, SETTING_, TUTORIALS_, ADFREE and
/// FIRST_ keys and a few PLAYER_ keys go through PlayerPrefs, while OG_, TMP_, WEAPON_ and the
/// other PLAYER_ keys live only in this object's dictionaries and start again from the
/// constructor's values whenever a new instance is built.
/// </summary>
public class GameContext : Singleton<GameContext>
{
    public CombatantStateType playerState;
    /// <summary>
    /// Maps any key object to either a Func&lt;TResult&gt; or a Func&lt;TInput, TResult&gt;, so one
    /// key holds one kind or the other. Hashtable compares boxed keys with Equals, so an int 3 and
    /// a long 3 are two separate entries.
    /// </summary>
    protected Hashtable anwserFuncs = new Hashtable();
    /// <summary>
    /// Callbacks per key that receive only the key and the messages passed to a setter, never the
    /// values. GetKeyListeners creates each list on first lookup.
    /// </summary>
    protected Dictionary<string, List<Action<string, object[]>>> keyListeners = new Dictionary<string, List<Action<string, object[]>>>();
    /// <summary>
    /// Maps a System.Type to the Dictionary&lt;string, T&gt; for that type, so the same key text
    /// can hold, for example, an int and a string at once without the two clashing.
    /// </summary>
    protected Hashtable kvDictTable = new Hashtable();
    /// <summary>
    /// Maps a key to a single List&lt;Action&lt;string, T, T, object[]&gt;&gt;. The key does not
    /// include T, so a key holds listeners for one T at a time; GetListeners replaces the list when
    /// it is asked for with a different T.
    /// </summary>
    protected Hashtable kvListeners = new Hashtable();
    /// <summary>
    /// Getter that GetValue picked for each key. It is filled the first time a key is read and
    /// never cleared, so a key keeps its first resolution even if it is later stored under another
    /// type.
    /// </summary>
    protected Dictionary<string, Func<string, IComparable>> methodDict = new Dictionary<string, Func<string, IComparable>>();
    /// <summary>
    /// Cache for GetMethodInfo, filled only on its probe path. Keys that match a property name are
    /// looked up again on every call and are never stored here.
    /// </summary>
    protected Dictionary<string, MethodInfo> methodInfoDict = new Dictionary<string, MethodInfo>();
    /// <summary>
    /// Callbacks per key that receive the old and new values boxed to object, so one callback can
    /// watch a key whatever its value type is.
    /// </summary>
    protected Dictionary<string, List<Action<string, object, object, object[]>>> objListeners = new Dictionary<string, List<Action<string, object, object, object[]>>>();
    /// <summary>
    /// Cache of the text labels that GetMethodName builds. It is separate from methodInfoDict, so
    /// the two can resolve the same key at different times.
    /// </summary>
    protected Dictionary<string, string> methodNameDict = new Dictionary<string, string>();
    /// <summary>
    /// Static, so every instance shares this value, and it is not part of either key-value store or
    /// its listeners.
    /// </summary>
    public static float sCrosshairTime = 0.5f;
    /// <summary>
    /// Suffix that Prepare appends to build the per-group and per-character kill keys.
    /// </summary>
    public const string _KILLED = "_killed";
    /// <summary>
    /// Comma-separated identifiers held in one string; nothing in this class splits it.
    /// </summary>
    public const string shop_items = "Package_01,Package_02,Package_03";
    public const string chest_items = "Chest_01,Chest_02,Chest_03,Chest_04";
    public const string tips_6 = "Package of weapons and supplies are sold in the shop.";
    public const string txt_failed_hostage = "Hostage has been killed";
    public const string txt_failed_sniper = "Target has been escaped";
    public const string txt_failed_title = "Emergency Support";
    public const string txt_failed_title_2 = "Immediately Upgrade";
    public const string txt_failed_title_3 = "Try Advanced Weapons";
    public const string txt_failed_tnt = "Bomb was detonated";
    public const string txt_free_roll = "Free Daily Spin x{0}";
    /// <summary>
    /// The {0}, {1} and {2} slots use string.Format numbering. The bracketed tags such as [ff6100]
    /// ... [-] wrap part of the text and are kept as written.
    /// </summary>
    public const string txt_hard_mission_content = "Recommend Upgrade your {0} from {1} --> [ff6100]{2}[-]";
    public const string txt_hard_mission_negative = "Go Upgrade";
    public const string txt_hard_mission_positive = "Keep Moving";
    public const string txt_hard_mission_title = "Tough Mission";
    public const string txt_lottery_title = "Lottery Reward";
    public const string txt_machinegun = "Assault";
    public const string txt_main_hand = "Primary";
    public const string txt_need_upgrade_content = "Must upgrade your {0} from {1} --> [ff0000]{2}[-]";
    public const string txt_need_upgrade_positive = "Go Upgrade";
    public const string txt_need_upgrade_title = "Dangerous Mission";
    public const string txt_net_busy = "Ranking list in counting!";
    public const string txt_net_check = "Check your network";
    public const string txt_net_download_complete = "Download Complete";
    public const string txt_net_download_error = "Network connect failed!";
    public const string txt_net_error = "Connect server failed!";
    public const string txt_net_pvpshop_notenough = "Medal not enough";
    public const string txt_net_rename = "Name can not be null!";
    public const string txt_net_rename_long = "Limited 20 characters(only A-Z,0-9)";
    public const string txt_notify_content = "Would you like to receive notification when energe is full?";
    public const string txt_failed_content_2 = "Failed? Never mind!\nTry upgrade your weapons!";
    public const string txt_notify_negative = "NO";
    public const string txt_failed_content = "Failed? Never mind!\nTry to use {0} take revenge!";
    public const string txt_dailybonus = "Get Guns Or Gunparts for free by playing the game for 7 consecutive days!";
    public const string txt_energy_full = "Full Of Energy";
    public const string txt_failed_content_3 = "Failed? Never mind!\nAdvanced weapons sale in shop!";
    public const string tips_8 = "Upgrade weapons to increase weapon power and supplies damage.";
    public const string tips_9 = "You have one free lottery chance every 12 hours.";
    /// <summary>
    /// TMP_ keys are read and written only through GetKv/SetKv by the properties below, so the
    /// constructor reseeds them for each new instance.
    /// </summary>
    public const string TMP_AD = "tmp_ad";
    public const string TMP_BUY_TYPE = "tmp_buy_type";
    public const string TMP_COMBO_TIME_CURRENT = "tmp_combo_time_current";
    public const string TMP_COMBO_TIME_ONCE = "tmp_combo_time_once";
    public const string TMP_CURRENT_MISSION = "tmp_current_mission";
    public const string TMP_ENERGY_FREE = "tmp_energy_free";
    public const string TMP_EVENT_TRIGGER = "tmp_event_trigger";
    public const string TMP_FAILED = "tmp_failed";
    public const string TMP_FAILED_SHOWED = "tmp_failed_showed";
    public const string TMP_GAME_CASH = "tmp_game_cash";
    public const string TMP_GAME_DROP = "tmp_game_drop";
    public const string TMP_GAME_EXP = "tmp_game_exp";
    public const string TMP_OPEN_TYPE = "tmp_open_type";
    public const string TMP_PLAYED = "tmp_played";
    public const string TMP_TRIAL_WEAPON = "tmp_trial_weapon";
    /// <summary>
    /// TUTORIALS_ keys are boolean PlayerPrefs entries, written as the int 1 or 0 by SetKvPref.
    /// </summary>
    public const string TUTORIALS_ALL = "tutorials_all";
    public const string TUTORIALS_MISSION = "tutorials_mission";
    public const string TUTORIALS_PLAYING = "tutorials_playing";
    public const string TUTORIALS_PLAYING_GATLING = "tutorials_playing_gatling";
    public const string TUTORIALS_PLAYING_HOSTAGE = "tutorials_playing_hostage";
    public const string TUTORIALS_PLAYING_OILDRUM = "tutorials_playing_oildrum";
    public const string TUTORIALS_PLAYING_SNIPER = "tutorials_playing_sniper";
    public const string TUTORIALS_PLAYING_TNT = "tutorials_playing_tnt";
    public const string TUTORIALS_START = "tutorials_start";
    public const string TUTORIALS_UPGRADE = "tutorials_upgrade";
    public const string TMP_NOTIFY_SHOWED = "tmp_notify_showed";
    public const string txt_notify_positive = "YES";
    public const string txt_notify_title = "Notification";
    public const string txt_off_hand = "Secondary";
    public const string txt_tutorials_playing_fire = "Tap the button to fire!";
    public const string txt_tutorials_playing_move = "Grenade incoming!\nTap button to move!";
    public const string txt_tutorials_playing_reload = "Tap the button to\n refill bullet";
    public const string txt_tutorials_playing_skill = "Use heal pack when you injured";
    public const string txt_tutorials_playing_sniperaim = "Tap the button to zoom in\nand shoot the enemy";
    public const string txt_tutorials_playing_standup = "Tap to stand up!";
    public const string txt_tutorials_sniper_changeweapon = "Tap the button\nto switch your sniper rifle";
    public const string txt_tutorials_sniper_find = "Identify and kill a specific enemy.\nAimed at target, find the right one!";
    public const string txt_tutorials_sniper_find2 = "Touch & drag the screen\nto aim the another target";
    public const string txt_tutorials_sniper_openscope = "Tap the button to open scope";
    public const string txt_tutorials_sniper_wrong = "Tap the button to close scope\nand looking for target again";
    public const string txt_tutorials_tnt = "Warning: Kill the enemy before TNT explode!";
    public const string txt_tutorials_upgrade_attack = "Each weapon has 4 parts to upgrade";
    public const string txt_tutorials_playing_drag = "Touch & drag the screen \nto aim the target";
    /// <summary>
    /// OG_ keys are in-memory values that OgReset sets again before each play.
    /// </summary>
    public const string OG_TIME_LEFT = "og_time_left";
    public const string OG_TIME_LEFT_STR = "og_time_left_str";
    public const string OG_TIME_USED = "og_time_used";
    public const string OG_WIN = "og_win";
    public const string PLAYER_CAPACITY = "player_capacity";
    public const string PLAYER_EXP = "player_exp";
    public const string PLAYER_EXP_TMP = "player_exp_tmp";
    public const string PLAYER_EXPS = "player_exps";
    public const string PLAYER_HP = "player_hp";
    public const string PLAYER_HPS = "player_hps";
    public const string PLAYER_LEVEL = "player_level";
    public const string PLAYER_MONEY_TMP = "player_money_tmp";
    public const string PLAYER_NAME = "player_name";
    public const string PLAYER_SHIELD_COLD = "player_shield_cold";
    public const string PLAYER_SHIELD_DEF = "player_shield_def";
    public const string PLAYER_SHIELD_TIME = "player_shield_time";
    public const string PLAYER_SKILL_EXTRA = "player_skill_extra";
    public const string PLAYER_SKILL1 = "player_skill1";
    public const string PLAYER_SKILL1_EXTRA = "player_skill1_extra";
    public const string PLAYER_SKILL2 = "player_skill2";
    public const string PLAYER_SKILL2_EXTRA = "player_skill2_extra";
    public const string PLAYER_SKILL3 = "player_skill3";
    public const string PLAYER_SKILL3_EXTRA = "player_skill3_extra";
    public const string PLAYER_WEAPON1 = "player_weapon1";
    public const string PLAYER_WEAPON2 = "player_weapon2";
    public const string roll_collection = "RewardKey_05";
    public const int roll_collection_1_cost = 1;
    public const string OG_SNIPER_USED = "og_sniper_used";
    public const string OG_SHOT_COUNT = "og_shot_count";
    public const string OG_OILDRUM_KILLED = "og_oildrum_killed";
    public const string OG_HP_LEFT = "og_hp_left";
    public const string ADFREE = "adFree";
    public const float weapon_power_limit = 0.7f;
    public const int c_energy_interval = 10;
    public const string CARRIER_GEN = "carrier_gen";
    /// <summary>
    /// Prepare joins this with a two-digit index and the _KILLED suffix, e.g. index 7 gives
    /// "CharacterInfo07_killed".
    /// </summary>
    public const string CHARAC = "CharacterInfo";
    public const string FIRST_BUCKS_CONSUME = "first_bucks_consume";
    public const string FIRST_GOLDS_CONSUME = "first_golds_consume";
    /// <summary>
    /// Prepare joins this with an unpadded index and the _KILLED suffix, e.g. index 7 gives
    /// "group_7_killed".
    /// </summary>
    public const string GROUP_ = "group_";
    public const string roll_collection_1_id = "collection01";
    public const string OG_ASSAULT_USED = "og_assault_used";
    public const string OG_BOMBER_KILLED = "og_bomber_killed";
    public const string OG_BOMBER_USED = "og_bomber_used";
    public const string OG_CART = "og_cart";
    public const string OG_CART_CURRENT = "og_cart_current";
    public const string OG_COMBO_COUNT = "og_combo_count";
    public const string OG_COMBO_COUNT_MAX = "og_combo_count_max";
    public const string OG_ENEMY_COUNT = "og_enemy_count";
    public const string OG_ENEMY_KILLED = "og_enemy_killed";
    public const string OG_GRENADE_KILLED = "og_grenade_killed";
    public const string OG_GRENADE_USED = "og_grenade_used";
    public const string OG_HEAD_SHOT = "og_head_shot";
    public const string WEAPON_ACC_MAX = "weapon_acc_max";
    public const string WEAPON_ATT_MAX = "weapon_att_max";
    public const string WEAPON_CRI_MAX = "weapon_cri_max";
    public const string roll_collection_2_id = "collection02";
    public const int roll_collection_2_cost = 1;
    /// <summary>
    /// ST_ keys all go through PlayerPrefs. Most are ints; ST_NAME, ST_PR_ID, ST_PB_ID and
    /// ST_INSTALL_FIRST are strings, and ST_PURCHASE_BUCK_FIRST, ST_PURCHASE_GOLD_FIRST and
    /// ST_RATED are bools stored as 1 or 0.
    /// </summary>
    public const string ST_HEAL_INTIME = "st_heal_intime";
    public const string ST_INSTALL_DAY = "st_install_day";
    public const string ST_INSTALL_FIRST = "st_install_first";
    public const string ST_LOTTERY_SPIN = "st_lottery_spin";
    public const string ST_MISSION_COMPLETE = "st_mission_complete";
    public const string ST_MISSION_COMPLETE_ALL = "st_mission_complete_all";
    public const string ST_MISSION_MAX = "st_mission_max";
    public const string ST_NAME = "st_name";
    public const string ST_NOTPLAY_7 = "st_notplay_7";
    public const string ST_PB_ID = "st_pb_id";
    public const string ST_PR_ID = "st_pr_id";
    public const string ST_PURCHASE_BUCK_FIRST = "st_purchase_buck_first";
    public const string ST_PURCHASE_GOLD_FIRST = "st_purchase_gold_first";
    public const string ST_QUICK_DELIVERY = "st_quick_delivery";
    public const string WEAPON_RLD_MAX = "weapon_rld_max";
    public const string ST_GOLD_USED = "st_gold_used";
    public const string ST_GOLD_PURCHASED = "st_gold_purchased";
    public const string roll_collection_3_id = "collection03";
    public const int roll_collection_3_cost = 1;
    public const string roll_collection_4_id = "collection04";
    public const int roll_collection_4_cost = 1;
    public const string roll_free = "RewardKey_04";
    public const string roll_pay = "RewardKey_03";
    /// <summary>
    /// SETTING_CONTROLL is a float preference and the other SETTING_ keys are bools, so each must
    /// be read with the matching GetKvPref type argument.
    /// </summary>
    public const string SETTING_CONTROLL = "setting_controll";
    public const string SETTING_MOREGAMES = "setting_moregames";
    public const string SETTING_MUSIC = "setting_music";
    public const string SETTING_NOTIFICATION = "setting_notification";
    public const string SETTING_SHOP = "setting_shop";
    public const string SETTING_SOUND = "setting_sound";
    public const string ST_GOLD_PURCHASED_FIRST = "st_gold_purchased_first";
    public const string ST_BOMBER_KILL = "st_bomber_kill";
    public const string ST_CARDS_EXCHANGE = "st_cards_exchange";
    public const string ST_CASH_EARNED = "st_cash_earned";
    public const string ST_CASH_PURCHASED = "st_cash_purchased";
    public const string ST_CASH_PURCHASED_FIRST = "st_cash_purchased_first";
    public const string ST_CASH_USED = "st_cash_used";
    public const string ST_CHALLENG_COUNT = "st_challeng_count";
    public const string ST_COMBO_COUNT = "st_combo_count";
    public const string ST_COMBO_COUNT_MAX = "st_combo_count_max";
    public const string ST_CONTINUOUSLY_7 = "st_continuously_7";
    public const string ST_CRATE_OPEN = "st_crate_open";
    public const string ST_ENEMY_KILLED_TOTAL = "st_enemy_killed_total";
    public const string ST_FINISH_TOTOURIAL = "st_finish_totourial";
    public const string ST_GOLD_EARNED = "st_gold_earned";
    public const string ST_CARDS_COLLECT = "st_cards_collect";
    public const string ST_GRENADE_KILL = "st_grenade_kill";
    public const string ST_PVP_PLAY = "st_pvp_play";
    public const string ST_RATED = "st_rated";
    public const string ST_STAR_COUNT = "st_star_count";
    public const string ST_SUPPORT_PURCHASED = "st_support_purchased";
    public const string ST_SUPPORT_USED = "st_support_used";
    public const string ST_TIME_LEFT_MIN = "st_time_left_min";
    public const string ST_TIME_PLAYED = "st_time_played";
    public const string ST_WEAPON_OWNED = "st_weapon_owned";
    public const string ST_WEAPON_PURCHASED = "st_weapon_purchased";
    public const string ST_WEAPON_UPGRADE = "st_weapon_upgrade";
    public const string tips_1 = "Increase HP and energy limit by level up.";
    public const string tips_10 = "Use shield to reduce grenade and rpg damage in the gatlin mode.";
    public const string tips_2 = "Upgrade weapons and purchase supplies before missions.";
    public const string tips_3 = "Open crate can gain random gun fragments and weapon upgrade fragments.";
    public const string tips_4 = "The bomber can effectively against a wide range of the enemy.";
    public const string tips_5 = "Random effects can be obtained from random boosters.";
    public const string tips_7 = "Use cards to exchange free supplies and lottery spins.";
    public const string txt_rate_content = "Rate us 5 stars in GooglePlay";
    public const string txt_rate_positive = "Rate";
    public const string txt_rate_title = "Enjoy Our Game?";
    public const string txt_ok = "OK";
    public const string txt_tutorials_playing_crouch = "Tap the button to hide in the bunker";
    public const string txt_tutorials_operation = "We recommend you hold the device as shown";
    public const string txt_pvp_fragment = "More details in PVP Shop";
    public const string txt_pvp_lose = "You Lose!";
    public const string txt_pvp_name_length = "0-20 letters";
    public const string txt_pvp_name_limit = "a-zA-Z0-9";
    public const string txt_pvp_prize = "Weekly Prize Winner\n[00ff00]Rank:  #{0}[-]";
    public const string txt_pvp_win = "You Win!";
    public const string txt_receive = "RECEIVE";
    public const string txt_rewarded = "Rewarded";
    public const string txt_shop_package_suc = "Purchase Succeeded";
    public const string txt_tutorials_playing_changeweapon = "Tap the button to switch weapon\nand equip your sniper rifle";
    public const string txt_sniper = "Sniper";
    public const string txt_tap_to_open = "Tap To Open";
    public const string txt_tap_collect_reward = "COLLECT";
    public const string txt_trial_content = "Try this {0}!";
    public const string txt_trial_positive = "Start fight!";
    public const string txt_tutorials_gatling_done = "Well done! Kill them all!";
    public const string txt_tutorials_gatling_drag = "Touch & Drag the screen to move the camera";
    public const string txt_tutorials_gatling_fire = "Hold the button to fire!";
    public const string txt_tutorials_gatling_shield = "Grenade incoming!\nUse shield to reduce grenade and rpg damage";
    public const string txt_tutorials_granade_come = "Grenade incoming!";
    public const string txt_tutorials_hostage = "Warning: Do not hurt the hostage!";
    public const string txt_tutorials_mission_goto = "Click mission button\nto select a mission";
    public const string txt_tutorials_mission_level = "Select a mission!";
    public const string txt_tutorials_mission_random = "Try your luck to get unexpected effect";
    public const string txt_tutorials_mission_start = "Ready for the battle, Soldier!";
    public const string txt_tutorials_upgrade_back = "Damage upgraded, Go to mission!";
    public const string txt_tutorials_upgrade_goto = "Click WEAPONS button\nto check your weapon";
    public const string txt_tutorials_upgrade_levelup = "Upgrade each part to increase\nyour weapon damage";
    public const string txt_tutorials_welcome = "Welcome to Elite Killer!";
    public const string txt_unlock_content = "New Arrival!";
    public const string txt_unlock_positive = "CHECK";
    public const string txt_unlock_title = "UNLOCK NEW WEAPON";
    public const string txt_unlock_weapon_content = "Unlock at player [00ff00]LEVEL {0}[-], or get it immediately with {1}[00ff00]{2}[-].";
    public const string txt_unlock_weapon_negative = "Later";
    public const string txt_unlock_weapon_positive = "Buy It Now!";
    public const string txt_unlock_weapon_title = "EARLY UNLOCK";

    /// <summary>
    /// Field initialisers run before this body, so every dictionary already exists when SetKv is
    /// first called here. Each SetKv still walks the listener lists, which are empty at this point
    /// apart from what the lookups themselves create.
    /// </summary>
    public GameContext()
    {
        // In-memory per-play values always start at zero or false here; OgReset later puts some of
        // them at -1 instead.
        SetKv(OG_ASSAULT_USED, false);
        SetKv(OG_BOMBER_KILLED, 0);
        SetKv(OG_BOMBER_USED, 0);
        SetKv(OG_COMBO_COUNT, 0);
        SetKv(OG_COMBO_COUNT_MAX, 0);
        SetKv(OG_ENEMY_KILLED, 0);
        SetKv(OG_GRENADE_KILLED, 0);
        SetKv(OG_GRENADE_USED, 0);
        SetKv(OG_HEAD_SHOT, 0);
        SetKv(OG_HP_LEFT, 0f);
        SetKv(OG_OILDRUM_KILLED, 0);
        SetKv(OG_SHOT_COUNT, 0);
        SetKv(OG_SNIPER_USED, false);
        SetKv(OG_TIME_LEFT, 0);
        SetKv(OG_TIME_USED, 0);
        SetKv(OG_WIN, false);
        // PLAYER_CAPACITY lives in memory, so it returns to this value for every new instance
        // whatever was set before.
        SetKv(PLAYER_CAPACITY, 100);
        // Every PlayerPrefs key uses this guard: the default is written only when HasKey is false,
        // so values saved by an earlier run are kept. Without the guard each start would overwrite
        // saved progress and settings.
        if (!ContainsKvPref(PLAYER_EXP))
        {
            SetKvPref(PLAYER_EXP, 0);
        }
        SetKv(PLAYER_EXP_TMP, 0);
        // Six comma-separated numbers stored as one in-memory string; this class never splits or
        // checks it.
        SetKv(PLAYER_EXPS, "0,30,35,30,60,65");
        if (!ContainsKvPref(PLAYER_NAME))
        {
            SetKvPref(PLAYER_NAME, string.Empty);
        }
        if (!ContainsKvPref(PLAYER_HP))
        {
            SetKvPref(PLAYER_HP, 1000);
        }
        // Also six comma-separated numbers kept as one string, and likewise never parsed here.
        SetKv(PLAYER_HPS, "300,400,500,600,700,800");
        if (!ContainsKvPref(PLAYER_LEVEL))
        {
            SetKvPref(PLAYER_LEVEL, 0);
        }
        SetKv(PLAYER_MONEY_TMP, 0);
        // Skill identifiers are in-memory strings, so a changed skill returns to these names when
        // a new instance is built.
        SetKv(PLAYER_SKILL_EXTRA, "SkillInfo_06");
        SetKv(PLAYER_SKILL1, "SkillInfo_01");
        SetKv(PLAYER_SKILL1_EXTRA, 0);
        SetKv(PLAYER_SKILL2, "SkillInfo_02");
        SetKv(PLAYER_SKILL2_EXTRA, 0);
        SetKv(PLAYER_SKILL3, "SkillInfo_03");
        SetKv(PLAYER_SKILL3_EXTRA, 0);
        // The weapon choices persist, so after the first run these defaults are written only when
        // the key has been removed.
        if (!ContainsKvPref(PLAYER_WEAPON1))
        {
            SetKvPref(PLAYER_WEAPON1, "WeaponInfo_01");
        }
        if (!ContainsKvPref(PLAYER_WEAPON2))
        {
            SetKvPref(PLAYER_WEAPON2, "WeaponInfo_02");
        }
        // Shield timing and defence values are in-memory floats; the property getters fall back to
        // the same numbers if a key is absent.
        SetKv(PLAYER_SHIELD_TIME, 3f);
        SetKv(PLAYER_SHIELD_COLD, 15f);
        SetKv(PLAYER_SHIELD_DEF, 0.8f);
        // Stored with SetFloat, so it must be read with GetKvPref<float>; an int or bool read of
        // this key goes through GetInt instead.
        if (!ContainsKvPref(SETTING_CONTROLL))
        {
            SetKvPref(SETTING_CONTROLL, 0.5f);
        }
        if (!ContainsKvPref(SETTING_SHOP))
        {
            SetKvPref(SETTING_SHOP, true);
        }
        if (!ContainsKvPref(SETTING_MOREGAMES))
        {
            SetKvPref(SETTING_MOREGAMES, true);
        }
        if (!ContainsKvPref(SETTING_MUSIC))
        {
            SetKvPref(SETTING_MUSIC, true);
        }
        if (!ContainsKvPref(SETTING_NOTIFICATION))
        {
            SetKvPref(SETTING_NOTIFICATION, true);
        }
        if (!ContainsKvPref(SETTING_SOUND))
        {
            SetKvPref(SETTING_SOUND, true);
        }
        if (!ContainsKvPref(ST_BOMBER_KILL))
        {
            SetKvPref(ST_BOMBER_KILL, 0);
        }
        if (!ContainsKvPref(ST_CARDS_COLLECT))
        {
            SetKvPref(ST_CARDS_COLLECT, 0);
        }
        if (!ContainsKvPref(ST_CARDS_EXCHANGE))
        {
            SetKvPref(ST_CARDS_EXCHANGE, 0);
        }
        if (!ContainsKvPref(ST_CASH_EARNED))
        {
            SetKvPref(ST_CASH_EARNED, 0);
        }
        if (!ContainsKvPref(ST_CASH_PURCHASED))
        {
            SetKvPref(ST_CASH_PURCHASED, 0);
        }
        if (!ContainsKvPref(ST_CASH_PURCHASED_FIRST))
        {
            SetKvPref(ST_CASH_PURCHASED_FIRST, 0);
        }
        if (!ContainsKvPref(ST_CASH_USED))
        {
            SetKvPref(ST_CASH_USED, 0);
        }
        if (!ContainsKvPref(ST_CHALLENG_COUNT))
        {
            SetKvPref(ST_CHALLENG_COUNT, 0);
        }
        if (!ContainsKvPref(ST_COMBO_COUNT))
        {
            SetKvPref(ST_COMBO_COUNT, 0);
        }
        if (!ContainsKvPref(ST_COMBO_COUNT_MAX))
        {
            SetKvPref(ST_COMBO_COUNT_MAX, 0);
        }
        if (!ContainsKvPref(ST_CONTINUOUSLY_7))
        {
            SetKvPref(ST_CONTINUOUSLY_7, 0);
        }
        if (!ContainsKvPref(ST_ENEMY_KILLED_TOTAL))
        {
            SetKvPref(ST_ENEMY_KILLED_TOTAL, 0);
        }
        if (!ContainsKvPref(ST_FINISH_TOTOURIAL))
        {
            SetKvPref(ST_FINISH_TOTOURIAL, 0);
        }
        if (!ContainsKvPref(ST_GOLD_EARNED))
        {
            SetKvPref(ST_GOLD_EARNED, 0);
        }
        if (!ContainsKvPref(ST_GOLD_PURCHASED))
        {
            SetKvPref(ST_GOLD_PURCHASED, 0);
        }
        if (!ContainsKvPref(ST_GOLD_PURCHASED_FIRST))
        {
            SetKvPref(ST_GOLD_PURCHASED_FIRST, 0);
        }
        if (!ContainsKvPref(ST_GOLD_USED))
        {
            SetKvPref(ST_GOLD_USED, 0);
        }
        if (!ContainsKvPref(ST_GRENADE_KILL))
        {
            SetKvPref(ST_GRENADE_KILL, 0);
        }
        // The install-day counter starts at 1 rather than 0, and the property getter's fallback
        // uses the same value.
        if (!ContainsKvPref(ST_INSTALL_DAY))
        {
            SetKvPref(ST_INSTALL_DAY, 1);
        }
        if (!ContainsKvPref(ST_INSTALL_FIRST))
        {
            SetKvPref(ST_INSTALL_FIRST, string.Empty);
        }
        if (!ContainsKvPref(ST_HEAL_INTIME))
        {
            SetKvPref(ST_HEAL_INTIME, 0);
        }
        if (!ContainsKvPref(ST_MISSION_COMPLETE))
        {
            SetKvPref(ST_MISSION_COMPLETE, 0);
        }
        if (!ContainsKvPref(ST_MISSION_COMPLETE_ALL))
        {
            SetKvPref(ST_MISSION_COMPLETE_ALL, 0);
        }
        if (!ContainsKvPref(ST_MISSION_MAX))
        {
            SetKvPref(ST_MISSION_MAX, 0);
        }
        if (!ContainsKvPref(ST_NOTPLAY_7))
        {
            SetKvPref(ST_NOTPLAY_7, 0);
        }
        if (!ContainsKvPref(ST_PURCHASE_BUCK_FIRST))
        {
            // Bool preferences are written by SetKvPref as the ints 1 and 0; GetKvPref<bool>
            // treats only 1 as true.
            SetKvPref(ST_PURCHASE_BUCK_FIRST, false);
        }
        if (!ContainsKvPref(ST_PURCHASE_GOLD_FIRST))
        {
            SetKvPref(ST_PURCHASE_GOLD_FIRST, false);
        }
        if (!ContainsKvPref(ST_QUICK_DELIVERY))
        {
            SetKvPref(ST_QUICK_DELIVERY, 0);
        }
        if (!ContainsKvPref(ST_RATED))
        {
            SetKvPref(ST_RATED, false);
        }
        if (!ContainsKvPref(ST_STAR_COUNT))
        {
            SetKvPref(ST_STAR_COUNT, 0);
        }
        if (!ContainsKvPref(ST_SUPPORT_PURCHASED))
        {
            SetKvPref(ST_SUPPORT_PURCHASED, 0);
        }
        if (!ContainsKvPref(ST_SUPPORT_USED))
        {
            SetKvPref(ST_SUPPORT_USED, 0);
        }
        if (!ContainsKvPref(ST_TIME_LEFT_MIN))
        {
            SetKvPref(ST_TIME_LEFT_MIN, 0);
        }
        if (!ContainsKvPref(ST_TIME_PLAYED))
        {
            SetKvPref(ST_TIME_PLAYED, 0);
        }
        if (!ContainsKvPref(ST_WEAPON_OWNED))
        {
            // The owned-weapon count starts at 2, matching the fallback in the st_weapon_owned
            // getter.
            SetKvPref(ST_WEAPON_OWNED, 2);
        }
        if (!ContainsKvPref(ST_WEAPON_PURCHASED))
        {
            SetKvPref(ST_WEAPON_PURCHASED, 0);
        }
        if (!ContainsKvPref(ST_WEAPON_UPGRADE))
        {
            SetKvPref(ST_WEAPON_UPGRADE, 0);
        }
        if (!ContainsKvPref(ST_LOTTERY_SPIN))
        {
            SetKvPref(ST_LOTTERY_SPIN, 0);
        }
        if (!ContainsKvPref(ST_PVP_PLAY))
        {
            SetKvPref(ST_PVP_PLAY, 0);
        }
        if (!ContainsKvPref(ST_CRATE_OPEN))
        {
            SetKvPref(ST_CRATE_OPEN, 0);
        }
        if (!ContainsKvPref(ST_NAME))
        {
            SetKvPref(ST_NAME, string.Empty);
        }
        if (!ContainsKvPref(ST_PR_ID))
        {
            SetKvPref(ST_PR_ID, string.Empty);
        }
        if (!ContainsKvPref(ST_PB_ID))
        {
            SetKvPref(ST_PB_ID, string.Empty);
        }
        if (!ContainsKvPref(FIRST_BUCKS_CONSUME))
        {
            SetKvPref(FIRST_BUCKS_CONSUME, false);
        }
        if (!ContainsKvPref(FIRST_GOLDS_CONSUME))
        {
            SetKvPref(FIRST_GOLDS_CONSUME, false);
        }
        // Temporary values are seeded unconditionally: combo timers as floats, the mission
        // identifier as a string, and the cash, drop and exp values at 1f.
        SetKv(TMP_COMBO_TIME_CURRENT, 0f);
        SetKv(TMP_COMBO_TIME_ONCE, 6f);
        SetKv(TMP_CURRENT_MISSION, "MissionInfo_03");
        SetKv(TMP_ENERGY_FREE, false);
        SetKv(TMP_EVENT_TRIGGER, string.Empty);
        SetKv(TMP_FAILED, 0);
        // Starts true, and the tmp_failed_showed getter uses the same fallback.
        SetKv(TMP_FAILED_SHOWED, true);
        SetKv(TMP_GAME_CASH, 1f);
        SetKv(TMP_GAME_DROP, 1f);
        SetKv(TMP_GAME_EXP, 1f);
        SetKv(TMP_NOTIFY_SHOWED, false);
        SetKv(TMP_PLAYED, 0);
        SetKv(TMP_AD, false);
        SetKv(TMP_BUY_TYPE, string.Empty);
        SetKv(TMP_OPEN_TYPE, string.Empty);
        SetKv(TMP_TRIAL_WEAPON, string.Empty);
        if (!ContainsKvPref(TUTORIALS_ALL))
        {
            SetKvPref(TUTORIALS_ALL, true);
        }
        if (!ContainsKvPref(TUTORIALS_START))
        {
            SetKvPref(TUTORIALS_START, false);
        }
        if (!ContainsKvPref(TUTORIALS_MISSION))
        {
            SetKvPref(TUTORIALS_MISSION, false);
        }
        if (!ContainsKvPref(TUTORIALS_PLAYING))
        {
            SetKvPref(TUTORIALS_PLAYING, false);
        }
        if (!ContainsKvPref(TUTORIALS_PLAYING_GATLING))
        {
            SetKvPref(TUTORIALS_PLAYING_GATLING, false);
        }
        if (!ContainsKvPref(TUTORIALS_PLAYING_OILDRUM))
        {
            SetKvPref(TUTORIALS_PLAYING_OILDRUM, false);
        }
        if (!ContainsKvPref(TUTORIALS_PLAYING_SNIPER))
        {
            SetKvPref(TUTORIALS_PLAYING_SNIPER, false);
        }
        if (!ContainsKvPref(TUTORIALS_PLAYING_HOSTAGE))
        {
            SetKvPref(TUTORIALS_PLAYING_HOSTAGE, false);
        }
        if (!ContainsKvPref(TUTORIALS_PLAYING_TNT))
        {
            SetKvPref(TUTORIALS_PLAYING_TNT, false);
        }
        if (!ContainsKvPref(TUTORIALS_UPGRADE))
        {
            SetKvPref(TUTORIALS_UPGRADE, false);
        }
        // Weapon caps are in-memory ints; SetKv replaces any value held from earlier on this
        // instance.
        SetKv(WEAPON_ACC_MAX, 100);
        SetKv(WEAPON_ATT_MAX, 480);
        SetKv(WEAPON_CRI_MAX, 80);
        SetKv(WEAPON_RLD_MAX, 130);
        // The key text is "adFree", while the property is named adfree; GetType().GetProperty
        // matches case-sensitively, so GetMethodInfo does not resolve this key to that property.
        if (!ContainsKvPref(ADFREE))
        {
            SetKvPref(ADFREE, false);
        }
    }

    /// <summary>
    /// Convenience overload for int keys; it forwards with TKey fixed to int, so the key is stored
    /// as a boxed int.
    /// </summary>
    public void AddAnwser<TResult>(int key, Func<TResult> anwserFunc)
    {
        AddAnwser<int, TResult>(key, anwserFunc);
    }

    /// <summary>
    /// The first function registered for a key is kept and any later one is ignored until
    /// RemoveAnwser clears the key. Parameterless and one-argument functions share the same table.
    /// </summary>
    public void AddAnwser<TKey, TResult>(TKey key, Func<TResult> anwserFunc)
    {
        if (!anwserFuncs.ContainsKey(key))
        {
            anwserFuncs[key] = anwserFunc;
        }
    }

    /// <summary>
    /// Int-key form of the one-argument registration; it forwards with TKey fixed to int.
    /// </summary>
    public void AddAnwser<TInput, TResult>(int key, Func<TInput, TResult> anwserFunc)
    {
        AddAnwser<int, TInput, TResult>(key, anwserFunc);
    }

    /// <summary>
    /// Like the parameterless form, this keeps the first function for a key, so registering again
    /// for a taken key does nothing.
    /// </summary>
    public void AddAnwser<TKey, TInput, TResult>(TKey key, Func<TInput, TResult> anwserFunc)
    {
        if (!anwserFuncs.ContainsKey(key))
        {
            anwserFuncs[key] = anwserFunc;
        }
    }

    /// <summary>
    /// Int-key form; it must be used with the same int key that AddAnwser stored, since a key of
    /// another numeric type does not compare equal.
    /// </summary>
    public TResult Ask<TResult>(int key)
    {
        return Ask<int, TResult>(key);
    }

    /// <summary>
    /// The Hashtable indexer returns null for a key it does not hold, so an unregistered key yields
    /// default(TResult), for example 0 or null.
    /// </summary>
    public TResult Ask<TKey, TResult>(TKey key)
    {
        TResult result = default(TResult);
        if (anwserFuncs[key] != null)
        {
            // The cast with as needs TResult to match the Func<TResult> that was registered; with
            // any other type arguments func is null and calling it throws.
            Func<TResult> func = anwserFuncs[key] as Func<TResult>;
            result = func();
        }

        return result;
    }

    /// <summary>
    /// Same lookup as the parameterless Ask, but the stored function must be a Func&lt;TInput,
    /// TResult&gt; with exactly these type arguments, and input is passed straight to it.
    /// </summary>
    public TResult Ask<TKey, TInput, TResult>(TKey key, TInput input)
    {
        TResult result = default(TResult);
        if (anwserFuncs[key] != null)
        {
            Func<TInput, TResult> func = anwserFuncs[key] as Func<TInput, TResult>;
            result = func(input);
        }

        return result;
    }

    /// <summary>
    /// Int-key forward to the three-type-argument Ask.
    /// </summary>
    public TResult Ask<TInput, TResult>(int key, TInput input)
    {
        return Ask<int, TInput, TResult>(key, input);
    }

    /// <summary>
    /// Goes through GetDict&lt;T&gt;, so checking a type that has never been stored creates an
    /// empty dictionary for it as a side effect.
    /// </summary>
    public bool ContainsKey<T>(string key)
    {
        return GetDict<T>().ContainsKey(key);
    }

    /// <summary>
    /// Only checks that PlayerPrefs has an entry under this key, not which type it was stored as.
    /// </summary>
    public bool ContainsKvPref(string key)
    {
        return PlayerPrefs.HasKey(key);
    }

    /// <summary>
    /// Returns the in-memory dictionary for T, creating and registering an empty one the first time
    /// T is used. The Hashtable stores it as object, and the cast back is valid because each entry
    /// is registered under exactly its own typeof(T).
    /// </summary>
    public Dictionary<string, T> GetDict<T>()
    {
        Dictionary<string, T> dictionary = null;
        if (kvDictTable.ContainsKey(typeof(T)))
        {
            return (Dictionary<string, T>)kvDictTable[typeof(T)];
        }

        dictionary = new Dictionary<string, T>();
        kvDictTable.Add(typeof(T), dictionary);
        return dictionary;
    }

    /// <summary>
    /// The argument only guides type inference: T is taken from its compile-time type, not its
    /// runtime type, and its value is ignored.
    /// </summary>
    public Dictionary<string, T> GetDict<T>(T t)
    {
        return GetDict<T>();
    }

    /// <summary>
    /// Unlike GetDict&lt;T&gt;, this never creates a store; it returns null for a type that has not
    /// been used yet.
    /// </summary>
    public IDictionary GetDict(Type type)
    {
        if (kvDictTable.ContainsKey(type))
        {
            return (IDictionary)kvDictTable[type];
        }

        return null;
    }

    /// <summary>
    /// Creates and registers an empty list on first lookup, so callers can add to the list this
    /// returns.
    /// </summary>
    public List<Action<string, object[]>> GetKeyListeners(string key)
    {
        List<Action<string, object[]>> list = null;
        if (keyListeners.ContainsKey(key))
        {
            return keyListeners[key] as List<Action<string, object[]>>;
        }

        list = new List<Action<string, object[]>>();
        keyListeners[key] = list;
        return list;
    }

    /// <summary>
    /// Falls back to default(T), e.g. 0, false or null, and stores that value under the key when
    /// the key is absent.
    /// </summary>
    public T GetKv<T>(string key)
    {
        return GetKv<T>(key, default(T));
    }

    /// <summary>
    /// Reading an absent key writes defValue into the store without calling any listener. After
    /// that ContainsKey&lt;T&gt; is true, which changes how GetValue and GetMethodInfo resolve the
    /// key.
    /// </summary>
    public T GetKv<T>(string key, T defValue)
    {
        T t = defValue;
        Dictionary<string, T> dictionary = GetDict<T>();
        if (dictionary.ContainsKey(key))
        {
            return dictionary[key];
        }

        dictionary[key] = t;
        return t;
    }

    /// <summary>
    /// The type code of T chooses the PlayerPrefs call. An absent key reads as 0, 0f or an empty
    /// string, and a bool is true only when the stored int is exactly 1.
    /// </summary>
    public T GetKvPref<T>(string key)
    {
        T val = default(T);
        switch (Type.GetTypeCode(typeof(T)))
        {
            case TypeCode.Boolean:
                return (T)Convert.ChangeType(PlayerPrefs.GetInt(key) == 1, typeof(T));
            case TypeCode.Int32:
                return (T)Convert.ChangeType(PlayerPrefs.GetInt(key), typeof(T));
            case TypeCode.Single:
                return (T)Convert.ChangeType(PlayerPrefs.GetFloat(key), typeof(T));
            case TypeCode.String:
                return (T)Convert.ChangeType(PlayerPrefs.GetString(key), typeof(T));
        }
        // Types other than bool, int, float and string are not read from PlayerPrefs and always
        // come back as default(T).
        return val;
    }

    /// <summary>
    /// Same dispatch as the single-argument form, but defValue is converted to the PlayerPrefs type
    /// and passed as the fallback, e.g. a bool default of true becomes the int fallback 1.
    /// </summary>
    public T GetKvPref<T>(string key, T defValue)
    {
        T val = default(T);
        switch (Type.GetTypeCode(typeof(T)))
        {
            case TypeCode.Boolean:
                return (T)Convert.ChangeType(PlayerPrefs.GetInt(key, (bool)Convert.ChangeType(defValue, typeof(bool)) ? 1 : 0), typeof(T));
            case TypeCode.Int32:
                return (T)Convert.ChangeType(PlayerPrefs.GetInt(key, (int)Convert.ChangeType(defValue, typeof(int))), typeof(T));
            case TypeCode.Single:
                return (T)Convert.ChangeType(PlayerPrefs.GetFloat(key, (float)Convert.ChangeType(defValue, typeof(float))), typeof(T));
            case TypeCode.String:
                // For strings the fallback is defValue.ToString(), so defValue must not be null.
                return (T)Convert.ChangeType(PlayerPrefs.GetString(key, defValue.ToString()), typeof(T));
        }
        return val;
    }

    /// <summary>
    /// When the key already holds a list for another T, the cast gives null and the null check
    /// below replaces that list, so any listeners of the other type are dropped.
    /// </summary>
    public List<Action<string, T, T, object[]>> GetListeners<T>(string key)
    {
        List<Action<string, T, T, object[]>> list = null;
        if (kvListeners.ContainsKey(key))
        {
            list = kvListeners[key] as List<Action<string, T, T, object[]>>;
        }
        else
        {
            list = new List<Action<string, T, T, object[]>>();
            kvListeners[key] = list;
        }

        // Covers both a stored null and a list built for another type argument.
        if (list == null)
        {
            list = new List<Action<string, T, T, object[]>>();
            kvListeners[key] = list;
        }

        return list;
    }

    /// <summary>
    /// Gives reflection access to a key's value: a key whose text equals a public property name,
    /// such as og_win, resolves to that property's getter; otherwise the probes below pick a closed
    /// GetKv&lt;T&gt; or GetKvPref&lt;T&gt;. The result is invoked with this instance and a
    /// one-element argument array holding the key.
    /// </summary>
    public MethodInfo GetMethodInfo(string key)
    {
        MethodInfo methodInfo = null;
        // GetType() returns the runtime type, and GetProperty matches case-sensitively, so only
        // keys spelled exactly like a property name are handled here.
        PropertyInfo property = GetType().GetProperty(key);
        if (property != null)
        {
            return property.GetGetMethod();
        }

        // Probe order matters: the in-memory int, float, bool and string stores come first, then
        // PlayerPrefs as int, float and string, and bool is used when nothing matches.
        if (!methodInfoDict.TryGetValue(key, out methodInfo))
        {
            if (ContainsKey<int>(key))
            {
                Type[] parameterTypes = new Type[] { typeof(string) };
                Type[] typeArguments = new Type[] { typeof(int) };
                // GetMethod with a single string parameter picks the one-argument
                // GetKv<T>(string), and MakeGenericMethod closes it over the type that was found.
                methodInfo = GetType().GetMethod("GetKv", parameterTypes).MakeGenericMethod(typeArguments);
                methodInfoDict[key] = methodInfo;
                return methodInfo;
            }

            if (ContainsKey<float>(key))
            {
                Type[] parameterTypes = new Type[] { typeof(string) };
                Type[] typeArguments = new Type[] { typeof(float) };
                methodInfo = GetType().GetMethod("GetKv", parameterTypes).MakeGenericMethod(typeArguments);
                methodInfoDict[key] = methodInfo;
                return methodInfo;
            }

            if (ContainsKey<bool>(key))
            {
                Type[] parameterTypes = new Type[] { typeof(string) };
                Type[] typeArguments = new Type[] { typeof(bool) };
                methodInfo = GetType().GetMethod("GetKv", parameterTypes).MakeGenericMethod(typeArguments);
                methodInfoDict[key] = methodInfo;
                return methodInfo;
            }

            if (ContainsKey<string>(key))
            {
                Type[] parameterTypes = new Type[] { typeof(string) };
                Type[] typeArguments = new Type[] { typeof(string) };
                methodInfo = GetType().GetMethod("GetKv", parameterTypes).MakeGenericMethod(typeArguments);
                methodInfoDict[key] = methodInfo;
                return methodInfo;
            }

            // Asks PlayerPrefs for the int with -1234 as the fallback; any other result is taken
            // as a stored int. Bools written by SetKvPref are stored as ints, so they resolve here
            // as ints.
            int iTest = -1234;
            if (GetKvPref<int>(key, iTest) != iTest)
            {
                Type[] parameterTypes = new Type[] { typeof(string) };
                Type[] typeArguments = new Type[] { typeof(int) };
                methodInfo = GetType().GetMethod("GetKvPref", parameterTypes).MakeGenericMethod(typeArguments);
                methodInfoDict[key] = methodInfo;
                return methodInfo;
            }

            float fTest = -1234.568f;
            // A stored float gives a large positive difference, e.g. 0.5 - (-1234.568) = 1235.068,
            // which is above 0.1; an absent key returns the fallback itself and the difference is
            // 0.
            if (GetKvPref<float>(key, fTest) - fTest > 0.1f)
            {
                Type[] parameterTypes = new Type[] { typeof(string) };
                Type[] typeArguments = new Type[] { typeof(float) };
                methodInfo = GetType().GetMethod("GetKvPref", parameterTypes).MakeGenericMethod(typeArguments);
                methodInfoDict[key] = methodInfo;
                return methodInfo;
            }
            // A stored string differs from the fallback text and resolves to GetKvPref<string>.
            string sTest = "justTestKey";
            if (GetKvPref<string>(key, sTest) != sTest)
            {
                Type[] parameterTypes = new Type[] { typeof(string) };
                Type[] typeArguments = new Type[] { typeof(string) };
                methodInfo = GetType().GetMethod("GetKvPref", parameterTypes).MakeGenericMethod(typeArguments);
                methodInfoDict[key] = methodInfo;
                return methodInfo;
            }

            // Reached when every probe fails, for example when the key exists nowhere; the choice
            // is cached, so the key keeps resolving to GetKvPref<bool> later on.
            Type[] fallbackParameterTypes = new Type[] { typeof(string) };
            Type[] fallbackTypeArguments = new Type[] { typeof(bool) };
            methodInfo = GetType().GetMethod("GetKvPref", fallbackParameterTypes).MakeGenericMethod(fallbackTypeArguments);
            methodInfoDict[key] = methodInfo;
        }

        return methodInfo;
    }

    /// <summary>
    /// Mirrors the probes in GetMethodInfo but returns a text label such as "GetKv&lt;int&gt;" and
    /// does not check property names first, so "og_win" resolves here to "GetKv&lt;bool&gt;" once
    /// the constructor has stored it.
    /// </summary>
    public string GetMethodName(string key)
    {
        string methodName = string.Empty;
        if (!methodNameDict.TryGetValue(key, out methodName))
        {
            if (ContainsKey<int>(key))
            {
                methodName = "GetKv<int>";
                methodNameDict[key] = methodName;
                return methodName;
            }

            if (ContainsKey<float>(key))
            {
                methodName = "GetKv<float>";
                methodNameDict[key] = methodName;
                return methodName;
            }

            if (ContainsKey<bool>(key))
            {
                methodName = "GetKv<bool>";
                methodNameDict[key] = methodName;
                return methodName;
            }

            if (ContainsKey<string>(key))
            {
                methodName = "GetKv<string>";
                methodNameDict[key] = methodName;
                return methodName;
            }

            // Same sentinel probes as GetMethodInfo, so a bool saved to PlayerPrefs is labelled
            // "GetKvPref<int>".
            int iTest = -1234;
            if (GetKvPref<int>(key, iTest) != iTest)
            {
                methodName = "GetKvPref<int>";
                methodNameDict[key] = methodName;
                return methodName;
            }

            float fTest = -1234.568f;
            if (GetKvPref<float>(key, fTest) - fTest > 0.1f)
            {
                methodName = "GetKvPref<float>";
                methodNameDict[key] = methodName;
                return methodName;
            }
            string sTest = "justTestKey";
            if (GetKvPref<string>(key, sTest) != sTest)
            {
                methodName = "GetKvPref<string>";
                methodNameDict[key] = methodName;
                return methodName;
            }

            // Fallback label for keys found in neither store; it is cached like the others.
            methodName = "GetKvPref<bool>";
            methodNameDict[key] = methodName;
        }
        return methodName;
    }

    /// <summary>
    /// Creates the list on first lookup; the null check covers a key whose stored list was set to
    /// null.
    /// </summary>
    public List<Action<string, object, object, object[]>> GetObjListeners(string key)
    {
        List<Action<string, object, object, object[]>> list = null;
        if (objListeners.ContainsKey(key))
        {
            list = objListeners[key];
        }
        else
        {
            list = new List<Action<string, object, object, object[]>>();
            objListeners[key] = list;
        }

        if (list == null)
        {
            list = new List<Action<string, object, object, object[]>>();
            objListeners[key] = list;
        }

        return list;
    }

    /// <summary>
    /// Returns the key's value boxed as IComparable, so callers can compare it without knowing its
    /// type. The first call for a key picks one of the private adapter methods with the same probe
    /// order as GetMethodInfo, and later calls use the cached adapter.
    /// </summary>
    public IComparable GetValue(string key)
    {
        Func<string, IComparable> func = null;
        // Each branch that succeeds caches the adapter and reads the value at once; only the bool
        // fallback leaves through the shared return at the end.
        if (!methodDict.TryGetValue(key, out func))
        {
            if (ContainsKey<int>(key))
            {
                func = GetIntKv;
                methodDict[key] = func;
                return func.Invoke(key);
            }

            if (ContainsKey<float>(key))
            {
                func = GetFloatKv;
                methodDict[key] = func;
                return func.Invoke(key);
            }

            if (ContainsKey<bool>(key))
            {
                func = GetBoolKv;
                methodDict[key] = func;
                return func.Invoke(key);
            }

            if (ContainsKey<string>(key))
            {
                func = GetStringKv;
                methodDict[key] = func;
                return func.Invoke(key);
            }
            
            // The PlayerPrefs probes use sentinel fallbacks, so an absent key passes none of them
            // and ends at the bool adapter, which reads it as false.
            int iTest = -1234;
            if (GetKvPref<int>(key, iTest) != iTest)
            {
                func = GetIntKvPref;
                methodDict[key] = func;
                return func.Invoke(key);
            }

            float fTest = -1234.568f;
            if (GetKvPref<float>(key, fTest) - fTest > 0.1f)
            {
                func = GetFloatKvPref;
                methodDict[key] = func;
                return func.Invoke(key);
            }
            string sTest = "justTestKey";
            if (GetKvPref<string>(key, sTest) != sTest)
            {
                func = GetStringKvPref;
                methodDict[key] = func;
                return func.Invoke(key);
            }

            // GetBoolKvPref reads GetInt(key) == 1, so an unresolved key yields false rather than
            // null.
            func = GetBoolKvPref;
            methodDict[key] = func;
        }

        return func.Invoke(key);
    }

    /// <summary>
    /// GetValue converted to T; a key found nowhere reads as false, which converts to 0.
    /// </summary>
    public T GetValue<T>(string key)
    {
        // The conversion needs an IConvertible value: for example the string "12" becomes the int
        // 12, while text that does not parse throws FormatException.
        return (T)Convert.ChangeType(GetValue(key), typeof(T));
    }

    /// <summary>
    /// Each assignment goes through a property setter and so through SetKv, so every listener on
    /// these keys is called once per assignment.
    /// </summary>
    public void OgReset()
    {
        player_exp_tmp = 0;
        player_money_tmp = 0;
        og_bomber_killed = 0;
        og_grenade_killed = 0;
        og_oildrum_killed = 0;
        og_shot_count = 0;
        og_assault_used = false;
        og_bomber_used = 0;
        og_combo_count = 0;
        og_combo_count_max = 0;
        og_oildrum_killed = 0;
        og_enemy_killed = 0;
        og_grenade_used = 0;
        og_head_shot = 0;
        // HP left, time left and time used are set to -1 here, while the constructor seeds them at
        // 0; code reading them cannot tell a reset from a fresh instance unless it checks for -1.
        og_hp_left = -1f;
        og_sniper_used = false;
        og_time_left = -1;
        og_time_used = -1;
        og_win = false;
    }

    /// <summary>
    /// Loops over indices 0 to 29, zeroing both kill-key families, then clears CARRIER_GEN and
    /// calls OgReset, so one call prepares all per-play counters.
    /// </summary>
    public void Prepare()
    {
        for (int i = 0; i < 30; i++)
        {
            SetKv<int>(GROUP_ + i + _KILLED, 0);
            // ToString("00") pads the index to two digits, so 3 gives "CharacterInfo03_killed" and
            // 29 gives "CharacterInfo29_killed"; the group keys use the unpadded number.
            SetKv<int>(CHARAC + i.ToString("00") + _KILLED, 0);
        }
        SetKv<string>(CARRIER_GEN, string.Empty);
        OgReset();
    }

    /// <summary>
    /// List.Contains compares delegates by target and method, so registering the same method on the
    /// same object twice adds it only once.
    /// </summary>
    public void RegisterKeyListener(string key, Action<string, object[]> listener)
    {
        List<Action<string, object[]>> keyListeners = GetKeyListeners(key);
        if (!keyListeners.Contains(listener))
        {
            keyListeners.Add(listener);
        }
    }

    /// <summary>
    /// Registering with a different T than earlier registrations for this key replaces the stored
    /// list, through GetListeners.
    /// </summary>
    public void RegisterKvListener<T>(string key, Action<string, T, T, object[]> listener)
    {
        List<Action<string, T, T, object[]>> listeners = GetListeners<T>(key);
        if (!listeners.Contains(listener))
        {
            listeners.Add(listener);
        }
    }

    /// <summary>
    /// Object listeners are stored apart from typed ones, so they survive a change of T on the same
    /// key.
    /// </summary>
    public void RegisterObjListener(string key, Action<string, object, object, object[]> listener)
    {
        List<Action<string, object, object, object[]>> objListeners = GetObjListeners(key);
        if (!objListeners.Contains(listener))
        {
            objListeners.Add(listener);
        }
    }

    /// <summary>
    /// Removing a key that is not in the table leaves the table unchanged.
    /// </summary>
    public void RemoveAnwser<TKey>(TKey key)
    {
        anwserFuncs.Remove(key);
    }

    /// <summary>
    /// Int-key form; the key must be an int to match entries stored by the int overloads of
    /// AddAnwser.
    /// </summary>
    public void RemoveAnwser(int key)
    {
        RemoveAnwser<int>(key);
    }

    /// <summary>
    /// Stores value in the in-memory dictionary for T and then calls, in this order, the typed,
    /// object and key listeners for the key, passing messages through unchanged. No check for an
    /// equal value is made, so writing the same value again still calls every listener.
    /// </summary>
    public void SetKv<T>(string key, T value, params object[] messages)
    {
        // When the key is new the listeners see default(T) as the old value, e.g. 0 for an int.
        T tOld = default(T);
        Dictionary<string, T> dictionary = GetDict<T>();
        if (dictionary.ContainsKey(key))
        {
            tOld = dictionary[key];
        }

        // The store is updated before any listener runs, so a listener that reads the key with
        // GetKv sees the new value.
        dictionary[key] = value;
        List<Action<string, T, T, object[]>> listeners = GetListeners<T>(key);
        // Iterating from the last index down lets a listener remove itself during its own call
        // without shifting the listeners still to be called.
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            listeners[i].Invoke(key, tOld, value, messages);
        }

        // Old and new values are boxed here, so object listeners get value types as boxed copies.
        List<Action<string, object, object, object[]>> objListeners = GetObjListeners(key);
        for (int j = objListeners.Count - 1; j >= 0; j--)
        {
            objListeners[j].Invoke(key, tOld, value, messages);
        }

        List<Action<string, object[]>> keyListeners = GetKeyListeners(key);
        for (int k = keyListeners.Count - 1; k >= 0; k--)
        {
            // Exceptions from key listeners are caught and dropped, so one failing listener does
            // not stop the rest; typed and object listener exceptions are not caught and end the
            // call.
            try
            {
                keyListeners[k].Invoke(key, messages);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Reads through GetKv, which inserts default(T) for a new key. For example, an int edit v
    /// =&gt; v + 1 on an absent key stores 0, computes 1, and listeners then see 0 as old and 1 as
    /// new.
    /// </summary>
    public void SetKv<T>(string key, Func<T, T> editFunc, params object[] messages)
    {
        T input = GetKv<T>(key);
        T edited = editFunc(input);
        SetKv<T>(key, edited, messages);
    }

    /// <summary>
    /// Read-modify-write for a preference; an absent int key starts from 0, so an increment stores
    /// 1. This overload passes no messages to listeners.
    /// </summary>
    public void SetKvPref<T>(string key, Func<T, T> editFunc)
    {
        T input = GetKvPref<T>(key);
        T edited = editFunc(input);
        SetKvPref<T>(key, edited);
    }

    /// <summary>
    /// Writes value to PlayerPrefs with the call matching T's type code, then calls typed, object
    /// and key listeners just as SetKv does, except that key listener exceptions are not caught
    /// here.
    /// </summary>
    public void SetKvPref<T>(string key, T value, params object[] messages)
    {
        // The old value is read without a fallback, so a new key reports 0, 0f, false or an empty
        // string as its old value.
        T tOld = GetKvPref<T>(key);
        // Types other than bool, int, float and string fall through without writing anything, but
        // the listeners below still run.
        switch (Type.GetTypeCode(typeof(T)))
        {
            case TypeCode.Boolean:
                // Bools are stored as ints: true as 1 and false as 0.
                PlayerPrefs.SetInt(key, (bool)Convert.ChangeType(value, typeof(bool)) ? 1 : 0);
                break;
            case TypeCode.Int32:
                PlayerPrefs.SetInt(key, (int)Convert.ChangeType(value, typeof(int)));
                break;
            case TypeCode.Single:
                PlayerPrefs.SetFloat(key, (float)Convert.ChangeType(value, typeof(float)));
                break;
            case TypeCode.String:
                // ToString is called on the value, so a null string throws here before anything is
                // stored and before any listener runs.
                PlayerPrefs.SetString(key, value.ToString());
                break;
        }

        // Uses the same typed listener list as SetKv, so a listener registered for a key hears
        // writes to either store under that key.
        List<Action<string, T, T, object[]>> listeners = GetListeners<T>(key);
        for (int i = listeners.Count - 1; i >= 0; i--)
        {
            listeners[i].Invoke(key, tOld, value, messages);
        }

        List<Action<string, object, object, object[]>> objListeners = GetObjListeners(key);
        for (int j = objListeners.Count - 1; j >= 0; j--)
        {
            objListeners[j].Invoke(key, tOld, value, messages);
        }

        // A key listener that throws here ends the call and skips the key listeners not yet run.
        List<Action<string, object[]>> keyListeners = GetKeyListeners(key);
        for (int k = keyListeners.Count - 1; k >= 0; k--)
        {
            keyListeners[k].Invoke(key, messages);
        }
    }

    /// <summary>
    /// Goes through GetKeyListeners, so unregistering from a key that has no list creates an empty
    /// one.
    /// </summary>
    public void UnregisterKeyListener(string key, Action<string, object[]> listener)
    {
        List<Action<string, object[]>> keyListeners = GetKeyListeners(key);
        if (keyListeners.Contains(listener))
        {
            keyListeners.Remove(listener);
        }
    }

    /// <summary>
    /// Passing a T different from the stored list's type replaces that list through GetListeners
    /// before Contains runs.
    /// </summary>
    public void UnregisterKvListener<T>(string key, Action<string, T, T, object[]> listener)
    {
        List<Action<string, T, T, object[]>> listeners = GetListeners<T>(key);
        if (listeners.Contains(listener))
        {
            listeners.Remove(listener);
        }
    }

    /// <summary>
    /// Removes only the delegate that compares equal by target and method; object listeners for
    /// other keys are untouched.
    /// </summary>
    public void UnregisterObjListener(string key, Action<string, object, object, object[]> listener)
    {
        List<Action<string, object, object, object[]>> objListeners = GetObjListeners(key);
        if (objListeners.Contains(listener))
        {
            objListeners.Remove(listener);
        }
    }

    /// <summary>
    /// Preference-backed properties read with an explicit fallback, so an absent key returns that
    /// fallback without writing it, and the setter writes PlayerPrefs and calls the key's
    /// listeners.
    /// </summary>
    public bool adfree
    {
        get
        {
            return GetKvPref<bool>(ADFREE, false);
        }
        set
        {
            SetKvPref<bool>(ADFREE, value);
        }
    }

    public bool first_bucks_consume
    {
        get
        {
            return GetKvPref<bool>(FIRST_BUCKS_CONSUME, false);
        }
        set
        {
            SetKvPref<bool>(FIRST_BUCKS_CONSUME, value);
        }
    }

    public bool first_golds_consume
    {
        get
        {
            return GetKvPref<bool>(FIRST_GOLDS_CONSUME, false);
        }
        set
        {
            SetKvPref<bool>(FIRST_GOLDS_CONSUME, value);
        }
    }

    /// <summary>
    /// In-memory properties read through GetKv with a fallback, so the first read of an absent key
    /// also stores the fallback without calling listeners.
    /// </summary>
    public bool og_assault_used
    {
        get
        {
            return GetKv<bool>(OG_ASSAULT_USED, false);
        }
        set
        {
            SetKv<bool>(OG_ASSAULT_USED, value);
        }
    }

    public int og_bomber_killed
    {
        get
        {
            return GetKv<int>(OG_BOMBER_KILLED, 0);
        }
        set
        {
            SetKv<int>(OG_BOMBER_KILLED, value);
        }
    }

    public int og_bomber_used
    {
        get
        {
            return GetKv<int>(OG_BOMBER_USED, 0);
        }
        set
        {
            SetKv<int>(OG_BOMBER_USED, value);
        }
    }

    public int og_combo_count
    {
        get
        {
            return GetKv<int>(OG_COMBO_COUNT, 0);
        }
        set
        {
            SetKv<int>(OG_COMBO_COUNT, value);
        }
    }

    public int og_combo_count_max
    {
        get
        {
            return GetKv<int>(OG_COMBO_COUNT_MAX, 0);
        }
        set
        {
            SetKv<int>(OG_COMBO_COUNT_MAX, value);
        }
    }

    public int og_enemy_killed
    {
        get
        {
            return GetKv<int>(OG_ENEMY_KILLED, 0);
        }
        set
        {
            SetKv<int>(OG_ENEMY_KILLED, value);
        }
    }

    public int og_grenade_killed
    {
        get
        {
            return GetKv<int>(OG_GRENADE_KILLED, 0);
        }
        set
        {
            SetKv<int>(OG_GRENADE_KILLED, value);
        }
    }

    public int og_grenade_used
    {
        get
        {
            return GetKv<int>(OG_GRENADE_USED, 0);
        }
        set
        {
            SetKv<int>(OG_GRENADE_USED, value);
        }
    }

    public int og_head_shot
    {
        get
        {
            return GetKv<int>(OG_HEAD_SHOT, 0);
        }
        set
        {
            SetKv<int>(OG_HEAD_SHOT, value);
        }
    }

    /// <summary>
    /// HP left is a float in memory; OgReset sets it to -1f while the constructor and this fallback
    /// use 0f.
    /// </summary>
    public float og_hp_left
    {
        get
        {
            return GetKv<float>(OG_HP_LEFT, 0f);
        }
        set
        {
            SetKv<float>(OG_HP_LEFT, value);
        }
    }

    public int og_oildrum_killed
    {
        get
        {
            return GetKv<int>(OG_OILDRUM_KILLED, 0);
        }
        set
        {
            SetKv<int>(OG_OILDRUM_KILLED, value);
        }
    }

    public int og_shot_count
    {
        get
        {
            return GetKv<int>(OG_SHOT_COUNT, 0);
        }
        set
        {
            SetKv<int>(OG_SHOT_COUNT, value);
        }
    }

    public bool og_sniper_used
    {
        get
        {
            return GetKv<bool>(OG_SNIPER_USED, false);
        }
        set
        {
            SetKv<bool>(OG_SNIPER_USED, value);
        }
    }

    public int og_time_left
    {
        get
        {
            return GetKv<int>(OG_TIME_LEFT, 0);
        }
        set
        {
            SetKv<int>(OG_TIME_LEFT, value);
        }
    }

    public int og_time_used
    {
        get
        {
            return GetKv<int>(OG_TIME_USED, 0);
        }
        set
        {
            SetKv<int>(OG_TIME_USED, value);
        }
    }

    public bool og_win
    {
        get
        {
            return GetKv<bool>(OG_WIN, false);
        }
        set
        {
            SetKv<bool>(OG_WIN, value);
        }
    }

    /// <summary>
    /// The getter's fallback applies only if the key is absent from the int store, and the
    /// constructor always fills it first.
    /// </summary>
    public int player_capacity
    {
        get
        {
            return GetKv<int>(PLAYER_CAPACITY, 0x64);
        }
        set
        {
            SetKv<int>(PLAYER_CAPACITY, value);
        }
    }

    /// <summary>
    /// Experience persists in PlayerPrefs and is read as an int; player_exp_tmp below is a separate
    /// in-memory key that OgReset sets to zero.
    /// </summary>
    public int player_exp
    {
        get
        {
            return GetKvPref<int>(PLAYER_EXP, 0);
        }
        set
        {
            SetKvPref<int>(PLAYER_EXP, value);
        }
    }

    public int player_exp_tmp
    {
        get
        {
            return GetKv<int>(PLAYER_EXP_TMP, 0);
        }
        set
        {
            SetKv<int>(PLAYER_EXP_TMP, value);
        }
    }

    /// <summary>
    /// The getter's fallback text is the same list the constructor stores, so reads give the same
    /// six numbers either way.
    /// </summary>
    public string player_exps
    {
        get
        {
            return GetKv<string>(PLAYER_EXPS, "0,30,35,30,60,65");
        }
        set
        {
            SetKv<string>(PLAYER_EXPS, value);
        }
    }

    public int player_hp
    {
        get
        {
            return GetKvPref<int>(PLAYER_HP, 0x3e8);
        }
        set
        {
            SetKvPref<int>(PLAYER_HP, value);
        }
    }

    public string player_hps
    {
        get
        {
            return GetKv<string>(PLAYER_HPS, "300,400,500,600,700,800");
        }
        set
        {
            SetKv<string>(PLAYER_HPS, value);
        }
    }

    public int player_level
    {
        get
        {
            return GetKvPref<int>(PLAYER_LEVEL, 0);
        }
        set
        {
            SetKvPref<int>(PLAYER_LEVEL, value);
        }
    }

    public int player_money_tmp
    {
        get
        {
            return GetKv<int>(PLAYER_MONEY_TMP, 0);
        }
        set
        {
            SetKv<int>(PLAYER_MONEY_TMP, value);
        }
    }

    /// <summary>
    /// The constructor stores an empty name when none is saved, so the literal fallback here is
    /// returned only if the key is absent at read time.
    /// </summary>
    public string player_name
    {
        get
        {
            return GetKvPref<string>(PLAYER_NAME, "fenroro_test");
        }
        set
        {
            SetKvPref<string>(PLAYER_NAME, value);
        }
    }

    public float player_shield_cold
    {
        get
        {
            return GetKv<float>(PLAYER_SHIELD_COLD, 15f);
        }
        set
        {
            SetKv<float>(PLAYER_SHIELD_COLD, value);
        }
    }

    public float player_shield_def
    {
        get
        {
            return GetKv<float>(PLAYER_SHIELD_DEF, 0.8f);
        }
        set
        {
            SetKv<float>(PLAYER_SHIELD_DEF, value);
        }
    }

    public float player_shield_time
    {
        get
        {
            return GetKv<float>(PLAYER_SHIELD_TIME, 3f);
        }
        set
        {
            SetKv<float>(PLAYER_SHIELD_TIME, value);
        }
    }

    public string player_skill_extra
    {
        get
        {
            return GetKv<string>(PLAYER_SKILL_EXTRA, "SkillInfo_06");
        }
        set
        {
            SetKv<string>(PLAYER_SKILL_EXTRA, value);
        }
    }

    public string player_skill1
    {
        get
        {
            return GetKv<string>(PLAYER_SKILL1, "SkillInfo_01");
        }
        set
        {
            SetKv<string>(PLAYER_SKILL1, value);
        }
    }

    /// <summary>
    /// The three skill extras are in-memory ints that the constructor seeds at 0; this class never
    /// changes them.
    /// </summary>
    public int player_skill1_extra
    {
        get
        {
            return GetKv<int>(PLAYER_SKILL1_EXTRA, 0);
        }
        set
        {
            SetKv<int>(PLAYER_SKILL1_EXTRA, value);
        }
    }

    public string player_skill2
    {
        get
        {
            return GetKv<string>(PLAYER_SKILL2, "SkillInfo_02");
        }
        set
        {
            SetKv<string>(PLAYER_SKILL2, value);
        }
    }

    public int player_skill2_extra
    {
        get
        {
            return GetKv<int>(PLAYER_SKILL2_EXTRA, 0);
        }
        set
        {
            SetKv<int>(PLAYER_SKILL2_EXTRA, value);
        }
    }

    public string player_skill3
    {
        get
        {
            return GetKv<string>(PLAYER_SKILL3, "SkillInfo_03");
        }
        set
        {
            SetKv<string>(PLAYER_SKILL3, value);
        }
    }

    public int player_skill3_extra
    {
        get
        {
            return GetKv<int>(PLAYER_SKILL3_EXTRA, 0);
        }
        set
        {
            SetKv<int>(PLAYER_SKILL3_EXTRA, value);
        }
    }

    /// <summary>
    /// Weapon identifiers persist in PlayerPrefs as strings; the getter fallback matches the
    /// constructor's seed.
    /// </summary>
    public string player_weapon1
    {
        get
        {
            return GetKvPref<string>(PLAYER_WEAPON1, "WeaponInfo_01");
        }
        set
        {
            SetKvPref<string>(PLAYER_WEAPON1, value);
        }
    }

    public string player_weapon2
    {
        get
        {
            return GetKvPref<string>(PLAYER_WEAPON2, "WeaponInfo_02");
        }
        set
        {
            SetKvPref<string>(PLAYER_WEAPON2, value);
        }
    }

    /// <summary>
    /// Stored as a float, so changing this property to another type would read the saved entry
    /// through a different PlayerPrefs call.
    /// </summary>
    public float setting_controll
    {
        get
        {
            return GetKvPref<float>(SETTING_CONTROLL, 0.5f);
        }
        set
        {
            SetKvPref<float>(SETTING_CONTROLL, value);
        }
    }

    /// <summary>
    /// The setting flags default to true both in the constructor guard and in each getter's
    /// fallback.
    /// </summary>
    public bool setting_moregames
    {
        get
        {
            return GetKvPref<bool>(SETTING_MOREGAMES, true);
        }
        set
        {
            SetKvPref<bool>(SETTING_MOREGAMES, value);
        }
    }

    public bool setting_music
    {
        get
        {
            return GetKvPref<bool>(SETTING_MUSIC, true);
        }
        set
        {
            SetKvPref<bool>(SETTING_MUSIC, value);
        }
    }

    public bool setting_notification
    {
        get
        {
            return GetKvPref<bool>(SETTING_NOTIFICATION, true);
        }
        set
        {
            SetKvPref<bool>(SETTING_NOTIFICATION, value);
        }
    }

    public bool setting_shop
    {
        get
        {
            return GetKvPref<bool>(SETTING_SHOP, true);
        }
        set
        {
            SetKvPref<bool>(SETTING_SHOP, value);
        }
    }

    public bool setting_sound
    {
        get
        {
            return GetKvPref<bool>(SETTING_SOUND, true);
        }
        set
        {
            SetKvPref<bool>(SETTING_SOUND, value);
        }
    }

    /// <summary>
    /// The statistic counters are PlayerPrefs ints, so they persist between runs; incrementing one
    /// through the property costs one read and one write, and each write calls the key's listeners.
    /// </summary>
    public int st_bomber_kill
    {
        get
        {
            return GetKvPref<int>(ST_BOMBER_KILL, 0);
        }
        set
        {
            SetKvPref<int>(ST_BOMBER_KILL, value);
        }
    }

    public int st_cards_collect
    {
        get
        {
            return GetKvPref<int>(ST_CARDS_COLLECT, 0);
        }
        set
        {
            SetKvPref<int>(ST_CARDS_COLLECT, value);
        }
    }

    public int st_cards_exchange
    {
        get
        {
            return GetKvPref<int>(ST_CARDS_EXCHANGE, 0);
        }
        set
        {
            SetKvPref<int>(ST_CARDS_EXCHANGE, value);
        }
    }

    public int st_cash_earned
    {
        get
        {
            return GetKvPref<int>(ST_CASH_EARNED, 0);
        }
        set
        {
            SetKvPref<int>(ST_CASH_EARNED, value);
        }
    }

    public int st_cash_purchased
    {
        get
        {
            return GetKvPref<int>(ST_CASH_PURCHASED, 0);
        }
        set
        {
            SetKvPref<int>(ST_CASH_PURCHASED, value);
        }
    }

    public int st_cash_purchased_first
    {
        get
        {
            return GetKvPref<int>(ST_CASH_PURCHASED_FIRST, 0);
        }
        set
        {
            SetKvPref<int>(ST_CASH_PURCHASED_FIRST, value);
        }
    }

    public int st_cash_used
    {
        get
        {
            return GetKvPref<int>(ST_CASH_USED, 0);
        }
        set
        {
            SetKvPref<int>(ST_CASH_USED, value);
        }
    }

    public int st_challeng_count
    {
        get
        {
            return GetKvPref<int>(ST_CHALLENG_COUNT, 0);
        }
        set
        {
            SetKvPref<int>(ST_CHALLENG_COUNT, value);
        }
    }

    public int st_combo_count
    {
        get
        {
            return GetKvPref<int>(ST_COMBO_COUNT, 0);
        }
        set
        {
            SetKvPref<int>(ST_COMBO_COUNT, value);
        }
    }

    public int st_combo_count_max
    {
        get
        {
            return GetKvPref<int>(ST_COMBO_COUNT_MAX, 0);
        }
        set
        {
            SetKvPref<int>(ST_COMBO_COUNT_MAX, value);
        }
    }

    public int st_continuously_7
    {
        get
        {
            return GetKvPref<int>(ST_CONTINUOUSLY_7, 0);
        }
        set
        {
            SetKvPref<int>(ST_CONTINUOUSLY_7, value);
        }
    }

    public int st_crate_open
    {
        get
        {
            return GetKvPref<int>(ST_CRATE_OPEN, 0);
        }
        set
        {
            SetKvPref<int>(ST_CRATE_OPEN, value);
        }
    }

    public int st_enemy_killed_total
    {
        get
        {
            return GetKvPref<int>(ST_ENEMY_KILLED_TOTAL, 0);
        }
        set
        {
            SetKvPref<int>(ST_ENEMY_KILLED_TOTAL, value);
        }
    }

    public int st_finish_totourial
    {
        get
        {
            return GetKvPref<int>(ST_FINISH_TOTOURIAL, 0);
        }
        set
        {
            SetKvPref<int>(ST_FINISH_TOTOURIAL, value);
        }
    }

    public int st_gold_earned
    {
        get
        {
            return GetKvPref<int>(ST_GOLD_EARNED, 0);
        }
        set
        {
            SetKvPref<int>(ST_GOLD_EARNED, value);
        }
    }

    public int st_gold_purchased
    {
        get
        {
            return GetKvPref<int>(ST_GOLD_PURCHASED, 0);
        }
        set
        {
            SetKvPref<int>(ST_GOLD_PURCHASED, value);
        }
    }

    public int st_gold_purchased_first
    {
        get
        {
            return GetKvPref<int>(ST_GOLD_PURCHASED_FIRST, 0);
        }
        set
        {
            SetKvPref<int>(ST_GOLD_PURCHASED_FIRST, value);
        }
    }

    public int st_gold_used
    {
        get
        {
            return GetKvPref<int>(ST_GOLD_USED, 0);
        }
        set
        {
            SetKvPref<int>(ST_GOLD_USED, value);
        }
    }

    public int st_grenade_kill
    {
        get
        {
            return GetKvPref<int>(ST_GRENADE_KILL, 0);
        }
        set
        {
            SetKvPref<int>(ST_GRENADE_KILL, value);
        }
    }

    public int st_heal_intime
    {
        get
        {
            return GetKvPref<int>(ST_HEAL_INTIME, 0);
        }
        set
        {
            SetKvPref<int>(ST_HEAL_INTIME, value);
        }
    }

    /// <summary>
    /// The fallback of 1 matches the constructor seed, so a fresh install reads 1 either way.
    /// </summary>
    public int st_install_day
    {
        get
        {
            return GetKvPref<int>(ST_INSTALL_DAY, 1);
        }
        set
        {
            SetKvPref<int>(ST_INSTALL_DAY, value);
        }
    }

    /// <summary>
    /// A string preference that the constructor seeds as empty and that this class never sets.
    /// </summary>
    public string st_install_first
    {
        get
        {
            return GetKvPref<string>(ST_INSTALL_FIRST, string.Empty);
        }
        set
        {
            SetKvPref<string>(ST_INSTALL_FIRST, value);
        }
    }

    public int st_lottery_spin
    {
        get
        {
            return GetKvPref<int>(ST_LOTTERY_SPIN, 0);
        }
        set
        {
            SetKvPref<int>(ST_LOTTERY_SPIN, value);
        }
    }

    public int st_mission_complete
    {
        get
        {
            return GetKvPref<int>(ST_MISSION_COMPLETE, 0);
        }
        set
        {
            SetKvPref<int>(ST_MISSION_COMPLETE, value);
        }
    }

    public int st_mission_complete_all
    {
        get
        {
            return GetKvPref<int>(ST_MISSION_COMPLETE_ALL, 0);
        }
        set
        {
            SetKvPref<int>(ST_MISSION_COMPLETE_ALL, value);
        }
    }

    public int st_mission_max
    {
        get
        {
            return GetKvPref<int>(ST_MISSION_MAX, 0);
        }
        set
        {
            SetKvPref<int>(ST_MISSION_MAX, value);
        }
    }

    public string st_name
    {
        get
        {
            return GetKvPref<string>(ST_NAME, string.Empty);
        }
        set
        {
            SetKvPref<string>(ST_NAME, value);
        }
    }

    public int st_notplay_7
    {
        get
        {
            return GetKvPref<int>(ST_NOTPLAY_7, 0);
        }
        set
        {
            SetKvPref<int>(ST_NOTPLAY_7, value);
        }
    }

    public string st_pb_id
    {
        get
        {
            return GetKvPref<string>(ST_PB_ID, string.Empty);
        }
        set
        {
            SetKvPref<string>(ST_PB_ID, value);
        }
    }

    public string st_pr_id
    {
        get
        {
            return GetKvPref<string>(ST_PR_ID, string.Empty);
        }
        set
        {
            SetKvPref<string>(ST_PR_ID, value);
        }
    }

    /// <summary>
    /// Bool statistics are stored as 1 or 0 ints; any other stored int reads as false.
    /// </summary>
    public bool st_purchase_buck_first
    {
        get
        {
            return GetKvPref<bool>(ST_PURCHASE_BUCK_FIRST, false);
        }
        set
        {
            SetKvPref<bool>(ST_PURCHASE_BUCK_FIRST, value);
        }
    }

    public bool st_purchase_gold_first
    {
        get
        {
            return GetKvPref<bool>(ST_PURCHASE_GOLD_FIRST, false);
        }
        set
        {
            SetKvPref<bool>(ST_PURCHASE_GOLD_FIRST, value);
        }
    }

    public int st_pvp_play
    {
        get
        {
            return GetKvPref<int>(ST_PVP_PLAY, 0);
        }
        set
        {
            SetKvPref<int>(ST_PVP_PLAY, value);
        }
    }

    public int st_quick_delivery
    {
        get
        {
            return GetKvPref<int>(ST_QUICK_DELIVERY, 0);
        }
        set
        {
            SetKvPref<int>(ST_QUICK_DELIVERY, value);
        }
    }

    public bool st_rated
    {
        get
        {
            return GetKvPref<bool>(ST_RATED, false);
        }
        set
        {
            SetKvPref<bool>(ST_RATED, value);
        }
    }

    public int st_star_count
    {
        get
        {
            return GetKvPref<int>(ST_STAR_COUNT, 0);
        }
        set
        {
            SetKvPref<int>(ST_STAR_COUNT, value);
        }
    }

    public int st_support_purchased
    {
        get
        {
            return GetKvPref<int>(ST_SUPPORT_PURCHASED, 0);
        }
        set
        {
            SetKvPref<int>(ST_SUPPORT_PURCHASED, value);
        }
    }

    public int st_support_used
    {
        get
        {
            return GetKvPref<int>(ST_SUPPORT_USED, 0);
        }
        set
        {
            SetKvPref<int>(ST_SUPPORT_USED, value);
        }
    }

    public int st_time_left_min
    {
        get
        {
            return GetKvPref<int>(ST_TIME_LEFT_MIN, 0);
        }
        set
        {
            SetKvPref<int>(ST_TIME_LEFT_MIN, value);
        }
    }

    public int st_time_played
    {
        get
        {
            return GetKvPref<int>(ST_TIME_PLAYED, 0);
        }
        set
        {
            SetKvPref<int>(ST_TIME_PLAYED, value);
        }
    }

    /// <summary>
    /// The fallback of 2 matches the constructor seed for the owned-weapon count.
    /// </summary>
    public int st_weapon_owned
    {
        get
        {
            return GetKvPref<int>(ST_WEAPON_OWNED, 2);
        }
        set
        {
            SetKvPref<int>(ST_WEAPON_OWNED, value);
        }
    }

    public int st_weapon_purchased
    {
        get
        {
            return GetKvPref<int>(ST_WEAPON_PURCHASED, 0);
        }
        set
        {
            SetKvPref<int>(ST_WEAPON_PURCHASED, value);
        }
    }

    public int st_weapon_upgrade
    {
        get
        {
            return GetKvPref<int>(ST_WEAPON_UPGRADE, 0);
        }
        set
        {
            SetKvPref<int>(ST_WEAPON_UPGRADE, value);
        }
    }

    /// <summary>
    /// The TMP_ properties are in-memory only; each getter's fallback equals the value the
    /// constructor seeds.
    /// </summary>
    public bool tmp_ad
    {
        get
        {
            return GetKv<bool>(TMP_AD, false);
        }
        set
        {
            SetKv<bool>(TMP_AD, value);
        }
    }

    public string tmp_buy_type
    {
        get
        {
            return GetKv<string>(TMP_BUY_TYPE, string.Empty);
        }
        set
        {
            SetKv<string>(TMP_BUY_TYPE, value);
        }
    }

    public float tmp_combo_time_current
    {
        get
        {
            return GetKv<float>(TMP_COMBO_TIME_CURRENT, 0f);
        }
        set
        {
            SetKv<float>(TMP_COMBO_TIME_CURRENT, value);
        }
    }

    public float tmp_combo_time_once
    {
        get
        {
            return GetKv<float>(TMP_COMBO_TIME_ONCE, 6f);
        }
        set
        {
            SetKv<float>(TMP_COMBO_TIME_ONCE, value);
        }
    }

    public string tmp_current_mission
    {
        get
        {
            return GetKv<string>(TMP_CURRENT_MISSION, "MissionInfo_03");
        }
        set
        {
            SetKv<string>(TMP_CURRENT_MISSION, value);
        }
    }

    public bool tmp_energy_free
    {
        get
        {
            return GetKv<bool>(TMP_ENERGY_FREE, false);
        }
        set
        {
            SetKv<bool>(TMP_ENERGY_FREE, value);
        }
    }

    public string tmp_event_trigger
    {
        get
        {
            return GetKv<string>(TMP_EVENT_TRIGGER, string.Empty);
        }
        set
        {
            SetKv<string>(TMP_EVENT_TRIGGER, value);
        }
    }

    public int tmp_failed
    {
        get
        {
            return GetKv<int>(TMP_FAILED, 0);
        }
        set
        {
            SetKv<int>(TMP_FAILED, value);
        }
    }

    /// <summary>
    /// The only TMP_ bool whose fallback is true, matching its constructor seed.
    /// </summary>
    public bool tmp_failed_showed
    {
        get
        {
            return GetKv<bool>(TMP_FAILED_SHOWED, true);
        }
        set
        {
            SetKv<bool>(TMP_FAILED_SHOWED, value);
        }
    }

    /// <summary>
    /// The game cash, drop and exp values are in-memory floats seeded at 1f by the constructor and
    /// reused as getter fallbacks.
    /// </summary>
    public float tmp_game_cash
    {
        get
        {
            return GetKv<float>(TMP_GAME_CASH, 1f);
        }
        set
        {
            SetKv<float>(TMP_GAME_CASH, value);
        }
    }

    public float tmp_game_drop
    {
        get
        {
            return GetKv<float>(TMP_GAME_DROP, 1f);
        }
        set
        {
            SetKv<float>(TMP_GAME_DROP, value);
        }
    }

    public float tmp_game_exp
    {
        get
        {
            return GetKv<float>(TMP_GAME_EXP, 1f);
        }
        set
        {
            SetKv<float>(TMP_GAME_EXP, value);
        }
    }

    public bool tmp_notify_showed
    {
        get
        {
            return GetKv<bool>(TMP_NOTIFY_SHOWED, false);
        }
        set
        {
            SetKv<bool>(TMP_NOTIFY_SHOWED, value);
        }
    }

    public string tmp_open_type
    {
        get
        {
            return GetKv<string>(TMP_OPEN_TYPE, string.Empty);
        }
        set
        {
            SetKv<string>(TMP_OPEN_TYPE, value);
        }
    }

    public int tmp_played
    {
        get
        {
            return GetKv<int>(TMP_PLAYED, 0);
        }
        set
        {
            SetKv<int>(TMP_PLAYED, value);
        }
    }

    public string tmp_trial_weapon
    {
        get
        {
            return GetKv<string>(TMP_TRIAL_WEAPON, string.Empty);
        }
        set
        {
            SetKv<string>(TMP_TRIAL_WEAPON, value);
        }
    }

    /// <summary>
    /// TUTORIALS_ALL is the only tutorial flag whose fallback and constructor seed are true; the
    /// others start false.
    /// </summary>
    public bool tutorials_all
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_ALL, true);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_ALL, value);
        }
    }

    public bool tutorials_mission
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_MISSION, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_MISSION, value);
        }
    }

    public bool tutorials_playing
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_PLAYING, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_PLAYING, value);
        }
    }

    public bool tutorials_playing_gatling
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_PLAYING_GATLING, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_PLAYING_GATLING, value);
        }
    }

    public bool tutorials_playing_hostage
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_PLAYING_HOSTAGE, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_PLAYING_HOSTAGE, value);
        }
    }

    public bool tutorials_playing_oildrum
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_PLAYING_OILDRUM, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_PLAYING_OILDRUM, value);
        }
    }

    public bool tutorials_playing_sniper
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_PLAYING_SNIPER, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_PLAYING_SNIPER, value);
        }
    }

    public bool tutorials_playing_tnt
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_PLAYING_TNT, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_PLAYING_TNT, value);
        }
    }

    public bool tutorials_start
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_START, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_START, value);
        }
    }

    public bool tutorials_upgrade
    {
        get
        {
            return GetKvPref<bool>(TUTORIALS_UPGRADE, false);
        }
        set
        {
            SetKvPref<bool>(TUTORIALS_UPGRADE, value);
        }
    }

    /// <summary>
    /// Weapon caps are in-memory ints whose getter fallbacks equal the constructor seeds.
    /// </summary>
    public int weapon_acc_max
    {
        get
        {
            return GetKv<int>(WEAPON_ACC_MAX, 100);
        }
        set
        {
            SetKv<int>(WEAPON_ACC_MAX, value);
        }
    }

    public int weapon_att_max
    {
        get
        {
            return GetKv<int>(WEAPON_ATT_MAX, 480);
        }
        set
        {
            SetKv<int>(WEAPON_ATT_MAX, value);
        }
    }

    public int weapon_cri_max
    {
        get
        {
            return GetKv<int>(WEAPON_CRI_MAX, 80);
        }
        set
        {
            SetKv<int>(WEAPON_CRI_MAX, value);
        }
    }

    public int weapon_rld_max
    {
        get
        {
            return GetKv<int>(WEAPON_RLD_MAX, 130);
        }
        set
        {
            SetKv<int>(WEAPON_RLD_MAX, value);
        }
    }
    /// <summary>
    /// The private adapters box each typed read as IComparable so that GetValue can cache them as
    /// Func&lt;string, IComparable&gt;; a missing in-memory key read this way also gets default(T)
    /// stored.
    /// </summary>
    private IComparable GetIntKv(string k)
    {
        return GetKv<int>(k);
    }

    private IComparable GetFloatKv(string k)
    {
        return GetKv<float>(k);
    }

    private IComparable GetBoolKv(string k)
    {
        return GetKv<bool>(k);
    }

    private IComparable GetStringKv(string k)
    {
        return GetKv<string>(k);
    }

    /// <summary>
    /// Preference adapters read without a fallback, so absent keys give 0, 0f or an empty string.
    /// </summary>
    private IComparable GetIntKvPref(string k)
    {
        return GetKvPref<int>(k);
    }

    private IComparable GetFloatKvPref(string k)
    {
        return GetKvPref<float>(k);
    }

    private IComparable GetStringKvPref(string k)
    {
        return GetKvPref<string>(k);
    }

    /// <summary>
    /// Used as GetValue's fallback adapter; it reads GetInt(key) == 1, so a key found nowhere gives
    /// false.
    /// </summary>
    private IComparable GetBoolKvPref(string k)
    {
        return GetKvPref<bool>(k);
    }
}
