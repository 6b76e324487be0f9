using System;

namespace yX.Injectors
{
    /// <summary>
    /// Marks a class of which the Injector makes one instance, the first time an import of that
    /// type finds nothing exported, and exports it for every later import.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportPreAttribute : Attribute
    {
        internal virtual object Create(Type type)
        {
            return Activator.CreateInstance(type);
        }
    }
}
