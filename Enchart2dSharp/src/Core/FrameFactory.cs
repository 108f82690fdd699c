using System.Collections.Concurrent;

namespace Enchart2dSharp.Core
{
    /// <summary>
    /// A fixed pool of frames shared by the render thread, which borrows, and the view, which
    /// restores. When every frame is out, Borrow returns null and that render is dropped.
    /// </summary>
    internal sealed class FrameFactory : IDisposable
    {
        private readonly ConcurrentQueue<Frame> _free = new();
        private bool _disposed;

        public FrameFactory(int count)
        {
            for (int i = 0; i < count; i++)
            {
                _free.Enqueue(new Frame(this));
            }
        }

        public Frame? Borrow(nint frame)
        {
            if (_disposed || !_free.TryDequeue(out var f))
            {
                return null;
            }
            f.CopyFrom(frame);
            return f;
        }

        internal void Restore(Frame frame)
        {
            if (!_disposed)
            {
                _free.Enqueue(frame);
            }
        }

        public void Dispose()
        {
            _disposed = true;
            _free.Clear();
        }
    }
}
