/*
 * Defines one daily reward row keyed by id, naming a reward item and count with display text and
 * two icons; DataId mirrors id and Equals compares ids only, casting the argument directly.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class DailyRewardInfo : IDataItem<string> {	
	
		[Column(IsPrimaryKey=true)]
		public string id;
	
		[Column(Upgrade=true)]
		public string name;

		[Column(Upgrade=true)]
		public string description;
	
		[Column(Upgrade=true)]
		public string icon;
	
		[Column(Upgrade=true)]
		public string icon2;

		[Column(Upgrade=true)]
		public string reward_id;
	
		[Column(Upgrade=true)]
		public int reward_count;

	
		
		[Column(Ignore=true)]
	    public string DataId {
            get { return id; }
            set { id = value; }
        }

        public override bool Equals (object obj) {
            return id.Equals (((DailyRewardInfo)obj).id);
        }

    }
}
