/*
 * Describes a collection recipe keyed by id: an item to earn, with its icon and count, and four
 * required items, each paired with a needed count. IsAvailable checks the player's current
 * holdings, looked up through ShooterData, against those four requirements.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class CollectionInfo : IDataItem<string> {	
	
		[Column(IsPrimaryKey=true)]
		public string id;
	
		[Column(Upgrade=true)]
		public string item_id;
	
		[Column(Upgrade=true)]
		public int item_count;
	
		[Column(Upgrade=true)]
		public string item_icon;
	
		[Column(Upgrade=true)]
		public string collection_01;
	
		[Column(Upgrade=true)]
		public int collection_01_count;
	
		[Column(Upgrade=true)]
		public string collection_02;
	
		[Column(Upgrade=true)]
		public int collection_02_count;
	
		[Column(Upgrade=true)]
		public string collection_03;
	
		[Column(Upgrade=true)]
		public int collection_03_count;
	
		[Column(Upgrade=true)]
		public string collection_04;
	
		[Column(Upgrade=true)]
		public int collection_04_count;

	
		
		[Column(Ignore=true)]
	    public string DataId {
            get { return id; }
            set { id = value; }
        }

        public override bool Equals (object obj) {
            return id.Equals (((CollectionInfo)obj).id);
        }

        /// <summary>
        /// Fetches all four ItemInfo records first, then requires every held count to reach its
        /// needed count; holding 2 of collection_01 against a need of 3 gives false. Each of the
        /// four ids must resolve to an item.
        /// </summary>
        public bool IsAvailable() {
            ItemInfo item1 = ShooterData.Instance.GetItemInfo(collection_01);
            ItemInfo item2 = ShooterData.Instance.GetItemInfo(collection_02);
            ItemInfo item3 = ShooterData.Instance.GetItemInfo(collection_03);
            ItemInfo item4 = ShooterData.Instance.GetItemInfo(collection_04);

            return  item1.count >= collection_01_count
                &&  item2.count >= collection_02_count
                &&  item3.count >= collection_03_count
                &&  item4.count >= collection_04_count;
        }

    }
}
