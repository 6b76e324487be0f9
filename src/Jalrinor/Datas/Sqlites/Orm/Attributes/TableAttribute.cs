/*
 * Names a class's table; ClassParser uses the class name when Name is empty.
 */
using System;

namespace Jalrinor.Datas.Sqlites.Orm.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class TableAttribute : Attribute
    {
        public string Name { get; set; }
        public TableAttribute()
        {
        }
    }
}
