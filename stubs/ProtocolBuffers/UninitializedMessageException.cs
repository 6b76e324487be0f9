// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// thrown by Build() when a required field is missing.
using System;

namespace Google.ProtocolBuffers
{
    public sealed class UninitializedMessageException : Exception
    {
        internal UninitializedMessageException(string messageName) : base(messageName + " is missing required fields.")
        {
        }
    }
}
