/*
 * Describes a gold pack keyed by id, with a price string, gold count, icon and ad-free flag;
 * DataId mirrors id and Equals compares ids only.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {    
    [System.Serializable]
    public class Golds : IDataItem<string> {	
	
		[Column(IsPrimaryKey=true)]
		public string id;
	
		[Column(Upgrade=true)]
		public string price_dollars;
	
		[Column(Upgrade=true)]
		public int count;
	
		[Column(Upgrade=true)]
		public string icon;
	
		[Column(Upgrade=true)]
		public bool adfree;

	    [Column(Ignore=true)]
	    public string DataId {
            get { return id; }
            set { id = value; }
        }

        public override bool Equals (object obj) {
            return id.Equals (((Golds)obj).id);
        }

    }
}
