/*
 * Holds one level-up row keyed by ID with level, exp, hp, energy, type and count values; DataId
 * mirrors ID and Equals compares IDs after casting the argument directly.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class Levelup : IDataItem<string> {	
	
	
		[Column(IsPrimaryKey=true)]
		public string ID;
	
		[Column(Upgrade=true)]
		public int level;
	
		[Column(Upgrade=true)]
		public int exp;
	
		[Column(Upgrade=true)]
		public int hp;
	
		[Column(Upgrade=true)]
		public int energy;
	
		[Column(Upgrade=true)]
		public string type;
	
		[Column(Upgrade=true)]
		public int count;

	    [Column(Ignore=true)]
	    public string DataId {
            get { return ID; }
            set { ID = value; }
        }

        public override bool Equals (object obj) {
            return ID.Equals (((Levelup)obj).ID);
        }
    }
}
