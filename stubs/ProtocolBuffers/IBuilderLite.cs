// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// the untyped view of a builder that ICodedInputStream.ReadMessage and ReadMessageArray fill.
namespace Google.ProtocolBuffers
{
    public interface IBuilderLite
    {
        bool IsInitialized { get; }

        IBuilderLite WeakMergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry);

        IMessageLite WeakBuildPartial();
    }
}
