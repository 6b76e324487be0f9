using System;

namespace yX.Injectors
{
    /// <summary>
    /// Marks a field or property that the Injector fills with the object exported under Key; with
    /// no Key, the key is the member's type name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ImportAttribute : Attribute
    {
        public string Key { get; set; }
    }
}
