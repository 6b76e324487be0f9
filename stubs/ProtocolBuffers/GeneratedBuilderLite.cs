// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// the base of every generated builder, with the Build checks and the MergeFrom overloads the
// generated ParseFrom methods call. The wire format is handed on to Google.Protobuf.
using System.IO;

namespace Google.ProtocolBuffers
{
    public abstract class GeneratedBuilderLite<TMessage, TBuilder> : IBuilderLite
        where TMessage : GeneratedMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder>
    {
        protected abstract TBuilder ThisBuilder { get; }

        protected abstract TMessage MessageBeingBuilt { get; }

        public abstract bool IsInitialized { get; }

        public abstract TMessage DefaultInstanceForType { get; }

        public abstract TBuilder Clear();

        public abstract TBuilder Clone();

        public abstract TMessage BuildPartial();

        public abstract TBuilder MergeFrom(TMessage other);

        public abstract TBuilder MergeFrom(ICodedInputStream input);

        public abstract TBuilder MergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry);

        /// <summary>
        /// Refuses a message that lacks a required field, here or in an embedded message.
        /// </summary>
        public TMessage Build()
        {
            if (!IsInitialized)
            {
                throw new UninitializedMessageException(typeof(TMessage).Name);
            }
            return BuildPartial();
        }

        /// <summary>
        /// As Build, for data read from the wire: a missing required field means the data is invalid.
        /// </summary>
        public TMessage BuildParsed()
        {
            if (!IsInitialized)
            {
                throw new InvalidProtocolBufferException(new UninitializedMessageException(typeof(TMessage).Name).Message);
            }
            return BuildPartial();
        }

        /// <summary>
        /// A message of another type is merged through its serialized form.
        /// </summary>
        public virtual TBuilder MergeFrom(IMessageLite other)
        {
            return MergeFrom(other.ToByteArray());
        }

        protected virtual bool ParseUnknownField(ICodedInputStream input, ExtensionRegistry extensionRegistry, uint tag, string fieldName)
        {
            return input.SkipField();
        }

        public TBuilder MergeFrom(byte[] data)
        {
            return MergeFrom(data, ExtensionRegistry.Empty);
        }

        public TBuilder MergeFrom(byte[] data, ExtensionRegistry extensionRegistry)
        {
            return MergeFrom(new CodedInputStream(data), extensionRegistry);
        }

        public TBuilder MergeFrom(ByteString data)
        {
            return MergeFrom(data.ToByteArray(), ExtensionRegistry.Empty);
        }

        public TBuilder MergeFrom(ByteString data, ExtensionRegistry extensionRegistry)
        {
            return MergeFrom(data.ToByteArray(), extensionRegistry);
        }

        public TBuilder MergeFrom(Stream input)
        {
            return MergeFrom(input, ExtensionRegistry.Empty);
        }

        /// <summary>
        /// Reads the stream to its end.
        /// </summary>
        public TBuilder MergeFrom(Stream input, ExtensionRegistry extensionRegistry)
        {
            return MergeFrom(new CodedInputStream(input), extensionRegistry);
        }

        public TBuilder MergeDelimitedFrom(Stream input)
        {
            return MergeDelimitedFrom(input, ExtensionRegistry.Empty);
        }

        /// <summary>
        /// Reads one varint size and then exactly that many bytes, leaving whatever follows on the
        /// stream for the next message. The size is read byte by byte, because Google.Protobuf's
        /// reader buffers ahead.
        /// </summary>
        public TBuilder MergeDelimitedFrom(Stream input, ExtensionRegistry extensionRegistry)
        {
            int size = 0;
            for (int shift = 0; ; shift += 7)
            {
                int b = input.ReadByte();
                if (b < 0)
                {
                    throw InvalidProtocolBufferException.TruncatedMessage();
                }
                if (shift >= 32)
                {
                    throw InvalidProtocolBufferException.MalformedVarint();
                }
                size |= (b & 0x7f) << shift;
                if (b < 0x80)
                {
                    break;
                }
            }
            byte[] data = new byte[size];
            for (int read = 0; read < size; )
            {
                int n = input.Read(data, read, size - read);
                if (n <= 0)
                {
                    throw InvalidProtocolBufferException.TruncatedMessage();
                }
                read += n;
            }
            return MergeFrom(data, extensionRegistry);
        }

        IBuilderLite IBuilderLite.WeakMergeFrom(ICodedInputStream input, ExtensionRegistry extensionRegistry)
        {
            return MergeFrom(input, extensionRegistry);
        }

        IMessageLite IBuilderLite.WeakBuildPartial()
        {
            return BuildPartial();
        }
    }
}
