// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// the base of every generated message. The wire format is handed on to Google.Protobuf.
using System.Collections.Generic;
using System.IO;
using GP = Google.Protobuf;

namespace Google.ProtocolBuffers
{
    public abstract class GeneratedMessageLite<TMessage, TBuilder> : IMessageLite
        where TMessage : GeneratedMessageLite<TMessage, TBuilder>
        where TBuilder : GeneratedBuilderLite<TMessage, TBuilder>
    {
        public abstract TMessage DefaultInstanceForType { get; }

        protected abstract TMessage ThisMessage { get; }

        public abstract bool IsInitialized { get; }

        public abstract int SerializedSize { get; }

        public abstract void WriteTo(ICodedOutputStream output);

        public abstract void PrintTo(TextWriter writer);

        public abstract TBuilder ToBuilder();

        public abstract TBuilder CreateBuilderForType();

        IBuilderLite IMessageLite.WeakCreateBuilderForType()
        {
            return CreateBuilderForType();
        }

        public byte[] ToByteArray()
        {
            byte[] bytes = new byte[SerializedSize];
            GP.CodedOutputStream output = new GP.CodedOutputStream(bytes);
            WriteTo(new CodedOutputStream(output));
            output.CheckNoSpaceLeft();
            return bytes;
        }

        /// <summary>
        /// Writes the size as a varint before the message, so messages can follow each other on one
        /// stream and be read back with ParseDelimitedFrom.
        /// </summary>
        public void WriteDelimitedTo(Stream output)
        {
            GP.CodedOutputStream codedOutput = new GP.CodedOutputStream(output, true);
            codedOutput.WriteLength(SerializedSize);
            WriteTo(new CodedOutputStream(codedOutput));
            codedOutput.Flush();
        }

        /// <summary>
        /// The text form: one "name: value" line per field that is set, embedded messages in braces.
        /// </summary>
        public sealed override string ToString()
        {
            StringWriter writer = new StringWriter();
            PrintTo(writer);
            return writer.ToString();
        }

        protected static void PrintField(string name, bool hasValue, object value, TextWriter writer)
        {
            if (!hasValue)
            {
                return;
            }
            if (value is IMessageLite)
            {
                writer.WriteLine("{0} {{", name);
                ((IMessageLite)value).PrintTo(writer);
                writer.WriteLine("}");
            }
            else if (value is string)
            {
                writer.WriteLine("{0}: \"{1}\"", name, ((string)value).Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n"));
            }
            else if (value is bool)
            {
                writer.WriteLine("{0}: {1}", name, (bool)value ? "true" : "false");
            }
            else
            {
                writer.WriteLine("{0}: {1}", name, value);
            }
        }

        protected static void PrintField<T>(string name, IList<T> value, TextWriter writer)
        {
            foreach (T item in value)
            {
                PrintField(name, true, item, writer);
            }
        }
    }
}
