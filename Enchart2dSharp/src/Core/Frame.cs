using System.Runtime.InteropServices;

namespace Enchart2dSharp.Core
{
    /// <summary>
    /// One rendered BGRA frame copied out of the native engine. The pixels live in a pinned array, so
    /// Buf stays valid for as long as the frame is held; the holder hands it back with Restore once
    /// the pixels have been read.
    /// </summary>
    internal sealed class Frame
    {
        private readonly FrameFactory _factory;
        private byte[] _pixels = [];
        /// <summary>
        /// Holds on this frame: one for the render that borrowed it, one for each subscriber it
        /// reached. The last Restore hands it back to the pool.
        /// </summary>
        private int _holds;

        public int Width { get; private set; }
        public int Height { get; private set; }
        public int BufSize { get; private set; }
        public nint Buf => Marshal.UnsafeAddrOfPinnedArrayElement(_pixels, 0);

        internal Frame(FrameFactory factory)
        {
            _factory = factory;
        }

        /// <summary>
        /// Copies the native frame, which is only valid during the render callback. A size of zero or
        /// less means no frame, and nothing is copied.
        /// </summary>
        internal void CopyFrom(nint frame)
        {
            _holds = 1;
            Width = Enchart2dApi.enchart2d_frame_width(frame);
            Height = Enchart2dApi.enchart2d_frame_height(frame);
            BufSize = Math.Max(Enchart2dApi.enchart2d_frame_buf_size(frame), 0);
            if (_pixels.Length < Math.Max(BufSize, 1))
            {
                _pixels = GC.AllocateArray<byte>(Math.Max(BufSize, 1), pinned: true);
            }
            if (BufSize > 0)
            {
                Marshal.Copy(Enchart2dApi.enchart2d_frame_buf(frame), _pixels, 0, BufSize);
            }
        }

        internal void Hold()
        {
            Interlocked.Increment(ref _holds);
        }

        public void Restore()
        {
            if (Interlocked.Decrement(ref _holds) == 0)
            {
                _factory.Restore(this);
            }
        }
    }
}
