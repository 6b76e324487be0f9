// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// the untyped view of a message that embedded fields and repeated fields are written and read by.
using System.IO;

namespace Google.ProtocolBuffers
{
    public interface IMessageLite
    {
        bool IsInitialized { get; }

        int SerializedSize { get; }

        void WriteTo(ICodedOutputStream output);

        void PrintTo(TextWriter writer);

        byte[] ToByteArray();

        IBuilderLite WeakCreateBuilderForType();
    }
}
