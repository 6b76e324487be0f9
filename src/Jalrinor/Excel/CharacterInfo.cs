/*
 * Holds one character row keyed by ID, with stats, two weapon slots, three skill references and
 * asset locations as public fields. DataId exposes ID for the IDataItem<string> contract, and
 * equality rests on ID alone.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class CharacterInfo : IDataItem<string> {	
	
		[Column(IsPrimaryKey=true)]
		public string ID;
	
		[Column(Upgrade=true)]
		public string name;
	
		[Column(Upgrade=true)]
		public string type;
	
		[Column(Upgrade=true)]
		public int level;
	
		[Column(Upgrade=true)]
		public int power;
	
		[Column(Upgrade=true)]
		public int hp;
	
		[Column(Upgrade=true)]
		public int atk;
	
		[Column(Upgrade=true)]
		public float rage;
	
		[Column(Upgrade=true)]
		public int exp;   
	
		[Column(Upgrade=true)]
		public int money;
	
		[Column(Upgrade=true)]
		public string weapon1;
	
		[Column(Upgrade=true)]
		public string weapon2;
	
		[Column(Upgrade=true)]
		public string SkillInfo_ID_1;
	
		[Column(Upgrade=true)]
		public string SkillInfo_ID_2;
	
		[Column(Upgrade=true)]
		public string SkillInfo_ID_3;
	
		[Column(Upgrade=true)]
		public string mask_list;
	
		[Column(Upgrade=true)]
		public string icon;
	
		[Column(Upgrade=true)]
		public string path;
	
		[Column(Upgrade=true)]
		public string download_url;

        [Column(Ignore=true)]
		public int currentHp;

	
		
		/// <summary>
		/// Reads and writes ID directly, so setting DataId changes the key that Equals compares.
		/// </summary>
		[Column(Ignore=true)]
	    public string DataId {
            get { return ID; }
            set { ID = value; }
        }

        /// <summary>
        /// Two characters are equal when their IDs match, whatever their stats; the argument is
        /// cast directly, so it must be a non-null CharacterInfo whose ID is set.
        /// </summary>
        public override bool Equals (object obj) {
            return ID.Equals (((CharacterInfo)obj).ID);
        }

    }
}
