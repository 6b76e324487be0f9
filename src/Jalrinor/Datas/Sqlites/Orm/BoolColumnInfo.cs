/*
 * Maps a bool field to a TEXT column. GetStr reads the field and wraps its text in double quotes.
 * SetValue finds the column name through ClassParser, converts the held value with
 * Convert.ToBoolean and assigns it.
 */
using System.Reflection;

namespace Jalrinor.Datas.Sqlites.Orm
{
    public class BoolColumnInfo : FieldColumnInfo
    {
        public BoolColumnInfo(FieldInfo fieldInfo) : base(fieldInfo)
        {
        }

        public override string GetColType()
        {
            return "TEXT";
        }

        public override string GetStr(object obj)
        {
            object value = fieldInfo.GetValue(obj);
            // Since bool.ToString is capitalised, true becomes "True", with the quotes as part of
            // the string.
            return value != null ? "\"" + value.ToString() + "\"" : "\"false\"";
        }

        public override void SetValue(object obj, ValueHolder valueHolder)
        {
            try
            {
                string name = ClassParser.GetColumnName(fieldInfo);
                if (!string.IsNullOrEmpty(name))
                {
                    // Convert.ToBoolean accepts "True" or "false" in any case, and non-zero
                    // numbers give true. Text such as "1" throws FormatException.
                    bool value = System.Convert.ToBoolean(valueHolder.GetValue(name));
                    fieldInfo.SetValue(obj, value);
                }
            }
            catch (System.Exception ex)
            {
                // Conversion or assignment errors are logged and swallowed, leaving the field
                // unchanged.
                Dev.Log.E(ex);
            }
        }
    }
}
