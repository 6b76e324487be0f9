// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// the writer the generated WriteTo methods call and the size helpers of the generated
// SerializedSize, handing the wire format on to Google.Protobuf.CodedOutputStream.
using System.Collections.Generic;
using GP = Google.Protobuf;

namespace Google.ProtocolBuffers
{
    public interface ICodedOutputStream
    {
        void WriteString(int fieldNumber, string fieldName, string value);

        void WriteInt32(int fieldNumber, string fieldName, int value);

        void WriteInt64(int fieldNumber, string fieldName, long value);

        void WriteUInt32(int fieldNumber, string fieldName, uint value);

        void WriteBool(int fieldNumber, string fieldName, bool value);

        void WriteMessage(int fieldNumber, string fieldName, IMessageLite value);

        void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite;
    }

    public sealed class CodedOutputStream : ICodedOutputStream
    {
        private readonly GP.CodedOutputStream output;

        /// <summary>
        /// Wraps a Google.Protobuf writer, which does the buffering and flushing. The library's own
        /// class is not built from another writer: it is made through its static CreateInstance
        /// methods, from a stream or a byte array.
        /// </summary>
        internal CodedOutputStream(GP.CodedOutputStream output)
        {
            this.output = output;
        }

        public void WriteString(int fieldNumber, string fieldName, string value)
        {
            output.WriteTag(fieldNumber, GP.WireFormat.WireType.LengthDelimited);
            output.WriteString(value);
        }

        public void WriteInt32(int fieldNumber, string fieldName, int value)
        {
            output.WriteTag(fieldNumber, GP.WireFormat.WireType.Varint);
            output.WriteInt32(value);
        }

        public void WriteInt64(int fieldNumber, string fieldName, long value)
        {
            output.WriteTag(fieldNumber, GP.WireFormat.WireType.Varint);
            output.WriteInt64(value);
        }

        public void WriteUInt32(int fieldNumber, string fieldName, uint value)
        {
            output.WriteTag(fieldNumber, GP.WireFormat.WireType.Varint);
            output.WriteUInt32(value);
        }

        public void WriteBool(int fieldNumber, string fieldName, bool value)
        {
            output.WriteTag(fieldNumber, GP.WireFormat.WireType.Varint);
            output.WriteBool(value);
        }

        /// <summary>
        /// Tag, size, then the message itself, whose size its SerializedSize has already cached.
        /// </summary>
        public void WriteMessage(int fieldNumber, string fieldName, IMessageLite value)
        {
            output.WriteTag(fieldNumber, GP.WireFormat.WireType.LengthDelimited);
            output.WriteLength(value.SerializedSize);
            value.WriteTo(this);
        }

        public void WriteMessageArray<T>(int fieldNumber, string fieldName, IEnumerable<T> list) where T : IMessageLite
        {
            foreach (T value in list)
            {
                WriteMessage(fieldNumber, fieldName, value);
            }
        }

        public static int ComputeStringSize(int fieldNumber, string value)
        {
            return GP.CodedOutputStream.ComputeTagSize(fieldNumber) + GP.CodedOutputStream.ComputeStringSize(value);
        }

        public static int ComputeInt32Size(int fieldNumber, int value)
        {
            return GP.CodedOutputStream.ComputeTagSize(fieldNumber) + GP.CodedOutputStream.ComputeInt32Size(value);
        }

        public static int ComputeInt64Size(int fieldNumber, long value)
        {
            return GP.CodedOutputStream.ComputeTagSize(fieldNumber) + GP.CodedOutputStream.ComputeInt64Size(value);
        }

        public static int ComputeUInt32Size(int fieldNumber, uint value)
        {
            return GP.CodedOutputStream.ComputeTagSize(fieldNumber) + GP.CodedOutputStream.ComputeUInt32Size(value);
        }

        public static int ComputeBoolSize(int fieldNumber, bool value)
        {
            return GP.CodedOutputStream.ComputeTagSize(fieldNumber) + GP.CodedOutputStream.ComputeBoolSize(value);
        }

        public static int ComputeMessageSize(int fieldNumber, IMessageLite value)
        {
            int size = value.SerializedSize;
            return GP.CodedOutputStream.ComputeTagSize(fieldNumber) + GP.CodedOutputStream.ComputeLengthSize(size) + size;
        }
    }
}
