using Jalrinor.Cs;
using Jalrinor.Datas.Sqlites.Orm;
using Jalrinor.Datas.Sqlites.Orm.Attributes;

namespace Jalrinor.Excel
{
    /// <summary>
    /// Currency pack row. Its equality depends only on id.
    /// </summary>
    [System.Serializable]
    public class Bucks : IDataItem<string>
    {
        /// <summary>
        ///     bucks id.
        /// </summary>
        public string id;

        /// <summary>
        ///     price dollars.（real price）
        /// </summary>
        [Column(Upgrade = true)]
        public string price_dollars;

        [Column(Upgrade = true)]
        /// <summary>
        ///     bucks count.
        /// </summary>
        public int count;

        [Column(Upgrade = true)]
		public string icon;

        [Column(Upgrade = true)]
        public bool adfree;

        /// <summary>
        /// The doc comment sits after the attribute, so it may not show up as documentation.
        /// </summary>
        [Column(Upgrade = true)]
        /// <summary>
        ///     the price cost of bucks when bought.
        /// </summary>
        public int price;

        [Column(Ignore=true)]
        public virtual string DataId
        {
            get { return id; }
            set { id = value; }
        }

        public override bool Equals(object obj)
        {
            // Any non-Bucks argument throws InvalidCastException here.
            return id.Equals(((Bucks) obj).id);
        }
    }
}
