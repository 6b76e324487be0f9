using System;

namespace yX.Injectors
{
    /// <summary>
    /// Like ExportPre, but the one instance is the asset loaded from Resources at path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ExportPreResourceAttribute : ExportPreAttribute
    {
        public string Path { get; private set; }

        public ExportPreResourceAttribute(string path)
        {
            Path = path;
        }

        internal override object Create(Type type)
        {
            return UnityEngine.Resources.Load(Path, type);
        }
    }
}
