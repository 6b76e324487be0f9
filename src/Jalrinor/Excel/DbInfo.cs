/*
 * Key-value row whose equality rests on key alone; Equals returns false for null or non-DbInfo
 * arguments.
 */
using UnityEngine;
using Jalrinor.Datas.Sqlites.Orm.Attributes;
using Jalrinor.Datas.Sqlites.Orm;

namespace Jalrinor.Excel {
    [System.Serializable]
    public class DbInfo {	
	
		[Column(IsPrimaryKey=true)]
		public string key;
	
		public string value;

        public override bool Equals (object obj) {
            return obj != null && obj is DbInfo && key.Equals (((DbInfo)obj).key);
        }

    }
}
