/*
 * Maps one property to an SQLite column: its SQL type and literal text come from the property type
 * via ColumnInfoFactory, and a read value is converted back to that type before it is set.
 */
using System.Reflection;

namespace Jalrinor.Datas.Sqlites.Orm
{
    /// <summary>
    /// The property twin of FieldColumnInfo.
    /// </summary>
    public class PropertyColumnInfo : ColumnInfo
    {
        protected PropertyInfo propertyInfo;

        public PropertyColumnInfo(PropertyInfo propertyInfo)
        {
            this.propertyInfo = propertyInfo;
        }

        public override string GetColType()
        {
            return ColumnInfoFactory.GetColType(propertyInfo.PropertyType);
        }

        public override string GetStr(object obj)
        {
            return ColumnInfoFactory.ToLiteral(propertyInfo.GetValue(obj, null));
        }

        public override void SetValue(object obj, ValueHolder valueHolder)
        {
            string name = ClassParser.GetColumnName(propertyInfo);
            // A null or DBNull read for this column name sets the type's default value, such as 0
            // for an int.
            propertyInfo.SetValue(obj, ColumnInfoFactory.Convert(valueHolder.GetValue(name), propertyInfo.PropertyType), null);
        }
    }
}
