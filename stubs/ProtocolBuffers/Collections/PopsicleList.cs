// Stand-in for protobuf-csharp-port's lite runtime (Google.ProtocolBuffers, not served on NuGet):
// the list behind a repeated field. A builder adds to it; once the message is built, the list is
// frozen ("popsicle") and refuses changes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Google.ProtocolBuffers.Collections
{
    public interface IPopsicleList<T> : IList<T>
    {
        void Add(IEnumerable<T> collection);
    }

    public sealed class PopsicleList<T> : IPopsicleList<T>
    {
        private readonly List<T> items = new List<T>();
        private bool readOnly;

        public void MakeReadOnly()
        {
            readOnly = true;
        }

        private void ValidateModification()
        {
            if (readOnly)
            {
                throw new NotSupportedException("List is read-only");
            }
        }

        public void Add(IEnumerable<T> collection)
        {
            ValidateModification();
            items.AddRange(collection);
        }

        public void Add(T item)
        {
            ValidateModification();
            items.Add(item);
        }

        public T this[int index]
        {
            get { return items[index]; }
            set
            {
                ValidateModification();
                items[index] = value;
            }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            get { return readOnly; }
        }

        public void Clear()
        {
            ValidateModification();
            items.Clear();
        }

        public bool Contains(T item)
        {
            return items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public int IndexOf(T item)
        {
            return items.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            ValidateModification();
            items.Insert(index, item);
        }

        public bool Remove(T item)
        {
            ValidateModification();
            return items.Remove(item);
        }

        public void RemoveAt(int index)
        {
            ValidateModification();
            items.RemoveAt(index);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
