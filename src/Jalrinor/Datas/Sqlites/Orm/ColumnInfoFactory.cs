using System;
using System.Globalization;
using System.Reflection;

namespace Jalrinor.Datas.Sqlites.Orm
{
    /// <summary>
    /// Picks the ColumnInfo for a member: the Bool ones for bool members, the plain ones otherwise.
    /// </summary>
    public static class ColumnInfoFactory
    {
        public static ColumnInfo newColumnInfo(FieldInfo fieldInfo)
        {
            if (fieldInfo.FieldType == typeof(bool))
            {
                return new BoolColumnInfo(fieldInfo);
            }
            return new FieldColumnInfo(fieldInfo);
        }

        public static ColumnInfo newColumnInfo(PropertyInfo propertyInfo)
        {
            if (propertyInfo.PropertyType == typeof(bool))
            {
                return new BoolPropColumnInfo(propertyInfo);
            }
            return new PropertyColumnInfo(propertyInfo);
        }

        /// <summary>
        /// Whole numbers and enums are INTEGER, fractions REAL, everything else TEXT.
        /// </summary>
        public static string GetColType(Type type)
        {
            if (type.IsEnum || type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte))
            {
                return "INTEGER";
            }
            if (type == typeof(float) || type == typeof(double))
            {
                return "REAL";
            }
            return "TEXT";
        }

        /// <summary>
        /// SQL literal text, quoted the way the Bool column infos quote theirs; a null is the empty text.
        /// </summary>
        public static string ToLiteral(object value)
        {
            if (value is Enum)
            {
                return System.Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            }
            if (value is int || value is long || value is short || value is byte || value is float || value is double)
            {
                return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            string text = value == null ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);
            return "\"" + text.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// SQLite hands back Int64, Double or String; this turns one into the member's type.
        /// </summary>
        public static object Convert(object value, Type type)
        {
            if (value == null || value is DBNull)
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
            }
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
