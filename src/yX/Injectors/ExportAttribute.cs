using System;

namespace yX.Injectors
{
    /// <summary>
    /// Marks a field or property whose value the Injector exports under Key; with no Key, the key
    /// is the member's type name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ExportAttribute : Attribute
    {
        public string Key { get; set; }
    }
}
