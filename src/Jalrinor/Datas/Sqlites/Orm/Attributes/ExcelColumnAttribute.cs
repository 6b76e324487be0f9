/*
 * Tags a field or property with an integer Index, set as a named argument.
 */
using System;

namespace Jalrinor.Datas.Sqlites.Orm.Attributes
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ExcelColumnAttribute : Attribute
    {
        public int Index;

        public ExcelColumnAttribute()
        {
        }
    }
}
