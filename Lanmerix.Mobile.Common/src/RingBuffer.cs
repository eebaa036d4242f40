/*
 * Fixed-size ring buffer over a List<T> whose capacity, at least one, is the limit; once full,
 * each Add overwrites the oldest slot at the cursor. Enumeration runs from oldest to newest and
 * GetReverseEnumerator from newest to oldest. The indexer counts back from the newest, with index
 * 0 as the latest item.
 */
using System.Collections;
using System.Collections.Generic;

namespace Lanmerix.Mobile.Common
{
    /// <summary>
    /// A collection which supports access via an index terminated by a circular buffer policy discarding the oldest elements as new are added.
    /// </summary>
    public class RingBuffer<T> : IEnumerable<T>
    {
        /// <summary>
        /// The default capacity of a <see cref="RingBuffer{T}"/>.
        /// </summary>
        public static readonly int defaultcapacity = 1;

        /// <summary>
        /// Slot the next Add will write; once the buffer is full it also marks the oldest item.
        /// </summary>
        private int cursor;

        private List<T> buffer;

        public RingBuffer()
        {
            this.buffer = new List<T>(defaultcapacity);
        }

        public RingBuffer(int capacity)
        {
            // Capacities of 1 or less, including zero and negatives, become 1.
            this.buffer = new List<T>(capacity > defaultcapacity ? capacity : defaultcapacity);
        }

        public void Clear()
        {
            this.cursor = 0;
            this.buffer.Clear();
        }

        public int Count => this.buffer.Count;

        public int Capacity => this.buffer.Capacity;

        public void Add(T item)
        {
            if (this.Count == this.Capacity)
            {
                // When full, the cursor's slot holds the oldest item, which gets overwritten. With
                // capacity 3, adding a, b, c, d leaves [d, b, c] with the cursor at 1.
                this.buffer[this.cursor] = item;
            }
            else
            {
                this.buffer.Add(item);
            }

            this.cursor = (this.cursor + 1) % this.Capacity;
        }

        public IEnumerator<T> GetEnumerator()
        {
            var end = this.Count;

            // When full, the oldest items run from the cursor to the end and then wrap to the
            // start, so [d, b, c] with cursor 1 yields b, c, d.
            if (this.Count >= this.Capacity)
            {
                for (int i = this.cursor; i < this.Count; i++)
                {
                    yield return this.buffer[i];
                }

                end = this.cursor;
            }

            for (int i = 0; i < end; i++)
            {
                yield return this.buffer[i];
            }
        }

        public IEnumerator<T> GetReverseEnumerator()
        {
            var end = 0;

            if (this.Count >= this.Capacity)
            {
                // Newest first: [d, b, c] with cursor 1 yields d, then c and b.
                for (int i = this.cursor - 1; i >= 0; i--)
                {
                    yield return this.buffer[i];
                }

                end = this.cursor;
            }

            for (int i = this.Count - 1; i >= end; i--)
            {
                yield return this.buffer[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public T this[int i]
        {
            get
            {
                int n = (this.Count < this.Capacity) ? this.Count : this.Capacity;
                // Index 0 is the newest item. With [d, b, c] and cursor 1, i = 1 gives j = -1,
                // which is corrected to 2, giving c. On an empty buffer n is 0 and the modulo
                // throws DivideByZeroException; indices of n or more wrap around.
                int j = (this.cursor - 1 - i) % n;

                if (j < 0)
                {
                    j += n;
                }

                return this.buffer[j];
            }
            set
            {
                int n = (this.Count < this.Capacity) ? this.Count : this.Capacity;
                int j = (this.cursor - 1 - i) % n;

                if (j < 0)
                {
                    j += n;
                }

                this.buffer[j] = value;
            }
        }
    }
}
