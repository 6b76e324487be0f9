/*
 * Maps a bool property to a TEXT column. It renders and loads the value as BoolColumnInfo does for
 * fields, but goes through PropertyInfo.
 */
using System.Reflection;

namespace Jalrinor.Datas.Sqlites.Orm
{
    public class BoolPropColumnInfo : PropertyColumnInfo
    {
        public BoolPropColumnInfo(PropertyInfo propertyInfo) : base(propertyInfo)
        {
        }

        public override string GetColType()
        {
            return "TEXT";
        }

        public override string GetStr(object obj)
        {
            object value = propertyInfo.GetValue(obj, null);
            return value != null ? "\"" + value.ToString() + "\"" : "\"false\"";
        }

        public override void SetValue(object obj, ValueHolder valueHolder)
        {
            string name = ClassParser.GetColumnName(propertyInfo);
            if (!string.IsNullOrEmpty(name))
            {
                // Unlike the field version, no try/catch wraps this, so a FormatException from
                // Convert.ToBoolean reaches the caller.
                bool value = System.Convert.ToBoolean(valueHolder.GetValue(name));
                propertyInfo.SetValue(obj, value, null);
            }
        }
    }
}
