using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    /// <summary>
    /// A skill; the ItemInfo row of the same ID holds how many the player has and its price.
    /// </summary>
    [System.Serializable]
    public class SkillInfo : IDataItem<string> {

        [Column(IsPrimaryKey=true)]
        public string ID;

        [Column(Upgrade=true)]
        public string name;

        [Column(Upgrade=true)]
        public string description;

        [Column(Upgrade=true)]
        public string icon;

        /// <summary>
        /// What the skill does, e.g. "EnergyExtra" makes the next mission start free.
        /// </summary>
        [Column(Upgrade=true)]
        public string tag;

        /// <summary>
        /// Which missions may draw it as the random skill (RandomSkill filters by it).
        /// </summary>
        [Column(Upgrade=true)]
        public int level;

        /// <summary>
        /// Chance of the random draw, relative to the others'.
        /// </summary>
        [Column(Upgrade=true)]
        public int weight;

        /// <summary>
        /// The skill's strength, e.g. the share of the target's health a rocket takes.
        /// </summary>
        [Column(Upgrade=true)]
        public float num;

        [Column(Ignore=true)]
        public string DataId {
            get { return ID; }
            set { ID = value; }
        }

        public override bool Equals (object obj) {
            return ID.Equals (((SkillInfo)obj).ID);
        }
    }
}
