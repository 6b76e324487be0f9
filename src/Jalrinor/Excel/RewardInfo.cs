/*
 * Maps a SQLite row through column attributes, with ID as the primary key and the remaining fields
 * flagged Upgrade; fields marked Ignore are never stored.
 */
using System;
using Jalrinor.Datas.Sqlites;
using Jalrinor.Datas.Sqlites.Orm.Attributes;

namespace Jalrinor.Excel
{
    [SerializableAttribute]
    public class RewardInfo : Jalrinor.Datas.Sqlites.Orm.IDataItem<string>
    {
        [Column(IsPrimaryKey = true)]
        public string ID;
        [Column(Upgrade = true)]
        public string name;
        [Column(Upgrade = true)]
        public string key;
        [Column(Upgrade = true)]
        public string ItemInfo_ID;
        [Column(Upgrade = true)]
        public string value;
        [Column(Upgrade = true)]
        public int sample;
        [Column(Upgrade = true)]
        public int weight;
        [Column(Upgrade = true)]
        public int min;
        [Column(Upgrade = true)]
        public int max;
        [Column(Upgrade = true)]
        public bool quality;
        [Column(Ignore = true)]
        public int rewardCount;//奖励个数

        /// <summary>
        /// Reads and writes ID directly, so setting DataId changes the primary key; Ignore keeps it
        /// from becoming a second column.
        /// </summary>
        [Column(Ignore = true)]
        virtual public string DataId { get { return ID; } set { this.ID = value; } }

        public RewardInfo()
        {

        }
        //按唯一标示的ID比较
        public override bool Equals(object obj)
        {
            // Rows with equal ID but different min, max or weight still count as equal.
            return this.ID.Equals(((RewardInfo)obj).ID);
        }

        public override int GetHashCode()
        {
            return this.ID == null ? 0 : this.ID.GetHashCode();
        }

    }
}
