/*
 * Describes one item keyed by ID, with name, icon, tips and a price; DataId mirrors ID and
 * equality compares IDs only.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class ItemInfo : IDataItem<string> {	
	
		[Column(IsPrimaryKey=true)]
		public string ID;
	
		[Column(Upgrade=true)]
		public string name;
	
		[Column(Upgrade=true)]
		public string icon;
	
        /// <summary>
        /// count and count_limit have no Column attribute; CollectionInfo.IsAvailable reads count
        /// as the amount the player holds.
        /// </summary>
        public int count;

        public int count_limit;
	
		[Column(Upgrade=true)]
		public string tips;
	
		[Column(Upgrade=true)]
		public string price;
	
		[Column(Upgrade=true)]
		public int price_count;

	    [Column(Ignore=true)]
	    public string DataId {
            get { return ID; }
            set { ID = value; }
        }

        public override bool Equals (object obj) {
            return ID.Equals (((ItemInfo)obj).ID);
        }
    }
}
