using Enchart2dSharp.Objects.Paints;
using System.Windows;

namespace Enchart2dSharp.Objects.Annotations.Canvas
{
    /// <summary>
    /// Base for shapes drawn on a canvas annotation. Handle zero means disposed or detached, and
    /// the transform properties cache the last values sent to native code.
    /// </summary>
    public abstract class CanvasDrawing : IDisposable
    {
        public IntPtr Handle { get; protected set; } = IntPtr.Zero;

        public Point Translation { get; protected set; } = new Point(0, 0);
        public Point Scale { get; protected set; } = new Point(1, 1);
        public float Rotation { get; protected set; } = 0;

        public bool Disposed => Handle == IntPtr.Zero;


        private CanvasAnnotation _parent;

        private Paint? _paint;
        /// <summary>
        /// The paint is created lazily on first access, after Handle is set, because the paint is
        /// bound to that handle.
        /// </summary>
        public Paint Paint => _paint ?? (_paint = CreatePaint());

        protected abstract Paint CreatePaint();

        public CanvasDrawing(CanvasAnnotation parent, Func<nint> initialize)
        {
            if (parent == null || initialize == null)
            {
                // Both are needed: initialize makes the native object, and parent tracks the
                // drawing for removal.
                throw new ArgumentNullException();
            }

            try
            {
                Handle = initialize();
                _parent = parent;
                // Registration happens only after the native create succeeds; any failure,
                // including from registration, is wrapped as InvalidOperationException.
                _parent.AddDrawing(this);

            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Native object initialization failed.", ex);
            }
        }

        public void SetTranslation(Point translation)
        {
            Translation = translation;
            Enchart2dApi.canvas_drawing_set_translation(Handle, (float)Translation.X, (float)Translation.Y);
        }

        public void SetScale(Point scale)
        {
            Scale = scale;
            Enchart2dApi.canvas_drawing_set_scale(Handle, (float)Scale.X, (float)Scale.Y);
        }

        public void SetRotation (float rotation)
        {
            Rotation = rotation;
            Enchart2dApi.canvas_drawing_set_rotation(Handle, Rotation);
        }

        /// <summary>
        /// Only clears the handle without telling the parent or freeing the paint; later Dispose
        /// calls return at once.
        /// </summary>
        public void Reset()
        {
            Handle = IntPtr.Zero;
        }

        public void Dispose()
        {
            if (Disposed)
            {
                return;
            }

            // The paint is released before the parent unlinks the drawing, while the handle is
            // still set.
            _paint?.Dispose();
            _paint = null;

            _parent.RemoveDrawing(this);
            Handle = IntPtr.Zero;
            GC.SuppressFinalize(this);
        }
    }
}
