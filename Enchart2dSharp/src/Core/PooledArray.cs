using System.Buffers;

namespace Enchart2dSharp.Core
{
    /// <summary>
    /// A buffer rented from the shared array pool for one native call and returned on Dispose. The
    /// rented array may be longer than the size asked for, so callers pass their own count to native
    /// code and copy out only that many entries.
    /// </summary>
    internal sealed class PooledArray<T> : IDisposable
    {
        public T[] Array { get; private set; }

        public PooledArray(int size)
        {
            Array = ArrayPool<T>.Shared.Rent(Math.Max(size, 0));
        }

        /// <summary>
        /// Copies the first count entries, clamped to the buffer, so the copy outlives the rental.
        /// </summary>
        public T[] ToArray(int count)
        {
            return Array.AsSpan(0, Math.Clamp(count, 0, Array.Length)).ToArray();
        }

        public void Dispose()
        {
            if (Array.Length > 0)
            {
                ArrayPool<T>.Shared.Return(Array);
            }
            Array = [];
        }
    }
}
