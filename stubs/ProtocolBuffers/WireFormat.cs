// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// a tag is (field number << 3) | wire type, and wire type 4 ends a group.
namespace Google.ProtocolBuffers
{
    public static class WireFormat
    {
        public static bool IsEndGroupTag(uint tag)
        {
            return (tag & 7) == 4;
        }
    }
}
