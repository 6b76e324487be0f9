using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    /// <summary>
    /// One mission task (a star); its ID is also the Localization key of its text. It is finished
    /// when its condition over game-context keys holds, e.g. "og_hp_left >= 0.5".
    /// </summary>
    [System.Serializable]
    public class TaskInfo : IDataItem<string> {

        [Column(IsPrimaryKey=true)]
        public string ID;

        [Column(Upgrade=true)]
        public string condition;

        [Column(Ignore=true)]
        protected GameContextBoolCsExpression conditionExp;

        [Column(Ignore=true)]
        public string DataId {
            get { return ID; }
            set { ID = value; }
        }

        public override bool Equals (object obj) {
            return ID.Equals (((TaskInfo)obj).ID);
        }

        /// <summary>
        /// The condition is parsed on the first call and read again on every call.
        /// </summary>
        public bool IsFinished () {
            if (conditionExp == null) {
                conditionExp = GameContextBoolCsExpression.Get (condition);
                conditionExp.Parse ();
            }
            return conditionExp.Value ();
        }
    }
}
