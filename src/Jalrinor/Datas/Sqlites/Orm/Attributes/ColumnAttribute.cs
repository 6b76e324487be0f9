/*
 * Marks a field or property as a column. It carries a name, an SQL condition, a primary-key flag
 * and an Ignore flag, which ClassParser reads.
 */
using System;

namespace Jalrinor.Datas.Sqlites.Orm.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ColumnAttribute : Attribute
    {
        public string Condition { get; set; }
        public bool Ignore;                
        public bool IsPrimaryKey { get; set; }
        public string Name { get; set; }
        public bool Upgrade;

        public ColumnAttribute()
        {
        }
    }
}
