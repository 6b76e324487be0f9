/*
 * Per-column contract: the SQL type name, the value as SQL text, and loading a value into an
 * object.
 */
namespace Jalrinor.Datas.Sqlites.Orm
{
    public abstract class ColumnInfo
    {
        public abstract string GetColType();
        public abstract string GetStr(object obj);
        public abstract void SetValue(object obj, ValueHolder valueHolder);
    }
}
