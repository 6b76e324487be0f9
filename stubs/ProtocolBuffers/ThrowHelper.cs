// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// the null check of the generated setters.
using System;

namespace Google.ProtocolBuffers
{
    public static class ThrowHelper
    {
        public static void ThrowIfNull(object value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }
        }
    }
}
