using System;
using System.Collections.Generic;
using System.Data;

namespace Jalrinor.Datas.Sqlites.Orm
{
    /// <summary>
    /// One row of a result set, read by column name.
    /// </summary>
    public class ValueHolder
    {
        private Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public ValueHolder(IDataRecord record)
        {
            for (int i = 0; i < record.FieldCount; i++)
            {
                values[record.GetName(i)] = record.IsDBNull(i) ? null : record.GetValue(i);
            }
        }

        /// <summary>
        /// Null when the row has no such column or holds NULL there.
        /// </summary>
        public object GetValue(string columnName)
        {
            object value;
            values.TryGetValue(columnName, out value);
            return value;
        }
    }
}
