using System.Reflection;

namespace Jalrinor.Datas.Sqlites.Orm
{
    /// <summary>
    /// Maps one field: its SQL type from the field type, its value as an SQL literal, and a read
    /// value converted back to the field type.
    /// </summary>
    public class FieldColumnInfo : ColumnInfo
    {
        protected FieldInfo fieldInfo;

        public FieldColumnInfo(FieldInfo fieldInfo)
        {
            this.fieldInfo = fieldInfo;
        }

        public override string GetColType()
        {
            return ColumnInfoFactory.GetColType(fieldInfo.FieldType);
        }

        public override string GetStr(object obj)
        {
            return ColumnInfoFactory.ToLiteral(fieldInfo.GetValue(obj));
        }

        public override void SetValue(object obj, ValueHolder valueHolder)
        {
            string name = ClassParser.GetColumnName(fieldInfo);
            fieldInfo.SetValue(obj, ColumnInfoFactory.Convert(valueHolder.GetValue(name), fieldInfo.FieldType));
        }
    }
}
