// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// the reader the generated MergeFrom methods call, handing the wire format on to
// Google.Protobuf.CodedInputStream.
using System.Collections.Generic;
using System.IO;
using GP = Google.Protobuf;

namespace Google.ProtocolBuffers
{
    public interface ICodedInputStream
    {
        /// <summary>False at the end of the input. The wire carries no field names: fieldName is null.</summary>
        bool ReadTag(out uint fieldTag, out string fieldName);

        bool ReadString(ref string value);

        bool ReadInt32(ref int value);

        bool ReadInt64(ref long value);

        bool ReadUInt32(ref uint value);

        bool ReadBool(ref bool value);

        void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry);

        void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite;

        bool SkipField();
    }

    public sealed class CodedInputStream : ICodedInputStream
    {
        private readonly GP.CodedInputStream input;

        internal CodedInputStream(byte[] data)
        {
            input = new GP.CodedInputStream(data);
        }

        internal CodedInputStream(Stream stream)
        {
            input = new GP.CodedInputStream(stream, true);
        }

        public bool ReadTag(out uint fieldTag, out string fieldName)
        {
            fieldName = null;
            fieldTag = input.ReadTag();
            return fieldTag != 0;
        }

        public bool ReadString(ref string value)
        {
            value = input.ReadString();
            return true;
        }

        public bool ReadInt32(ref int value)
        {
            value = input.ReadInt32();
            return true;
        }

        public bool ReadInt64(ref long value)
        {
            value = input.ReadInt64();
            return true;
        }

        public bool ReadUInt32(ref uint value)
        {
            value = input.ReadUInt32();
            return true;
        }

        public bool ReadBool(ref bool value)
        {
            value = input.ReadBool();
            return true;
        }

        /// <summary>
        /// An embedded message has the same length-delimited form as bytes: its bytes are read and
        /// merged into the builder.
        /// </summary>
        public void ReadMessage(IBuilderLite builder, ExtensionRegistry extensionRegistry)
        {
            builder.WeakMergeFrom(new CodedInputStream(input.ReadBytes().ToByteArray()), extensionRegistry);
        }

        /// <summary>
        /// Reads the element under the tag just read and adds it; the next element of the field
        /// comes with its own tag.
        /// </summary>
        public void ReadMessageArray<T>(uint fieldTag, string fieldName, ICollection<T> list, T messageType, ExtensionRegistry registry) where T : IMessageLite
        {
            IBuilderLite builder = messageType.WeakCreateBuilderForType();
            ReadMessage(builder, registry);
            list.Add((T)builder.WeakBuildPartial());
        }

        public bool SkipField()
        {
            input.SkipLastField();
            return true;
        }
    }
}
