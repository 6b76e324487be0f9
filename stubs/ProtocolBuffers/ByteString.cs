// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// immutable bytes, as the generated ParseFrom(ByteString) overloads take them.
namespace Google.ProtocolBuffers
{
    public sealed class ByteString
    {
        private readonly byte[] bytes;

        internal ByteString(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] ToByteArray()
        {
            return (byte[])bytes.Clone();
        }
    }
}
