using System;
using UnityEngine;
using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    /// <summary>
    /// A weapon; the ItemInfo row of the same ID holds whether the player owns it (count) and its
    /// price. It has four parts (PART_ATT, PART_CRI, PART_RLD, PART_ACC), each upgraded level by
    /// level; the per-level lists are comma lists in the row, read by Init, where entry n is the
    /// value at level n.
    /// </summary>
    [System.Serializable]
    public class WeaponInfo : IDataItem<string> {

        [Column(IsPrimaryKey=true)]
        public string ID;

        [Column(Upgrade=true)]
        public string name;

        /// <summary>
        /// 1 assault, 2 sniper.
        /// </summary>
        [Column(Upgrade=true)]
        public int type;

        [Column(Upgrade=true)]
        public string icon_id;

        [Column(Upgrade=true)]
        public string download_url;

        [Column(Upgrade=true)]
        public int power_init;

        /// <summary>
        /// Each part level adds this share of power_init to power.
        /// </summary>
        [Column(Upgrade=true)]
        public float power_up_percent;

        /// <summary>
        /// Player level from which the weapon can be bought; a special sale sets it to 0.
        /// </summary>
        [Column(Upgrade=true)]
        public int limit_level;

        /// <summary>
        /// ItemInfo ID and count paid to unlock the weapon before that level.
        /// </summary>
        [Column(Upgrade=true)]
        public string limit_price_type;

        [Column(Upgrade=true)]
        public int limit_price_count;

        [Column(Upgrade=true)]
        public int special_price;

        [Column(Upgrade=true)]
        public string special_price_tye;

        /// <summary>
        /// Magazine size.
        /// </summary>
        [Column(Upgrade=true)]
        public int cart;

        /// <summary>
        /// A hit does dmg give or take this share.
        /// </summary>
        [Column(Upgrade=true)]
        public float dmg_range;

        [Column(Upgrade=true)]
        public string dmg_list;

        /// <summary>
        /// Damage the CRI, RLD and ACC parts each add at their level.
        /// </summary>
        [Column(Upgrade=true)]
        public string dmg_extra_list;

        /// <summary>
        /// Critical chance in percent.
        /// </summary>
        [Column(Upgrade=true)]
        public string cri_list;

        /// <summary>
        /// Reload time in seconds.
        /// </summary>
        [Column(Upgrade=true)]
        public string rld_list;

        [Column(Upgrade=true)]
        public string acc_list;

        /// <summary>
        /// Seconds an upgrade to each level takes.
        /// </summary>
        [Column(Upgrade=true)]
        public string up_time;

        /// <summary>
        /// Price of an upgrade to each level, paid in the part's item of up_price_type (one ItemInfo
        /// ID per part, in the order ATT, CRI, RLD, ACC).
        /// </summary>
        [Column(Upgrade=true)]
        public string up_price;

        [Column(Upgrade=true)]
        public string up_price_type;

        /// <summary>
        /// The other way to pay an upgrade to each level.
        /// </summary>
        [Column(Upgrade=true)]
        public string up_option_price;

        [Column(Upgrade=true)]
        public string up_option_price_type;

        /// <summary>
        /// Price of delivering a queued upgrade to each level at once.
        /// </summary>
        [Column(Upgrade=true)]
        public string quick_price;

        [Column(Upgrade=true)]
        public string quick_price_type;

        public int dmgLevel;
        public int criLevel;
        public int rldLevel;
        public int accLevel;
        public bool isSpecialSale;
        public bool isSpecialSaled;
        public bool limit_unlocked;
        public bool isNewUnlock;

        [Column(Ignore=true)]
        public int currentCart;

        [Column(Ignore=true)]
        public float[] dmgList;
        [Column(Ignore=true)]
        public float[] dmgExtraList;
        [Column(Ignore=true)]
        public float[] criList;
        [Column(Ignore=true)]
        public float[] rldList;
        [Column(Ignore=true)]
        public float[] accList;

        [Column(Ignore=true)]
        private int[] upTimes;
        [Column(Ignore=true)]
        private int[] upPrices;
        [Column(Ignore=true)]
        private string[] upPriceTypes;
        [Column(Ignore=true)]
        private int[] upOptionPrices;
        [Column(Ignore=true)]
        private int[] quickPrices;

        [Column(Ignore=true)]
        public string DataId {
            get { return ID; }
            set { ID = value; }
        }

        [Column(Ignore=true)]
        public bool isOwned {
            get { return ShooterData.Instance.GetItemInfo (ID).count > 0; }
        }

        [Column(Ignore=true)]
        public bool isEquiped {
            get { return ID == Singleton<GameContext>.Instance.player_weapon1 || ID == Singleton<GameContext>.Instance.player_weapon2; }
        }

        [Column(Ignore=true)]
        public int power {
            get { return power_init + PowerStep () * (dmgLevel + criLevel + rldLevel + accLevel); }
        }

        [Column(Ignore=true)]
        public int powerMax {
            get { return power_init + PowerStep () * (dmgList.Length + criList.Length + rldList.Length + accList.Length - 4); }
        }

        [Column(Ignore=true)]
        public float dmg { get { return Dmg (dmgLevel); } }
        [Column(Ignore=true)]
        public float dmgNext { get { return Dmg (dmgLevel + 1); } }
        [Column(Ignore=true)]
        public float dmgMax { get { return At (dmgList, dmgList.Length) + 3 * At (dmgExtraList, dmgExtraList.Length); } }

        [Column(Ignore=true)]
        public float cri { get { return At (criList, criLevel); } }
        [Column(Ignore=true)]
        public float criNext { get { return At (criList, criLevel + 1); } }
        [Column(Ignore=true)]
        public float criMax { get { return At (criList, criList.Length); } }

        [Column(Ignore=true)]
        public float rld { get { return At (rldList, rldLevel); } }
        [Column(Ignore=true)]
        public float rldNext { get { return At (rldList, rldLevel + 1); } }
        [Column(Ignore=true)]
        public float rldMax { get { return At (rldList, rldList.Length); } }

        [Column(Ignore=true)]
        public float acc { get { return At (accList, accLevel); } }
        [Column(Ignore=true)]
        public float accNext { get { return At (accList, accLevel + 1); } }
        [Column(Ignore=true)]
        public float accMax { get { return At (accList, accList.Length); } }

        public override bool Equals (object obj) {
            return ID.Equals (((WeaponInfo)obj).ID);
        }

        /// <summary>
        /// Reads the level lists and fills the magazine.
        /// </summary>
        public void Init () {
            dmgList = ToFloats (dmg_list);
            dmgExtraList = ToFloats (dmg_extra_list);
            criList = ToFloats (cri_list);
            rldList = ToFloats (rld_list);
            accList = ToFloats (acc_list);
            upTimes = ToInts (up_time);
            upPrices = ToInts (up_price);
            upPriceTypes = up_price_type.Split (',');
            upOptionPrices = ToInts (up_option_price);
            quickPrices = ToInts (quick_price);
            currentCart = cart;
        }

        /// <summary>
        /// An owned weapon with a part below its top level.
        /// </summary>
        public bool IsUpdatable () {
            return IsUpdatable ("PART_ATT") || IsUpdatable ("PART_CRI") || IsUpdatable ("PART_RLD") || IsUpdatable ("PART_ACC");
        }

        public bool IsUpdatable (string part) {
            float[] list = GetList (part);
            return list != null && isOwned && GetLevel (part) < list.Length - 1;
        }

        /// <summary>
        /// A weapon not owned yet that is bought with parts (fragments) shows how many are held.
        /// </summary>
        public bool IsShowPart () {
            string price = ShooterData.Instance.GetItemInfo (ID).price;
            return !isOwned && Array.IndexOf ((ShooterData.PARTS + "," + ShooterData.PARTS_PVP).Split (','), price) >= 0;
        }

        public int GetUpTime (int level) {
            return upTimes[Index (upTimes.Length, level)];
        }

        public int GetUpPrice (string part) {
            return upPrices[Index (upPrices.Length, GetLevel (part) + 1)];
        }

        public string GetUpPriceType (string part) {
            return upPriceTypes[PartIndex (part)];
        }

        public int GetUpOptionPrice (string part) {
            return upOptionPrices[Index (upOptionPrices.Length, GetLevel (part) + 1)];
        }

        public string GetUpOptionPriceType (string part) {
            return up_option_price_type;
        }

        public int GetQuickPrice (string part) {
            return quickPrices[Index (quickPrices.Length, GetLevel (part) + 1)];
        }

        public string GetQuickPriceType (string part) {
            return quick_price_type;
        }

        private float Dmg (int level) {
            return At (dmgList, level) + At (dmgExtraList, criLevel) + At (dmgExtraList, rldLevel) + At (dmgExtraList, accLevel);
        }

        private int PowerStep () {
            return (int)(power_init * power_up_percent + 0.01f);
        }

        private int GetLevel (string part) {
            switch (part) {
                case "PART_ATT": return dmgLevel;
                case "PART_CRI": return criLevel;
                case "PART_RLD": return rldLevel;
                case "PART_ACC": return accLevel;
            }
            return 0;
        }

        private float[] GetList (string part) {
            switch (part) {
                case "PART_ATT": return dmgList;
                case "PART_CRI": return criList;
                case "PART_RLD": return rldList;
                case "PART_ACC": return accList;
            }
            return null;
        }

        private static int PartIndex (string part) {
            return Array.IndexOf (new string[] { "PART_ATT", "PART_CRI", "PART_RLD", "PART_ACC" }, part);
        }

        /// <summary>
        /// A level past either end of a list reads the nearest entry.
        /// </summary>
        private static int Index (int length, int level) {
            return Mathf.Max (0, Mathf.Min (length - 1, level));
        }

        private static float At (float[] list, int level) {
            return list[Index (list.Length, level)];
        }

        private static float[] ToFloats (string str) {
            return Array.ConvertAll (str.Split (','), s => float.Parse (s, System.Globalization.CultureInfo.InvariantCulture));
        }

        private static int[] ToInts (string str) {
            return Array.ConvertAll (str.Split (','), s => int.Parse (s, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
